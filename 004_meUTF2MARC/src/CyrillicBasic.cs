/*
 * Maps characters to basic Cyrillic set codes for CharacterFactory, which tries this table first
 * while that set is active and otherwise reaches it through Check_Codes. The constructor fills the
 * hashtable once, and Character_Lookup only reads it.
 */
using System;
using System.Collections;

namespace meUTF2MARC
{
	/// <summary>
	/// Basic Cyrillic character set mapping.
	/// </summary>
	public class CyrillicBasic:ICharSet
	{
		/// <summary>
		/// Same value as CharacterFactory.BASIC_CYRILLIC, the set byte written after ESC ( when the
		/// converter switches into this set.
		/// </summary>
		internal const int GValue = 0x4E; // 78
		/// <summary>
		/// Keys and values are boxed chars, so a lookup has to use a char; a boxed int with the
		/// same number never equals a boxed char key.
		/// </summary>
		private Hashtable hashChars = new Hashtable (128);
		/// <summary>
		/// Hashtable.Add throws ArgumentException on a repeated key, so entering a key twice makes
		/// construction fail.
		/// </summary>
		public CyrillicBasic()
		{
			// Codes 33 to 63 map to themselves, so digits and punctuation in that range stay in
			// the Cyrillic set without an escape; space (32) is absent and sends the converter
			// back to basic Latin.
			hashChars.Add(Convert.ToChar(33),Convert.ToChar(33));
			hashChars.Add(Convert.ToChar(34),Convert.ToChar(34));
			hashChars.Add(Convert.ToChar(35),Convert.ToChar(35));
			hashChars.Add(Convert.ToChar(36),Convert.ToChar(36));
			hashChars.Add(Convert.ToChar(37),Convert.ToChar(37));
			hashChars.Add(Convert.ToChar(38),Convert.ToChar(38));
			hashChars.Add(Convert.ToChar(39),Convert.ToChar(39));
			hashChars.Add(Convert.ToChar(40),Convert.ToChar(40));
			hashChars.Add(Convert.ToChar(41),Convert.ToChar(41));
			hashChars.Add(Convert.ToChar(42),Convert.ToChar(42));
			hashChars.Add(Convert.ToChar(43),Convert.ToChar(43));
			hashChars.Add(Convert.ToChar(44),Convert.ToChar(44));
			hashChars.Add(Convert.ToChar(45),Convert.ToChar(45));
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
			// From here each entry maps one non-ASCII key to the next code, running from 64
			// through 126 with no gaps, so each output from 33 to 126 comes from exactly one key.
			hashChars.Add(Convert.ToChar(1102),Convert.ToChar(64));
			hashChars.Add(Convert.ToChar(1072),Convert.ToChar(65));
			hashChars.Add(Convert.ToChar(1073),Convert.ToChar(66));
			hashChars.Add(Convert.ToChar(1094),Convert.ToChar(67));
			hashChars.Add(Convert.ToChar(1076),Convert.ToChar(68));
			hashChars.Add(Convert.ToChar(1077),Convert.ToChar(69));
			hashChars.Add(Convert.ToChar(1092),Convert.ToChar(70));
			hashChars.Add(Convert.ToChar(1075),Convert.ToChar(71));
			hashChars.Add(Convert.ToChar(1093),Convert.ToChar(72));
			hashChars.Add(Convert.ToChar(1080),Convert.ToChar(73));
			hashChars.Add(Convert.ToChar(1081),Convert.ToChar(74));
			hashChars.Add(Convert.ToChar(1082),Convert.ToChar(75));
			hashChars.Add(Convert.ToChar(1083),Convert.ToChar(76));
			hashChars.Add(Convert.ToChar(1084),Convert.ToChar(77));
			hashChars.Add(Convert.ToChar(1085),Convert.ToChar(78));
			hashChars.Add(Convert.ToChar(1086),Convert.ToChar(79));
			hashChars.Add(Convert.ToChar(1087),Convert.ToChar(80));
			hashChars.Add(Convert.ToChar(1103),Convert.ToChar(81));
			hashChars.Add(Convert.ToChar(1088),Convert.ToChar(82));
			hashChars.Add(Convert.ToChar(1089),Convert.ToChar(83));
			hashChars.Add(Convert.ToChar(1090),Convert.ToChar(84));
			hashChars.Add(Convert.ToChar(1091),Convert.ToChar(85));
			hashChars.Add(Convert.ToChar(1078),Convert.ToChar(86));
			hashChars.Add(Convert.ToChar(1074),Convert.ToChar(87));
			hashChars.Add(Convert.ToChar(1100),Convert.ToChar(88));
			hashChars.Add(Convert.ToChar(1099),Convert.ToChar(89));
			hashChars.Add(Convert.ToChar(1079),Convert.ToChar(90));
			hashChars.Add(Convert.ToChar(1096),Convert.ToChar(91));
			hashChars.Add(Convert.ToChar(1101),Convert.ToChar(92));
			hashChars.Add(Convert.ToChar(1097),Convert.ToChar(93));
			hashChars.Add(Convert.ToChar(1095),Convert.ToChar(94));
			hashChars.Add(Convert.ToChar(1098),Convert.ToChar(95));
			hashChars.Add(Convert.ToChar(1070),Convert.ToChar(96));
			hashChars.Add(Convert.ToChar(1040),Convert.ToChar(97));
			hashChars.Add(Convert.ToChar(1041),Convert.ToChar(98));
			hashChars.Add(Convert.ToChar(1062),Convert.ToChar(99));
			hashChars.Add(Convert.ToChar(1044),Convert.ToChar(100));
			hashChars.Add(Convert.ToChar(1045),Convert.ToChar(101));
			hashChars.Add(Convert.ToChar(1060),Convert.ToChar(102));
			hashChars.Add(Convert.ToChar(1043),Convert.ToChar(103));
			hashChars.Add(Convert.ToChar(1061),Convert.ToChar(104));
			hashChars.Add(Convert.ToChar(1048),Convert.ToChar(105));
			hashChars.Add(Convert.ToChar(1049),Convert.ToChar(106));
			hashChars.Add(Convert.ToChar(1050),Convert.ToChar(107));
			hashChars.Add(Convert.ToChar(1051),Convert.ToChar(108));
			hashChars.Add(Convert.ToChar(1052),Convert.ToChar(109));
			hashChars.Add(Convert.ToChar(1053),Convert.ToChar(110));
			hashChars.Add(Convert.ToChar(1054),Convert.ToChar(111));
			hashChars.Add(Convert.ToChar(1055),Convert.ToChar(112));
			hashChars.Add(Convert.ToChar(1071),Convert.ToChar(113));
			hashChars.Add(Convert.ToChar(1056),Convert.ToChar(114));
			hashChars.Add(Convert.ToChar(1057),Convert.ToChar(115));
			hashChars.Add(Convert.ToChar(1058),Convert.ToChar(116));
			hashChars.Add(Convert.ToChar(1059),Convert.ToChar(117));
			hashChars.Add(Convert.ToChar(1046),Convert.ToChar(118));
			hashChars.Add(Convert.ToChar(1042),Convert.ToChar(119));
			hashChars.Add(Convert.ToChar(1068),Convert.ToChar(120));
			hashChars.Add(Convert.ToChar(1067),Convert.ToChar(121));
			hashChars.Add(Convert.ToChar(1047),Convert.ToChar(122));
			hashChars.Add(Convert.ToChar(1064),Convert.ToChar(123));
			hashChars.Add(Convert.ToChar(1069),Convert.ToChar(124));
			hashChars.Add(Convert.ToChar(1065),Convert.ToChar(125));
			hashChars.Add(Convert.ToChar(1063),Convert.ToChar(126));

		}
		#region ICharSet Members

		/// <summary>
		/// On a hit returns true and the mapped code, e.g. (char)1072 gives (char)65; on a miss f
		/// is '\0', which callers never use because they test the returned bool.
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
