using System;

namespace meedit60
{
    /// <summary>
    /// The edit engine: operations over mnemonic (.mrk) record text and files that the record
    /// editor and the record tools call.
    /// </summary>
    public partial class meedit60
    {
        public meedit60()
        {
        }
    }
}
