/*
 * Looks up single Unicode chars in a fixed table and returns each one's one-byte code in this
 * character set. The constructor fills a private Hashtable once, from Unicode char to code char.
 * After that, Character_Lookup only reads the table, so an instance needs no other setup and its
 * contents never change. Some entries pass a char through unchanged, while others replace a char
 * with a code that the char itself has no entry for. The bool result is the only way a caller
 * learns whether a char belongs to this set.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Basic Arabic character set mapping.
	/// </summary>
	public class ArabicBasic:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Every key and value goes through Convert.ToChar so that both are stored as boxed char.
		/// Character_Lookup boxes its char argument to search and casts the value back to char, so
		/// an entry added as a plain int would never be found. A non-char value would throw
		/// InvalidCastException when looked up. Hashtable.Add throws ArgumentException on a
		/// repeated key, so a duplicate key here makes the constructor fail, while repeated values
		/// are accepted.
		/// </summary>
		public ArabicBasic()
		{
			hashChars.Add(Convert.ToChar(33),Convert.ToChar(33));
			hashChars.Add(Convert.ToChar(34),Convert.ToChar(34));
			hashChars.Add(Convert.ToChar(35),Convert.ToChar(35));
			hashChars.Add(Convert.ToChar(36),Convert.ToChar(36));
			// Char 37 itself has no entry: code 37 comes only from char 1642, so looking up char
			// 37 returns false. The same holds for chars 42, 44, 48 to 57, 59 and 63, whose codes
			// are taken by other keys.
			hashChars.Add(Convert.ToChar(1642),Convert.ToChar(37));
			hashChars.Add(Convert.ToChar(38),Convert.ToChar(38));
			hashChars.Add(Convert.ToChar(39),Convert.ToChar(39));
			hashChars.Add(Convert.ToChar(40),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(41),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(1645),Convert.ToChar(42));
			hashChars.Add(Convert.ToChar(43),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(1548),Convert.ToChar(44));
			hashChars.Add(Convert.ToChar(45),Convert.ToChar(45));
			hashChars.Add(Convert.ToChar(46),Convert.ToChar(46));
			hashChars.Add(Convert.ToChar(47),Convert.ToChar(47));
			// Chars 1632 to 1641 map in order onto codes 48 to 57. For example, char 1635 gives
			// 1635 - 1632 + 48 = 51.
			hashChars.Add(Convert.ToChar(1632),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(1633),Convert.ToChar(49));
			hashChars.Add(Convert.ToChar(1634),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(1635),Convert.ToChar(51));
			hashChars.Add(Convert.ToChar(1636),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(1637),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(1638),Convert.ToChar(54));
			hashChars.Add(Convert.ToChar(1639),Convert.ToChar(55));
			hashChars.Add(Convert.ToChar(1640),Convert.ToChar(56));
			hashChars.Add(Convert.ToChar(1641),Convert.ToChar(57));
			hashChars.Add(Convert.ToChar(58),Convert.ToChar(58));
			hashChars.Add(Convert.ToChar(1563),Convert.ToChar(59));
			hashChars.Add(Convert.ToChar(60),Convert.ToChar(60));
			hashChars.Add(Convert.ToChar(61),Convert.ToChar(61));
			hashChars.Add(Convert.ToChar(62),Convert.ToChar(62));
			hashChars.Add(Convert.ToChar(1567),Convert.ToChar(63));
			// Keys 1569 to 1594 rise with codes 65 to 90, one step each, and code 64 is produced
			// by no entry.
			hashChars.Add(Convert.ToChar(1569),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(1570),Convert.ToChar(66));
			hashChars.Add(Convert.ToChar(1571),Convert.ToChar(67));
			hashChars.Add(Convert.ToChar(1572),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(1573),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(1574),Convert.ToChar(70));
			hashChars.Add(Convert.ToChar(1575),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(1576),Convert.ToChar(72));
			hashChars.Add(Convert.ToChar(1577),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(1578),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(1579),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(1580),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(1581),Convert.ToChar(77));
			hashChars.Add(Convert.ToChar(1582),Convert.ToChar(78));
			hashChars.Add(Convert.ToChar(1583),Convert.ToChar(79));
			hashChars.Add(Convert.ToChar(1584),Convert.ToChar(80));
			hashChars.Add(Convert.ToChar(1585),Convert.ToChar(81));
			hashChars.Add(Convert.ToChar(1586),Convert.ToChar(82));
			hashChars.Add(Convert.ToChar(1587),Convert.ToChar(83));
			hashChars.Add(Convert.ToChar(1588),Convert.ToChar(84));
			hashChars.Add(Convert.ToChar(1589),Convert.ToChar(85));
			hashChars.Add(Convert.ToChar(1590),Convert.ToChar(86));
			hashChars.Add(Convert.ToChar(1591),Convert.ToChar(87));
			hashChars.Add(Convert.ToChar(1592),Convert.ToChar(88));
			hashChars.Add(Convert.ToChar(1593),Convert.ToChar(89));
			hashChars.Add(Convert.ToChar(1594),Convert.ToChar(90));
			hashChars.Add(Convert.ToChar(91),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(93),Convert.ToChar(93));
			// Keys jump from 1594 to 1600 and codes from 93 to 96, so codes 92, 94 and 95 are
			// never returned.
			hashChars.Add(Convert.ToChar(1600),Convert.ToChar(96));
			hashChars.Add(Convert.ToChar(1601),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(1602),Convert.ToChar(98));
			hashChars.Add(Convert.ToChar(1603),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(1604),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(1605),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(1606),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(1607),Convert.ToChar(103));
			hashChars.Add(Convert.ToChar(1608),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(1609),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(1610),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(1611),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(1612),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(1613),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(1614),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(1615),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(1616),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(1617),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(1618),Convert.ToChar(114));
			// Keys 1649 and 1648 come in descending order while their codes rise, 115 then 116, so
			// this stretch cannot be rebuilt from one fixed offset.
			hashChars.Add(Convert.ToChar(1649),Convert.ToChar(115));
			hashChars.Add(Convert.ToChar(1648),Convert.ToChar(116));
			hashChars.Add(Convert.ToChar(1644),Convert.ToChar(120));
			// Char 8221 gives 121 and char 8220 gives 122. Codes 117 to 119 and anything above 122
			// are never produced by this set.
			hashChars.Add(Convert.ToChar(8221),Convert.ToChar(121));
			hashChars.Add(Convert.ToChar(8220),Convert.ToChar(122));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			// The ContainsKey check is needed because the Hashtable indexer returns null for a
			// missing key, and unboxing null to char would throw NullReferenceException.
			if (hashChars.ContainsKey(c))
			{
				f = (char)hashChars[c];
				return true;
			}
			// No entry maps to code 0, so '\0' only fills the out parameter, and callers must act
			// on the returned false.
			f = '\0';
			return false;
		}

		#endregion
	}
}
