/*
 * Declares an internal class clsLegacy with an empty parameterless constructor.
 */
using System.Windows.Forms;

namespace MarcEdit
{
    class clsLegacy
    {
        public clsLegacy()
        { 
        
        }
    }
}
