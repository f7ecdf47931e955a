/*
 * Converts single Unicode chars into one-byte codes of this character set using a Hashtable filled
 * once in the constructor. Character_Lookup only reads the table afterwards. Most codes from 33 to
 * 63 are identity entries, a block of keys in no fixed order covers 64 to 78, and a run of keys in
 * order covers 96 to 122. The bool result, not the out value, tells a caller whether the char is
 * in the set.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Basic Hebrew character set mapping.
	/// </summary>
	public class Hebrew:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Each key and value is made with Convert.ToChar because lookups search with a boxed char
		/// and unbox the value as char. An int key would never be found, and a duplicate key would
		/// make Hashtable.Add throw ArgumentException during construction.
		/// </summary>
		public Hebrew()
		{
			// Identity entries mean char 40 gives code 40. Chars 34, 39 and 45 have no entry,
			// because their codes come from 1524, 1523 and 1470, so looking up char 45 returns
			// false.
			hashChars.Add(Convert.ToChar(33),Convert.ToChar(33));
			hashChars.Add(Convert.ToChar(1524),Convert.ToChar(34));
			hashChars.Add(Convert.ToChar(35),Convert.ToChar(35));
			hashChars.Add(Convert.ToChar(36),Convert.ToChar(36));
			hashChars.Add(Convert.ToChar(37),Convert.ToChar(37));
			hashChars.Add(Convert.ToChar(38),Convert.ToChar(38));
			hashChars.Add(Convert.ToChar(1523),Convert.ToChar(39));
			hashChars.Add(Convert.ToChar(40),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(41),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(42),Convert.ToChar(42));
			hashChars.Add(Convert.ToChar(43),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(44),Convert.ToChar(44));
			hashChars.Add(Convert.ToChar(1470),Convert.ToChar(45));
			hashChars.Add(Convert.ToChar(46),Convert.ToChar(46));
			hashChars.Add(Convert.ToChar(47),Convert.ToChar(47));
			hashChars.Add(Convert.ToChar(48),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(49),Convert.ToChar(49));
			hashChars.Add(Convert.ToChar(50),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(51),Convert.ToChar(51));
			hashChars.Add(Convert.ToChar(52),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(53),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(54),Convert.ToChar(54));
			hashChars.Add(Convert.ToChar(55),Convert.ToChar(55));
			hashChars.Add(Convert.ToChar(56),Convert.ToChar(56));
			hashChars.Add(Convert.ToChar(57),Convert.ToChar(57));
			hashChars.Add(Convert.ToChar(58),Convert.ToChar(58));
			hashChars.Add(Convert.ToChar(59),Convert.ToChar(59));
			hashChars.Add(Convert.ToChar(60),Convert.ToChar(60));
			hashChars.Add(Convert.ToChar(61),Convert.ToChar(61));
			hashChars.Add(Convert.ToChar(62),Convert.ToChar(62));
			hashChars.Add(Convert.ToChar(63),Convert.ToChar(63));
			// Codes 64 to 78 come from keys in no set order: 1463 gives 64, 1462 gives 66 and 1456
			// gives 71. This block can only be kept as explicit entries.
			hashChars.Add(Convert.ToChar(1463),Convert.ToChar(64));
			hashChars.Add(Convert.ToChar(1464),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(1462),Convert.ToChar(66));
			hashChars.Add(Convert.ToChar(1461),Convert.ToChar(67));
			hashChars.Add(Convert.ToChar(1460),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(1465),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(1467),Convert.ToChar(70));
			hashChars.Add(Convert.ToChar(1456),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(1458),Convert.ToChar(72));
			hashChars.Add(Convert.ToChar(1459),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(1457),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(1468),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(1471),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(1473),Convert.ToChar(77));
			// Key 64286 is the largest in this table but still a single UTF-16 code unit, so
			// Convert.ToChar accepts it.
			hashChars.Add(Convert.ToChar(64286),Convert.ToChar(78));
			// Codes 79 to 90, 92, 94 and 95 are produced by no entry.
			hashChars.Add(Convert.ToChar(91),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(93),Convert.ToChar(93));
			// Keys 1488 to 1514 map in order onto codes 96 to 122. For example, char 1500 gives
			// 1500 - 1488 + 96 = 108.
			hashChars.Add(Convert.ToChar(1488),Convert.ToChar(96));
			hashChars.Add(Convert.ToChar(1489),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(1490),Convert.ToChar(98));
			hashChars.Add(Convert.ToChar(1491),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(1492),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(1493),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(1494),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(1495),Convert.ToChar(103));
			hashChars.Add(Convert.ToChar(1496),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(1497),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(1498),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(1499),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(1500),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(1501),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(1502),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(1503),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(1504),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(1505),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(1506),Convert.ToChar(114));
			hashChars.Add(Convert.ToChar(1507),Convert.ToChar(115));
			hashChars.Add(Convert.ToChar(1508),Convert.ToChar(116));
			hashChars.Add(Convert.ToChar(1509),Convert.ToChar(117));
			hashChars.Add(Convert.ToChar(1510),Convert.ToChar(118));
			hashChars.Add(Convert.ToChar(1511),Convert.ToChar(119));
			hashChars.Add(Convert.ToChar(1512),Convert.ToChar(120));
			hashChars.Add(Convert.ToChar(1513),Convert.ToChar(121));
			hashChars.Add(Convert.ToChar(1514),Convert.ToChar(122));
			// Keys 1520 to 1522 give codes 123 to 125, and code 126 is never returned.
			hashChars.Add(Convert.ToChar(1520),Convert.ToChar(123));
			hashChars.Add(Convert.ToChar(1521),Convert.ToChar(124));
			hashChars.Add(Convert.ToChar(1522),Convert.ToChar(125));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			// The check avoids the indexer's null for a missing key, which the (char) unboxing
			// below would turn into a NullReferenceException.
			if (hashChars.ContainsKey(c))
			{
				f = (char)hashChars[c];
				return true;
			}
			// Code 0 is never a real result here, so callers must act on false rather than on the
			// '\0' placed in f.
			f = '\0';
			return false;
		}

		#endregion
	}
}
