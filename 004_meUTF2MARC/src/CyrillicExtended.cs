/*
 * Maps characters to extended Cyrillic set codes for CharacterFactory in the same way as the basic
 * Cyrillic table: the table is built once in the constructor and then read by Character_Lookup.
 */
using System;
using System.Collections;
namespace meUTF2MARC
{
	/// <summary>
	/// Extended Cyrillic character set mapping.
	/// </summary>
	public class CyrillicExtended:ICharSet
	{
		/// <summary>
		/// Same value as CharacterFactory.EXTENDED_CYRILLIC, the byte that selects this set in an
		/// escape.
		/// </summary>
		internal const int GValue = 0x51; // 81
		private Hashtable hashChars = new Hashtable (128);
		public CyrillicExtended()
		{
			// Non-ASCII keys map to 64 through 83, with 79 never produced, and further down to 96
			// through 115; adding a repeated key throws.
			hashChars.Add(Convert.ToChar(1169),Convert.ToChar(64));
			hashChars.Add(Convert.ToChar(1106),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(1107),Convert.ToChar(66));
			hashChars.Add(Convert.ToChar(1108),Convert.ToChar(67));
			hashChars.Add(Convert.ToChar(1105),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(1109),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(1110),Convert.ToChar(70));
			hashChars.Add(Convert.ToChar(1111),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(1112),Convert.ToChar(72));
			hashChars.Add(Convert.ToChar(1113),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(1114),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(1115),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(1116),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(1118),Convert.ToChar(77));
			hashChars.Add(Convert.ToChar(1119),Convert.ToChar(78));
			hashChars.Add(Convert.ToChar(1123),Convert.ToChar(80));
			hashChars.Add(Convert.ToChar(1139),Convert.ToChar(81));
			hashChars.Add(Convert.ToChar(1141),Convert.ToChar(82));
			hashChars.Add(Convert.ToChar(1131),Convert.ToChar(83));
			// Only 91, 93 and 95 map to themselves, so any other ASCII character leaves this set
			// through Check_Codes and switches to basic Latin.
			hashChars.Add(Convert.ToChar(91),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(93),Convert.ToChar(93));
			hashChars.Add(Convert.ToChar(95),Convert.ToChar(95));
			hashChars.Add(Convert.ToChar(1168),Convert.ToChar(96));
			hashChars.Add(Convert.ToChar(1026),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(1027),Convert.ToChar(98));
			hashChars.Add(Convert.ToChar(1028),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(1025),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(1029),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(1030),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(1031),Convert.ToChar(103));
			hashChars.Add(Convert.ToChar(1032),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(1033),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(1034),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(1035),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(1036),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(1038),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(1039),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(1066),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(1122),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(1138),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(1140),Convert.ToChar(114));
			hashChars.Add(Convert.ToChar(1130),Convert.ToChar(115));
		}
		#region ICharSet Members

		/// <summary>
		/// Same lookup as the basic table: the mapped code and true, or '\0' and false.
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
