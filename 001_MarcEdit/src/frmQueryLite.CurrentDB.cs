/*
 * Declares a nested struct inside the query form that groups one database connection's settings as
 * public fields, with no behaviour of its own.
 */
#region

using System;
using System.Windows.Forms;
using System.Threading;

#endregion

namespace MarcEdit
  {
    #region Query Lite

    public partial class frmQueryLite : Form
      {
        /// <summary>
        /// As a struct, assigning or passing it copies every field, so editing a copy leaves the
        /// original unchanged.
        /// </summary>
        public struct Current_DB
          {
            public string id;
            public string Name;
            public string Host;
            public string Port;
            public string Database;
            public string Syntax;
            public string Username;
            public string Password;
            public string Type;
            public bool Persistant;
            public bool Threaded;
            public bool Pause;
            public bool Show;
            public string Structure;
            public string ElementSet;
            public string Search_Structure;
            /// <summary>
            /// Port and Timeout are held as strings, so any number parsing falls to the code that
            /// reads them.
            /// </summary>
            public string Timeout;
            public string AddParams;
          }
      }
    #endregion
  }
