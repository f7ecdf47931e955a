/*
 * Builds a table from the embedded resource EastAsian.txt that maps each character to a
 * three-character CJK code string. CharacterFactory reads it while the CJK set is active and from
 * Check_Codes.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace meUTF2MARC
{
	/// <summary>
	/// East Asian (CJK) character set mapping, loaded from an embedded table.
	/// </summary>
	public class EastAsian
	{
		internal const bool NO_ALT_MAPPINGS = true;
		internal const int GValue = 0x31; // 49
		private Hashtable hashChars = new Hashtable(20000);

		public EastAsian()
		{
			string strLine;
			string[] strSplit;
			string tmpMARC = "";
			string tmpUTF = "";
			string byteArrUTF8 = "";
			string tmpAlt = "";
			int tmpCtr = 0;
			int count = 0;

            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            StreamReader srCharCP = new StreamReader(assembly.GetManifestResourceStream("meUTF2MARC.EastAsian.txt"));

            strLine = srCharCP.ReadToEnd(); 

			srCharCP.Close();

			foreach (string strRow in strLine.Split('\n'))
			{
				strLine = strRow;
				// Blank lines and lines starting with # are skipped; every other line needs at
				// least three comma-separated fields.
				if (strLine.Trim().Length == 0 || strLine.Substring(0,1) == "#")
					continue;
				else
				{
					strSplit = strLine.Split(',');
					tmpMARC = strSplit[0];
					tmpUTF = strSplit[1];
					tmpAlt = strSplit[2];
					if (tmpAlt !="") // Change to alt and ignore orignal value
					{
						tmpUTF = tmpAlt;
					}

					// The first field's six hex digits are read two at a time into three
					// characters, e.g. "213021" becomes chars 0x21, 0x30, 0x21.
					byteArrUTF8 = ((char)Convert.ToInt32(tmpMARC.Substring(0,2),16)).ToString() +
						((char)Convert.ToInt32(tmpMARC.Substring(2,2),16)).ToString() +
						((char)Convert.ToInt32(tmpMARC.Substring(4,2),16)).ToString();
					// When several rows give the same code point, the first one is kept.
					if (!(hashChars.ContainsKey(((char)Convert.ToInt32(tmpUTF,16)))))
						hashChars.Add(
							(char)Convert.ToInt32(tmpUTF,16),byteArrUTF8);
					count++;
				}
			}
		}

		public bool Character_Lookup(char c, out string f)
		{
			if (hashChars.ContainsKey(c))
			{
				f = (string)hashChars[c];
				return true;
			}
			// A miss returns a string holding one zero character, not an empty string.
			f = "\0";
			return false;
		}

	}
}
