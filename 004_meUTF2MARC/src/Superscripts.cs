using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Superscript character set mapping.
	/// </summary>
	public class Superscripts:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		public Superscripts()
		{
			hashChars.Add(Convert.ToChar(8317),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(8318),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(8314),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(8315),Convert.ToChar(45));
			hashChars.Add(Convert.ToChar(8304),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(185),Convert.ToChar(49));
			hashChars.Add(Convert.ToChar(178),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(179),Convert.ToChar(51));
			hashChars.Add(Convert.ToChar(8308),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(8309),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(8310),Convert.ToChar(54));
			hashChars.Add(Convert.ToChar(8311),Convert.ToChar(55));
			hashChars.Add(Convert.ToChar(8312),Convert.ToChar(56));
			hashChars.Add(Convert.ToChar(8313),Convert.ToChar(57));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			if (hashChars.ContainsKey(c))
			{
				f = (char)hashChars[c];
				return true;
			}
			f = '\0';
			return false;
		}

		#endregion
	}
}
