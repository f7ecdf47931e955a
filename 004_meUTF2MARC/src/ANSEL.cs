/*
 * Maps Unicode characters to their ANSEL codes for the ICharSet interface. The constructor fills
 * one Hashtable from fixed pairs of numbers, each turned into a char with Convert.ToChar.
 * Character_Lookup then answers only from that table, and nothing changes the table after
 * construction, so one instance can serve any number of lookups.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// ANSEL (extended Latin) character set mapping.
	/// </summary>
	public class ANSEL:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its code in G1 (0xA1 to 0xFE). The two right halves of the double
		/// marks map to 0, since CharacterFactory writes them along with the left half.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Each line pairs a Unicode code point with its code. Keys must be unique, since
		/// Hashtable.Add throws ArgumentException on a repeated key, while values may repeat. The
		/// 128 given to the table is an initial capacity, not a limit.
		/// </summary>
		public ANSEL()
		{
			// Convert.ToChar(int) yields the char with that numeric value, so Convert.ToChar(161)
			// is the char with code 161. Every number here is within the char range.
			hashChars.Add(Convert.ToChar(321),Convert.ToChar(161));
			hashChars.Add(Convert.ToChar(216),Convert.ToChar(162));
			hashChars.Add(Convert.ToChar(272),Convert.ToChar(163));
			hashChars.Add(Convert.ToChar(222),Convert.ToChar(164));
			hashChars.Add(Convert.ToChar(198),Convert.ToChar(165));
			hashChars.Add(Convert.ToChar(338),Convert.ToChar(166));
			hashChars.Add(Convert.ToChar(697),Convert.ToChar(167));
			hashChars.Add(Convert.ToChar(183),Convert.ToChar(168));
			hashChars.Add(Convert.ToChar(9837),Convert.ToChar(169));
			hashChars.Add(Convert.ToChar(174),Convert.ToChar(170));
			hashChars.Add(Convert.ToChar(177),Convert.ToChar(171));
			hashChars.Add(Convert.ToChar(416),Convert.ToChar(172));
			hashChars.Add(Convert.ToChar(431),Convert.ToChar(173));
			hashChars.Add(Convert.ToChar(700),Convert.ToChar(174));
			hashChars.Add(Convert.ToChar(699),Convert.ToChar(176));
			hashChars.Add(Convert.ToChar(322),Convert.ToChar(177));
			hashChars.Add(Convert.ToChar(248),Convert.ToChar(178));
			hashChars.Add(Convert.ToChar(273),Convert.ToChar(179));
			hashChars.Add(Convert.ToChar(254),Convert.ToChar(180));
			hashChars.Add(Convert.ToChar(230),Convert.ToChar(181));
			hashChars.Add(Convert.ToChar(339),Convert.ToChar(182));
			hashChars.Add(Convert.ToChar(698),Convert.ToChar(183));
			hashChars.Add(Convert.ToChar(305),Convert.ToChar(184));
			hashChars.Add(Convert.ToChar(163),Convert.ToChar(185));
			hashChars.Add(Convert.ToChar(240),Convert.ToChar(186));
			hashChars.Add(Convert.ToChar(417),Convert.ToChar(188));
			hashChars.Add(Convert.ToChar(432),Convert.ToChar(189));
			hashChars.Add(Convert.ToChar(176),Convert.ToChar(192));
			hashChars.Add(Convert.ToChar(8467),Convert.ToChar(193));
			hashChars.Add(Convert.ToChar(8471),Convert.ToChar(194));
			hashChars.Add(Convert.ToChar(169),Convert.ToChar(195));
			hashChars.Add(Convert.ToChar(9839),Convert.ToChar(196));
			hashChars.Add(Convert.ToChar(191),Convert.ToChar(197));
			hashChars.Add(Convert.ToChar(161),Convert.ToChar(198));
			hashChars.Add(Convert.ToChar(223),Convert.ToChar(199));
			hashChars.Add(Convert.ToChar(8364),Convert.ToChar(200));
			hashChars.Add(Convert.ToChar(777),Convert.ToChar(224));
			hashChars.Add(Convert.ToChar(768),Convert.ToChar(225));
			hashChars.Add(Convert.ToChar(769),Convert.ToChar(226));
			hashChars.Add(Convert.ToChar(770),Convert.ToChar(227));
			hashChars.Add(Convert.ToChar(771),Convert.ToChar(228));
			hashChars.Add(Convert.ToChar(772),Convert.ToChar(229));
			hashChars.Add(Convert.ToChar(774),Convert.ToChar(230));
			hashChars.Add(Convert.ToChar(775),Convert.ToChar(231));
			hashChars.Add(Convert.ToChar(776),Convert.ToChar(232));
			hashChars.Add(Convert.ToChar(780),Convert.ToChar(233));
			hashChars.Add(Convert.ToChar(778),Convert.ToChar(234));
			hashChars.Add(Convert.ToChar(865),Convert.ToChar(235));
			// Two different keys get 235 here, and two more get 250 below; a shared value is
			// allowed, but a shared key is not.
			hashChars.Add(Convert.ToChar(65056),Convert.ToChar(235));
			// An entry with value 0 still counts as found: Character_Lookup returns true with f
			// set to '\0'.
			hashChars.Add(Convert.ToChar(65057),Convert.ToChar(0));
			hashChars.Add(Convert.ToChar(789),Convert.ToChar(237));
			hashChars.Add(Convert.ToChar(779),Convert.ToChar(238));
			hashChars.Add(Convert.ToChar(784),Convert.ToChar(239));
			hashChars.Add(Convert.ToChar(807),Convert.ToChar(240));
			hashChars.Add(Convert.ToChar(808),Convert.ToChar(241));
			hashChars.Add(Convert.ToChar(803),Convert.ToChar(242));
			hashChars.Add(Convert.ToChar(804),Convert.ToChar(243));
			hashChars.Add(Convert.ToChar(805),Convert.ToChar(244));
			hashChars.Add(Convert.ToChar(819),Convert.ToChar(245));
			hashChars.Add(Convert.ToChar(818),Convert.ToChar(246));
			hashChars.Add(Convert.ToChar(806),Convert.ToChar(247));
			hashChars.Add(Convert.ToChar(796),Convert.ToChar(248));
			hashChars.Add(Convert.ToChar(814),Convert.ToChar(249));
			hashChars.Add(Convert.ToChar(864),Convert.ToChar(250));
			hashChars.Add(Convert.ToChar(65058),Convert.ToChar(250));
			hashChars.Add(Convert.ToChar(65059),Convert.ToChar(0));
			hashChars.Add(Convert.ToChar(787),Convert.ToChar(254));
			// The last four pairs give codes 0x88, 0x89, 0x8D and 0x8E, which lie below the 0xA1
			// start of the range named in the field note.
			hashChars.Add(Convert.ToChar(152),Convert.ToChar(136));
			hashChars.Add(Convert.ToChar(156),Convert.ToChar(137));
			hashChars.Add(Convert.ToChar(8205),Convert.ToChar(141));
			hashChars.Add(Convert.ToChar(8204),Convert.ToChar(142));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			// ContainsKey followed by the indexer makes two hash lookups on the boxed char,
			// matched by value. Callers must test the result rather than f, since a hit can also
			// give '\0'.
			if (hashChars.ContainsKey(c))
			{
				// Every value was stored as a char, so this unboxing cast cannot fail.
				f = (char)hashChars[c];
				return true;
			}
			// The out parameter must be set on every path, so a miss yields '\0'.
			f = '\0';
			return false;
		}

		#endregion
	}
}
