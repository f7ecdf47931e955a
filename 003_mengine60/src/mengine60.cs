using System;

namespace mengine60
{
    /// <summary>
    /// The MARC engine: conversions between MARC 21 (ISO 2709), the mnemonic text format and
    /// MARCXML, character set conversions, split, join and batch processing.
    /// </summary>
    public partial class mengine60
    {
        public mengine60()
        {
        }
    }
}
