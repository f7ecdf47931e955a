/*
 * Gives the one-byte code of a Unicode char in this character set by looking it up in a fixed
 * table. The constructor fills a private Hashtable once, and Character_Lookup only reads it
 * afterwards, so the table is the same for the whole life of an instance. No key maps to itself.
 * Codes 33 to 120 are each used exactly once, and a few further codes come from keys well outside
 * the range of the rest. A caller tells a hit from a miss only by the bool result.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Extended Arabic character set mapping.
	/// </summary>
	public class ArabicExtended:ICharSet
	{
		/// <summary>
		/// Maps a Unicode char to its one-byte code in this set, as the set is written in G0.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Keys and values are both created through Convert.ToChar because the lookup searches with
		/// a boxed char and unboxes the value as char. An int key would never match, and a non-char
		/// value would throw InvalidCastException on lookup. A repeated key makes Hashtable.Add
		/// throw ArgumentException here, so the constructor would fail before the object exists.
		/// </summary>
		public ArabicExtended()
		{
			// Codes 33 to 120 appear in rising order, one per line. The keys are not in Unicode
			// order, so code cannot be computed from key by an offset and the entries must stay a
			// table.
			hashChars.Add(Convert.ToChar(1789),Convert.ToChar(33));
			hashChars.Add(Convert.ToChar(1650),Convert.ToChar(34));
			hashChars.Add(Convert.ToChar(1651),Convert.ToChar(35));
			hashChars.Add(Convert.ToChar(1657),Convert.ToChar(36));
			hashChars.Add(Convert.ToChar(1658),Convert.ToChar(37));
			hashChars.Add(Convert.ToChar(1659),Convert.ToChar(38));
			hashChars.Add(Convert.ToChar(1660),Convert.ToChar(39));
			hashChars.Add(Convert.ToChar(1661),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(1662),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(1663),Convert.ToChar(42));
			hashChars.Add(Convert.ToChar(1664),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(1665),Convert.ToChar(44));
			hashChars.Add(Convert.ToChar(1666),Convert.ToChar(45));
			hashChars.Add(Convert.ToChar(1667),Convert.ToChar(46));
			hashChars.Add(Convert.ToChar(1668),Convert.ToChar(47));
			hashChars.Add(Convert.ToChar(1669),Convert.ToChar(48));
			hashChars.Add(Convert.ToChar(1670),Convert.ToChar(49));
			// Key 1727 is placed between 1670 and 1671. As a result, 1670 gives 49, 1727 gives 50
			// and 1671 gives 51 rather than 50.
			hashChars.Add(Convert.ToChar(1727),Convert.ToChar(50));
			hashChars.Add(Convert.ToChar(1671),Convert.ToChar(51));
			hashChars.Add(Convert.ToChar(1672),Convert.ToChar(52));
			hashChars.Add(Convert.ToChar(1673),Convert.ToChar(53));
			hashChars.Add(Convert.ToChar(1674),Convert.ToChar(54));
			hashChars.Add(Convert.ToChar(1675),Convert.ToChar(55));
			hashChars.Add(Convert.ToChar(1676),Convert.ToChar(56));
			hashChars.Add(Convert.ToChar(1677),Convert.ToChar(57));
			hashChars.Add(Convert.ToChar(1678),Convert.ToChar(58));
			hashChars.Add(Convert.ToChar(1679),Convert.ToChar(59));
			hashChars.Add(Convert.ToChar(1680),Convert.ToChar(60));
			hashChars.Add(Convert.ToChar(1681),Convert.ToChar(61));
			hashChars.Add(Convert.ToChar(1682),Convert.ToChar(62));
			hashChars.Add(Convert.ToChar(1683),Convert.ToChar(63));
			hashChars.Add(Convert.ToChar(1684),Convert.ToChar(64));
			hashChars.Add(Convert.ToChar(1685),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(1686),Convert.ToChar(66));
			hashChars.Add(Convert.ToChar(1687),Convert.ToChar(67));
			hashChars.Add(Convert.ToChar(1688),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(1689),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(1690),Convert.ToChar(70));
			hashChars.Add(Convert.ToChar(1691),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(1692),Convert.ToChar(72));
			// Key 1786 is another out-of-order key, taking code 73 between 1692 (72) and 1693
			// (74). Keys 1787 at 76 and 1788 at 79 are inserted the same way.
			hashChars.Add(Convert.ToChar(1786),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(1693),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(1694),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(1787),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(1695),Convert.ToChar(77));
			hashChars.Add(Convert.ToChar(1696),Convert.ToChar(78));
			hashChars.Add(Convert.ToChar(1788),Convert.ToChar(79));
			hashChars.Add(Convert.ToChar(1697),Convert.ToChar(80));
			hashChars.Add(Convert.ToChar(1698),Convert.ToChar(81));
			hashChars.Add(Convert.ToChar(1699),Convert.ToChar(82));
			hashChars.Add(Convert.ToChar(1700),Convert.ToChar(83));
			hashChars.Add(Convert.ToChar(1701),Convert.ToChar(84));
			hashChars.Add(Convert.ToChar(1702),Convert.ToChar(85));
			hashChars.Add(Convert.ToChar(1703),Convert.ToChar(86));
			hashChars.Add(Convert.ToChar(1704),Convert.ToChar(87));
			hashChars.Add(Convert.ToChar(1705),Convert.ToChar(88));
			hashChars.Add(Convert.ToChar(1706),Convert.ToChar(89));
			hashChars.Add(Convert.ToChar(1707),Convert.ToChar(90));
			hashChars.Add(Convert.ToChar(1708),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(1709),Convert.ToChar(92));
			hashChars.Add(Convert.ToChar(1710),Convert.ToChar(93));
			hashChars.Add(Convert.ToChar(1711),Convert.ToChar(94));
			hashChars.Add(Convert.ToChar(1712),Convert.ToChar(95));
			hashChars.Add(Convert.ToChar(1713),Convert.ToChar(96));
			hashChars.Add(Convert.ToChar(1714),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(1715),Convert.ToChar(98));
			hashChars.Add(Convert.ToChar(1716),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(1717),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(1718),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(1719),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(1720),Convert.ToChar(103));
			// Key 1721 is skipped here and added later: 1720 gives 103, 1722 gives 104, and 1721
			// gives 108 a few lines on.
			hashChars.Add(Convert.ToChar(1722),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(1723),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(1724),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(1725),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(1721),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(1726),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(1728),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(1732),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(1733),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(1734),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(1738),Convert.ToChar(114));
			hashChars.Add(Convert.ToChar(1739),Convert.ToChar(115));
			hashChars.Add(Convert.ToChar(1741),Convert.ToChar(116));
			hashChars.Add(Convert.ToChar(1742),Convert.ToChar(117));
			hashChars.Add(Convert.ToChar(1744),Convert.ToChar(118));
			hashChars.Add(Convert.ToChar(1746),Convert.ToChar(119));
			hashChars.Add(Convert.ToChar(1747),Convert.ToChar(120));
			// No key yields codes 121 to 124. Codes 125 and 126 come from keys 774 and 780, far
			// below all the other keys in this table.
			hashChars.Add(Convert.ToChar(774),Convert.ToChar(125));
			hashChars.Add(Convert.ToChar(780),Convert.ToChar(126));
			// Codes 141 and 142 are the only ones above 126 in this set. They still fit in one
			// byte, but code that limits results to the 33 to 126 range used by the other tables
			// must allow for them.
			hashChars.Add(Convert.ToChar(8205),Convert.ToChar(141));
			hashChars.Add(Convert.ToChar(8204),Convert.ToChar(142));
		}
		#region ICharSet Members

		/// <summary>
		/// Returns the set's code byte. On a miss f is '\0' and the result is false.
		/// </summary>
		public bool Character_Lookup(char c, out char f)
		{
			// The key is checked first because the indexer gives null on a miss, and the (char)
			// unboxing below would then throw NullReferenceException.
			if (hashChars.ContainsKey(c))
			{
				f = (char)hashChars[c];
				return true;
			}
			// Code 0 is produced by no entry, so '\0' here only satisfies the out parameter. The
			// false result is what signals that the char is not in this set.
			f = '\0';
			return false;
		}

		#endregion
	}
}
