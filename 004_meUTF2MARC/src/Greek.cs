/*
 * Translates a Unicode char into its one-byte code in this character set through a fixed Hashtable
 * built in the constructor. Character_Lookup only reads the table, so results for a given char
 * never change over an instance's life. No char maps to itself, and several codes in the 33 to 126
 * range are left unused. The same char can have a different code in another set's table: 8220
 * gives 50 here but 122 in the Arabic basic table. So the set has to be chosen before its code
 * means anything.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Basic Greek character set mapping.
	/// </summary>
	public class Greek:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Both sides of each entry must be char, which Convert.ToChar ensures. Lookup searches
		/// with a boxed char and unboxes the stored value as char, so an int key would never match.
		/// Adding a key twice makes Hashtable.Add throw ArgumentException and the constructor fail.
		/// </summary>
		public Greek()
		{
			// The first seven keys lie far below the letter keys and take codes 33 to 39. Codes 40
			// to 47 are produced by no entry.
			hashChars.Add(Convert.ToChar(768),Convert.ToChar(33));
			hashChars.Add(Convert.ToChar(769),Convert.ToChar(34));
			hashChars.Add(Convert.ToChar(776),Convert.ToChar(35));
			hashChars.Add(Convert.ToChar(834),Convert.ToChar(36));
			hashChars.Add(Convert.ToChar(787),Convert.ToChar(37));
			hashChars.Add(Convert.ToChar(788),Convert.ToChar(38));
			hashChars.Add(Convert.ToChar(837),Convert.ToChar(39));
			hashChars.Add(Convert.ToChar(171),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(187),Convert.ToChar(49));
			hashChars.Add(Convert.ToChar(8220),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(8221),Convert.ToChar(51));
			// Codes 54 to 58 are never produced, nor are 60 to 62 and 64.
			hashChars.Add(Convert.ToChar(884),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(885),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(903),Convert.ToChar(59));
			hashChars.Add(Convert.ToChar(894),Convert.ToChar(63));
			hashChars.Add(Convert.ToChar(913),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(914),Convert.ToChar(66));
			// Code 67 is skipped: key 914 gives 66 and key 915 gives 68.
			hashChars.Add(Convert.ToChar(915),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(916),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(917),Convert.ToChar(70));
			// Keys 986 and 988 are slotted between 917 (70) and 918 (73), so keys and codes for
			// the capital range do not keep a constant distance.
			hashChars.Add(Convert.ToChar(986),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(988),Convert.ToChar(72));
			hashChars.Add(Convert.ToChar(918),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(919),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(920),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(921),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(922),Convert.ToChar(77));
			hashChars.Add(Convert.ToChar(923),Convert.ToChar(78));
			hashChars.Add(Convert.ToChar(924),Convert.ToChar(79));
			hashChars.Add(Convert.ToChar(925),Convert.ToChar(80));
			hashChars.Add(Convert.ToChar(926),Convert.ToChar(81));
			hashChars.Add(Convert.ToChar(927),Convert.ToChar(82));
			hashChars.Add(Convert.ToChar(928),Convert.ToChar(83));
			hashChars.Add(Convert.ToChar(990),Convert.ToChar(84));
			hashChars.Add(Convert.ToChar(929),Convert.ToChar(85));
			// There is no key 930, and code 87 is skipped, so 931 gives 86 and 932 gives 88.
			hashChars.Add(Convert.ToChar(931),Convert.ToChar(86));
			hashChars.Add(Convert.ToChar(932),Convert.ToChar(88));
			hashChars.Add(Convert.ToChar(933),Convert.ToChar(89));
			hashChars.Add(Convert.ToChar(934),Convert.ToChar(90));
			hashChars.Add(Convert.ToChar(935),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(936),Convert.ToChar(92));
			hashChars.Add(Convert.ToChar(937),Convert.ToChar(93));
			hashChars.Add(Convert.ToChar(992),Convert.ToChar(94));
			hashChars.Add(Convert.ToChar(945),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(946),Convert.ToChar(98));
			// Key 976 is placed between 946 (98) and 947 (100).
			hashChars.Add(Convert.ToChar(976),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(947),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(948),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(949),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(987),Convert.ToChar(103));
			hashChars.Add(Convert.ToChar(989),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(950),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(951),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(952),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(953),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(954),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(955),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(956),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(957),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(958),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(959),Convert.ToChar(114));
			hashChars.Add(Convert.ToChar(960),Convert.ToChar(115));
			hashChars.Add(Convert.ToChar(991),Convert.ToChar(116));
			hashChars.Add(Convert.ToChar(961),Convert.ToChar(117));
			// Keys 963 and 962 run against their codes: 963 gives 118 and 962 gives 119.
			hashChars.Add(Convert.ToChar(963),Convert.ToChar(118));
			hashChars.Add(Convert.ToChar(962),Convert.ToChar(119));
			hashChars.Add(Convert.ToChar(964),Convert.ToChar(120));
			hashChars.Add(Convert.ToChar(965),Convert.ToChar(121));
			hashChars.Add(Convert.ToChar(966),Convert.ToChar(122));
			hashChars.Add(Convert.ToChar(967),Convert.ToChar(123));
			hashChars.Add(Convert.ToChar(968),Convert.ToChar(124));
			hashChars.Add(Convert.ToChar(969),Convert.ToChar(125));
			hashChars.Add(Convert.ToChar(993),Convert.ToChar(126));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			// The key has to be checked before indexing: the indexer returns null for a missing
			// key, and unboxing that to char throws NullReferenceException.
			if (hashChars.ContainsKey(c))
			{
				f = (char)hashChars[c];
				return true;
			}
			// No entry has code 0, so '\0' only fills the out parameter, and the false result
			// tells the caller the char is outside this set.
			f = '\0';
			return false;
		}

		#endregion
	}
}
