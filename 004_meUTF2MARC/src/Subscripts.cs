using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Subscript character set mapping.
	/// </summary>
	public class Subscripts:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		public Subscripts()
		{
			hashChars.Add(Convert.ToChar(8333),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(8334),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(8330),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(8331),Convert.ToChar(45));
			hashChars.Add(Convert.ToChar(8320),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(8321),Convert.ToChar(49));
			hashChars.Add(Convert.ToChar(8322),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(8323),Convert.ToChar(51));
			hashChars.Add(Convert.ToChar(8324),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(8325),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(8326),Convert.ToChar(54));
			hashChars.Add(Convert.ToChar(8327),Convert.ToChar(55));
			hashChars.Add(Convert.ToChar(8328),Convert.ToChar(56));
			hashChars.Add(Convert.ToChar(8329),Convert.ToChar(57));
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
