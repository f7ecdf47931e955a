/*
 * Converts a character array into MARC-8 text by tracking which MARC-8 graphic set is active. Each
 * character is looked up first in the active set's table. On a miss, Check_Codes searches the
 * other tables in a fixed order and switches the set, and the escape sequence for the new set is
 * written with the character. A character that no table holds becomes its decomposed form, if that
 * converts, or otherwise a hexadecimal reference. The output buffer and the two set fields are
 * shared between UTF2MARC8 and its helpers, and the output is brought back to basic Latin before
 * it ends.
 */
using System;
using System.Text;

namespace meUTF2MARC
{
	/// <summary>
	/// Encoding factory for UTF-8 to MARC-8
	/// </summary>
	public class CharacterFactory
	{
		/// <summary>
		/// Names the table a caller has already tried, so Check_Codes skips that one table; csANSI
		/// skips none and also turns off Check_Codes' early return for ASCII.
		/// </summary>
		internal enum CODES : int {csANSI, csAnsel, csArabicBasic, csArabicExtended, csCyrillicBasic, csCyrillicExtended, csGreek, csHebrew, csSubscripts, csSuperscripts, csCJK};
		/// <summary>
		/// Bytes used in MARC-8 escape sequences; GetStart_Escape writes a set's value as the last
		/// character, and intGDefault holds one of these set values.
		/// </summary>
		internal const int ESCAPE = 0x1B; // 27
		internal const int GREEK_SYMBOLS = 0x67; // 103
		internal const int SUBSCRIPTS = 0x62; // 98
		internal const int SUPERSCRIPTS = 0x70; // 112
		internal const int ASCII_DEFAULT = 0x73; // 115
		internal const int SINGLE_G0_A = 0x28; // 40
		internal const int SINGLE_G0_B = 0x2C; // 44
		internal const int MULTI_G0_A = 0x24; // 36
		internal const int MULTI_G0_B_1 = 0x24; // 36
		internal const int MULTI_G0_B_2 = 0x2C; // 44
		internal const int SINGLE_G1_A = 0x29; // 41
		internal const int SINGLE_G1_B = 0x2D; // 45
		internal const int MULTI_G1_A_1 = 0x24; // 36
		internal const int MULTI_G1_A_2 = 0x29; // 41
		internal const int MULTI_G1_B_1 = 0x24; // 36
		internal const int MULTI_G1_B_2 = 0x2D; // 45
		internal const int BASIC_ARABIC = 0x33; // 51
		internal const int EXTENDED_ARABIC = 0x34; // 52
		internal const int BASIC_LATIN = 0x42; // 66
		internal const int EXTENDED_LATIN = 0x45; // 69
		internal const int CJK = 0x31; // 49
		internal const int BASIC_CYRILLIC = 0x4E; // 78
		internal const int EXTENDED_CYRILLIC = 0x51; // 81
		internal const int BASIC_GREEK = 0x53; // 83
		internal const int BASIC_HEBREW = 0x32; // 50
		/// <summary>
		/// Only the ANSEL table is built with the factory; every other table, csLatin included, is
		/// created the first time a conversion needs it and kept for later calls.
		/// </summary>
		private ANSEL csAnsel = new ANSEL();
		private ArabicExtended csArabicExtended;
		private ArabicBasic csArabicBasic;
		private CyrillicBasic csCyrillicBasic;
		private CyrillicExtended csCyrillicExtended;
		private Greek csGreek;
		private Hebrew csHebrew;
		private Subscripts csSubscripts;
		private Superscripts csSuperscripts;
		private EastAsian csCJK;
		private Latin csLatin;
		/// <summary>
		/// Set in force for the character being converted; 0x42 equals BASIC_LATIN, UTF2MARC8
		/// resets it on each call, and Check_Codes changes it whenever it picks another table.
		/// </summary>
		private int intGDefault = 0x42;
		private char[] pstrUTF8;
		/// <summary>
		/// Output of the current conversion; Check_Codes and the combining-mark branches insert
		/// into it directly, so it has to exist before they run.
		/// </summary>
		private StringBuilder sb;
		private int pindex;
		/// <summary>
		/// Set that was in force before the current character; comparing it with intGDefault
		/// decides whether an escape sequence is written.
		/// </summary>
		private int intoldGDefault;

		public CharacterFactory()
		{
		}

		/// <summary>
		/// Public copy of the escape constants; several members share a value (0x24 four times,
		/// 0x29, 0x2c and 0x2d twice each), so mapping a byte back to a member name has no unique
		/// answer.
		/// </summary>
		public enum MARC8ESCAPES
		{
			escESCAPE = 0x1b,
			escGREEKSYMBOLS = 0x67,
			escSUBSCRIPTS = 0x62,
			escSUPERSCRIPTS = 0x70,
			escASCIIDEFAULT = 0x73,
			escSINGLEG0A = 0x28,
			EscSingleG0B = 0x2c,
			EscMultiG0A = 0x24,
			EscMultiG0B1 = 0x24,
			EscMultiG0B2 = 0x2c,
			escSINGLEG1A = 0x29,
			EscSingleG1B = 0x2d,
			EscMultiG1A1 = 0x24,
			EscMultiG1A2 = 0x29,
			EscMultiG1B1 = 0x24,
			EscMultiG1B2 = 0x2d,
			escBASICARABIC = 0x33,
			escEXTENDEDARABIC = 0x34,
			escBASICLATIN = 0x42,
			EscExtendedLatin = 0x45,
			EscCJK = 0x31,
			EscBasicCyrillic = 0x4e,
			EscExtendedCyrillic = 0x51,
			escBASICGREEK = 0x53,
			escBASICHEBREW = 0x32
		}

		/// <summary>
		/// Returns the MARC-8 text for strUTF8; an empty array gives an empty string, because the
		/// loop never runs and the closing escape is skipped while the set is still basic Latin.
		/// </summary>
		public string UTF2MARC8(char[] strUTF8)
		{
			// Building a string and reading it back yields a new array, so the conversion works on
			// its own copy rather than on the caller's array.
			string geek = new string (strUTF8);
			strUTF8 = geek.ToCharArray();

			// Resetting both set fields lets one factory run several conversions one after
			// another, each starting in basic Latin.
			intGDefault = BASIC_LATIN;
			intoldGDefault = intGDefault;
			string strEnd = "";
			string strStart = "";

			this.pstrUTF8 = strUTF8;
			this.sb = new StringBuilder(strUTF8.Length);  

			string strNRC;

			// Cycle through all of the UTF-8 chars in the input string.
			char cOut;
			for (int i=0; i<strUTF8.Length; i++)
			{
				this.pindex = i;


				// The active set decides which table is tried first, so a run of characters from
				// one set is written without escapes until a character falls outside it.
				switch (intGDefault)
				{
					case EXTENDED_LATIN:
					{
						if (csAnsel==null)
						{
							csAnsel = new ANSEL();
						}

						switch (strUTF8[i])
						{
							// These three code points go to the superscript set instead of ANSEL:
							// ESC p is written before the digit unless the previous set was
							// already superscripts, and the set then switches.
							case (char)0xb9:
								strNRC = "1";
								if (intoldGDefault != SUPERSCRIPTS)
									strNRC = ((char)27).ToString() + ('p').ToString() + strNRC;
								sb.Insert(sb.Length, strNRC);
								intGDefault = SUPERSCRIPTS;
								break;
							case (char)0xb2:
								strNRC = "2";
								if (intoldGDefault != SUPERSCRIPTS)
									strNRC = ((char)27).ToString() + ('p').ToString() + strNRC;
								sb.Insert(sb.Length, strNRC);
								intGDefault = SUPERSCRIPTS;
								break;
							case (char)0xb3:
								strNRC = "3";
								if (intoldGDefault != SUPERSCRIPTS)
									strNRC = ((char)27).ToString() + ('p').ToString() + strNRC;
								sb.Insert(sb.Length, strNRC);
								intGDefault = SUPERSCRIPTS;
								break;
							default:
								if (csAnsel.Character_Lookup(strUTF8[i],out cOut))
								{
									// MARC-8 puts combining marks before their base character.
									// Inserting at Length-1 moves the mark in front of the base
									// already written. With nothing written yet the mark goes first.
									switch (cOut)
									{
										case (char)0xe0:
										case (char)0xe1:
										case (char)0xe2:
										case (char)0xe3:
										case (char)0xe4:
										case (char)0xe5:
										case (char)0xe6:
										case (char)0xe7:
										case (char)0xe8:
										case (char)0xe9:
										case (char)0xea:
										case (char)0xed:
										case (char)0xee:
										case (char)0xef:
										case (char)0xf0:
										case (char)0xf1:
										case (char)0xf2:
										case (char)0xf3:
										case (char)0xf4:
										case (char)0xf5:
										case (char)0xf6:
										case (char)0xf7:
										case (char)0xf8:
										case (char)0xf9:
										case (char)0xfe:
											sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
											break;
										
										// These marks are written as a pair: cOut goes before the
										// base like the other marks, and its partner byte is
										// appended after it.
										case (char)0xeb:
											sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
											sb.Append((char)0xec);
											break;
										case (char)0xfa:
											sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
											sb.Append((char)0xfb);
											break;
										// A zero from the table means the character produces no
										// output.
										case (char)0:
											break;
										default:
											sb.Append(cOut);
											break;
									}


								}
								else
								{
									// Not in ANSEL: Check_Codes may switch the set, and the start
									// escape for the new set then goes in front of the code it
									// returned.
									if (Check_Codes(strUTF8[i],CODES.csAnsel,out strNRC)) // Not ASCII check other codes 
									{
										strStart = GetStart_Escape(intoldGDefault,intGDefault);
										sb.Append(strStart + strNRC);
									}
									else
									{
										sb.Append(Get_NRC(strUTF8[i]));
									}

									strEnd = GetEnd_Escape(intoldGDefault,intGDefault);

									sb.Append(strUTF8[i] + strEnd);
								}
								break;
						}

						break;
					}	
					case BASIC_ARABIC:
					{
						if (csArabicBasic==null)
						{
							csArabicBasic = new ArabicBasic();
						}

						if (csArabicBasic.Character_Lookup(strUTF8[i],out cOut))
						{
							// At the top of each pass both set fields are equal, so this start
							// escape is empty; escapes are written in the branches where
							// Check_Codes changes the set.
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csArabicBasic,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							// Check_Codes has moved intGDefault, so this yields the escape into
							// the newly chosen set.
							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							if (intGDefault==BASIC_LATIN)
							{
								// Check_Codes has just set basic Latin. A hit in the Latin table
								// replaces strNRC; on a miss strNRC stands.
								if (Resolve_Latin(strUTF8[i],out string strLatin))
									sb.Append(strEnd + strLatin);
								else
									sb.Append(strEnd + strNRC);
							}
							else
								sb.Append(strEnd + strNRC);
						}

						break;
					}
					case EXTENDED_ARABIC:
					{
						if (csArabicExtended==null)
						{
							csArabicExtended = new ArabicExtended();
						}

						if (csArabicExtended.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + cOut);
						}
						else
						{
							// Same steps as basic Arabic, except that a miss landing in basic
							// Latin is written as returned, without trying the Latin table.
							if (!Check_Codes(strUTF8[i],CODES.csArabicExtended,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}

						break;
					}
					case BASIC_CYRILLIC:
					{
						if (csCyrillicBasic==null)
						{
							csCyrillicBasic = new CyrillicBasic();
						}

						if (csCyrillicBasic.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart +  cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csCyrillicBasic,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							// Example: a space (32) is not in the basic Cyrillic table, so
							// Check_Codes returns it as ASCII and sets basic Latin; ESC ( B and
							// the space are written, and the next pass starts in basic Latin.
							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}

						break;
					}
					case EXTENDED_CYRILLIC:
					{
						if (csCyrillicExtended==null)
						{
							csCyrillicExtended = new CyrillicExtended();
						}

						if (csCyrillicExtended.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart +  cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csCyrillicExtended,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}

						break;
					}
					case BASIC_GREEK:
					{
						if (csGreek==null)
						{
							csGreek = new Greek();
						}

						if (csGreek.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							// 0x21 to 0x27 are combining, placed before their letter as in Check_Codes.
							if (cOut >= (char)0x21 && cOut <= (char)0x27)
								sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							else
								sb.Append(strStart +  cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csGreek,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}

						break;
					}
					case BASIC_HEBREW:
					{
						if (csHebrew==null)
						{
							csHebrew = new Hebrew();
						}

						if (csHebrew.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csHebrew,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							// A character in no table makes Check_Codes return false and set basic
							// Latin, so U+263A comes out as ESC ( B followed by &#x263A;.
							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}

						break;
					}
					case SUBSCRIPTS:
					{
						if (csSubscripts == null)
						{
							csSubscripts = new Subscripts();
						}

						if (csSubscripts.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csSubscripts,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);

						}
						break;
					}
					case SUPERSCRIPTS:
					{
						if (csSuperscripts == null)
						{
							csSuperscripts = new Superscripts();
						}

						if (csSuperscripts.Character_Lookup(strUTF8[i],out cOut))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + cOut);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csSuperscripts,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);
						}

						break;
					}
					case BASIC_LATIN:
					{
						// Code units up to 127 are written unchanged; anything above needs a
						// table.
						if (strUTF8[i] > 127 ) // if > 127 no direct say converted
						{
							// csANSI makes Check_Codes try every table; a Greek hit, for example,
							// sets BASIC_GREEK and writes ESC ( S before the returned code.
							if (Check_Codes(strUTF8[i],CODES.csANSI,out strNRC))
							{
								strStart = GetStart_Escape(intoldGDefault,intGDefault);
								sb.Append(strStart + strNRC);
							}
							else
							{
								// Check_Codes found nothing and left basic Latin; the Latin
								// table's string is used if it has one, else Get_NRC supplies a
								// decomposed form or a reference.
								if (Resolve_Latin(strUTF8[i],out strNRC))
									sb.Append(strNRC);

								else
								{
									sb.Append(Get_NRC(strUTF8[i]));
								}
							}
						}
						else
						{
							// Nothing changes the set in this branch, so strEnd is empty here.
							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strUTF8[i].ToString() + strEnd);
						}

						break;
					}
					case CJK:
					{
						if (csCJK == null)
						{
							csCJK = new EastAsian();
						}

						// CJK codes are three-character strings from EastAsian; entering this set
						// writes ESC, '$' and the set byte, as GetStart_Escape builds it.
						if (csCJK.Character_Lookup(strUTF8[i],out strNRC))
						{
							strStart = GetStart_Escape(intoldGDefault,intGDefault);
							sb.Append(strStart + strNRC);
						}
						else
						{
							if (!Check_Codes(strUTF8[i],CODES.csCJK,out strNRC))
								strNRC = Get_NRC(strUTF8[i]);

							strEnd = GetEnd_Escape(intoldGDefault,intGDefault);
							sb.Append(strEnd + strNRC);
						}

						break;
					}
				}
				// Recording the set used for this character makes the next pass compare against
				// it; otherwise every character after a switch would get the escape again.
				intoldGDefault = intGDefault;
			}

			// Both set fields are equal here, so the true flag gives ESC ( B; it is appended only
			// when the text ended outside basic Latin, e.g. input whose last character is
			// Cyrillic.
			strEnd = GetEnd_Escape(intoldGDefault,intGDefault,true);

			if (intGDefault!=BASIC_LATIN)
				sb.Append(strEnd);

			return sb.ToString();
		}

		/// <summary>
		/// Returns "" when the sets match; otherwise ESC plus the set byte for subscripts and
		/// superscripts, ESC $ plus the byte for CJK, and ESC ( plus the byte for all others, e.g.
		/// BASIC_CYRILLIC (0x4E) gives ESC ( N.
		/// </summary>
		internal string GetStart_Escape(int oldG, int newG)
		{
			string strStart = "";
			if (oldG!=newG)
			{
				if (newG==SUBSCRIPTS || newG == SUPERSCRIPTS)
					strStart = ((char)27).ToString() + ((char) newG).ToString();
				else if(newG==CJK)
					strStart = ((char)27).ToString() + '$'.ToString() + ((char)newG).ToString();
				else
					strStart = ((char)27).ToString() + '('.ToString() + ((char)newG).ToString();
			}

			return strStart;
		}

		/// <summary>
		/// Builds the escape to newG, as GetStart_Escape does, when the sets differ. When they
		/// match it returns "" unless bool_end asks for the closing return to basic Latin.
		/// </summary>
		internal string GetEnd_Escape(int oldG, int newG, bool bool_end)
		{
			string strEnd = "";
			if (oldG!=newG)
			{

				if (oldG==SUBSCRIPTS || oldG==SUPERSCRIPTS) 
					strEnd = GetStart_Escape(oldG,newG);
				else
					strEnd = GetStart_Escape(oldG,newG);
			}
			else
			{
				if (bool_end)
					strEnd = ((char) 27).ToString() + '('.ToString() + 'B'; 
				else
					strEnd="";
			}

			return strEnd;
		}

		/// <summary>
		/// Escape for a change of set within the text, never the closing return to basic Latin.
		/// </summary>
		internal string GetEnd_Escape(int oldG, int newG)
		{
			return GetEnd_Escape(oldG,newG,false);
		}

		/// <summary>
		/// Searches every table except the one named by z, in the order below, and returns the
		/// first hit in t; as side effects it sets intGDefault to the matching set and may write
		/// combining marks or superscript digits straight into sb, in which case t is empty.
		/// </summary>
		internal bool Check_Codes(char c, CODES z, out string t)
		{
			char cOut;
			string cOut1;
			string strsup = "";

			// ASCII is returned as itself and switches back to basic Latin; the basic Latin caller
			// passes csANSI, so this branch never fires for it.
			if (z!=CODES.csANSI && c < 128)
			{
				t = c.ToString();
				intGDefault = BASIC_LATIN;
				return true;
			}

			// CSANSEL
			if (z!=CODES.csAnsel)
			{
				if (csAnsel==null)
				{
					csAnsel = new ANSEL();
				}

				switch (c)
				{
					// The digit is written here; setting intoldGDefault along with intGDefault
					// makes the caller's escape empty, so ESC p is not written twice.
					case (char)0xb9:
						strsup = "1";
						if (intGDefault != SUPERSCRIPTS)
							strsup = ((char) 27).ToString() + ('p').ToString() + strsup;
						sb.Insert(sb.Length, strsup);
						t = "";
						intGDefault = SUPERSCRIPTS;
						intoldGDefault = SUPERSCRIPTS;
						return true;

					case (char)0xb2:
						strsup = "2";
						if (intGDefault != SUPERSCRIPTS)
							strsup = ((char)27).ToString() + ('p').ToString() + strsup;

						sb.Insert(sb.Length, strsup);
						t = "";
						intGDefault = SUPERSCRIPTS;
						intoldGDefault = SUPERSCRIPTS;

						return true;

					case (char)0xb3:
						strsup = "3";
						if (intGDefault != SUPERSCRIPTS)
							strsup = ((char)27).ToString() + ('p').ToString() + strsup;

						sb.Insert(sb.Length, strsup);
						t = "";
						intGDefault = SUPERSCRIPTS;
						intoldGDefault = SUPERSCRIPTS;

						return true;
				}

				// An ANSEL hit keeps the text in basic Latin or returns it there, rather than
				// moving to another set.
				if (csAnsel.Character_Lookup(c,out cOut))
				{
					// Literal MARC combining characters insertion.
					switch (cOut)
					{
						case (char) 0xe0:
						case (char) 0xe1:
						case (char) 0xe2:
						case (char) 0xe3:
						case (char) 0xe4:
						case (char) 0xe5:
						case (char) 0xe6:
						case (char) 0xe7:
						case (char) 0xe8:
						case (char) 0xe9:
						case (char) 0xea:
						case (char) 0xed:
						case (char) 0xee:
						case (char) 0xef:
						case (char) 0xf0:
						case (char) 0xf1:
						case (char) 0xf2:
						case (char) 0xf3:
						case (char) 0xf4:
						case (char) 0xf5:
						case (char) 0xf6:
						case (char) 0xf7:
						case (char) 0xf8:
						case (char) 0xf9:
						case (char) 0xfe:
							// Same before-the-base placement as in UTF2MARC8.
							sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							t = "";
							break;
						case (char) 0xeb:
							sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							t = ((char)0xec).ToString();
							break;
						case (char) 0xfa:
							sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							t = ((char)0xfb).ToString();
							break;
						case (char) 0x00:
							t = "";
							break;
						default:
							t = cOut.ToString();
							break;
					}

					intGDefault = BASIC_LATIN;
					return true;
				}
			}

			// CSARABICBASIC
			if (z != CODES.csArabicBasic)
			{
				if (csArabicBasic == null)
				{
					csArabicBasic = new ArabicBasic();
				}

				// From here on the first table that holds the character wins, so a character in
				// two tables goes to the earlier one unless that one is z.
				if (csArabicBasic.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = BASIC_ARABIC;
					return true;
				}
			}

			// CSARABICEXTENDED
			if (z != CODES.csArabicExtended)
			{
				if (csArabicExtended == null)
				{
					csArabicExtended = new ArabicExtended();
				}

				if (csArabicExtended.Character_Lookup(c,out cOut))
				{
					// Literal MARC combining characters insertion.
					switch (cOut)
					{
						// These two codes are combining, so they go before the previously written
						// character, as the ANSEL marks do.
						case (char)0x7d:
						case (char)0x7e:
							sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							t = "";
							break;
						default:
							t = cOut.ToString();
							break;
					}
					intGDefault = EXTENDED_ARABIC;
					return true;
				}
			}

			// CSCYRILLICBASIC
			if(z != CODES.csCyrillicBasic)
			{
				if (csCyrillicBasic == null)
				{
					csCyrillicBasic = new CyrillicBasic();
				}

				if (csCyrillicBasic.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = BASIC_CYRILLIC;
					return true;
				}
			}

			// CSCYRILLICEXTENDED
			if (z != CODES.csCyrillicExtended)
			{
				if (csCyrillicExtended == null)
				{
					csCyrillicExtended = new CyrillicExtended();
				}

				if (csCyrillicExtended.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = EXTENDED_CYRILLIC;
					return true;
				}
			}

			// CSGREEK
			if (z != CODES.csGreek)
			{
				if (csGreek == null)
				{
					csGreek = new Greek();
				}

				if (csGreek.Character_Lookup(c,out cOut))
				{
					// Literal MARC combining characters insertion.
					switch (cOut)
					{
						case (char) 0x21: // !
						case (char) 0x22: // "
						case (char) 0x23: // #
						case (char) 0x24: // $
						case (char) 0x25: // %
						case (char) 0x26: // &
						case (char) 0x27: // '
							sb.Insert(Math.Max(sb.Length - 1, 0), cOut);
							t = "";
							break;
						default:
							t = cOut.ToString();
							break;
					}
					intGDefault = BASIC_GREEK;
					return true;
				}
			}

			// CSHEBREW
			if (z != CODES.csHebrew)
			{
				if (csHebrew == null)
				{
					csHebrew = new Hebrew();
				}

				if (csHebrew.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = BASIC_HEBREW;
					return true;
				}
			}

			// CSSUBSCRIPTS
			if (z != CODES.csSubscripts)
			{
				if (csSubscripts == null)
				{
					csSubscripts = new Subscripts();
				}

				if (csSubscripts.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = SUBSCRIPTS;
					return true;
				}
			}

			// CSSUPERSCRIPTS
			if (z != CODES.csSuperscripts)
			{
				if (csSuperscripts == null)
				{
					csSuperscripts = new Superscripts();
				}

				if (csSuperscripts.Character_Lookup(c,out cOut))
				{
					t = cOut.ToString();
					intGDefault = SUPERSCRIPTS;
					return true;
				}
			}

			// CSCJK
			if (z != CODES.csCJK)
			{
				if (csCJK == null)
				{
					csCJK = new EastAsian();
				}

				if (csCJK.Character_Lookup(c,out cOut1))
				{
					t = cOut1;
					intGDefault = CJK;
					return true;
				}
			}

			// No set matched. t is empty and the caller falls back to a numeric reference, which
			// is written in basic Latin.
			intGDefault = BASIC_LATIN;
			t = "";
			return false;
		}

		/// <summary>
		/// Looks s up in the Latin table, which is built on first use; t comes straight from that
		/// table.
		/// </summary>
		internal bool Resolve_Latin(char s, out string t)
		{
			if (csLatin == null)
			{
				csLatin = new Latin();
			}

			if (csLatin.Character_Lookup(s,out t))
				return true;
			
			return false;
		}

		/// <summary>
		/// Gives MARC-8 text for a character no set table holds; i is the code unit, and the
		/// decomposed form is tried before falling back to a reference.
		/// </summary>
		internal string Get_NRC(int i)
		{
			// A precomposed letter no set holds goes out as its decomposed form where that has codes.
			string strDecomposed = ((char)i).ToString().Normalize(NormalizationForm.FormD);
			// A separate factory is used because running UTF2MARC8 on this instance would reset
			// its sb and set fields in the middle of a conversion; a character that does not
			// decompose skips this step.
			string strCodes = strDecomposed.Length > 1 ? new CharacterFactory().UTF2MARC8(strDecomposed.ToCharArray()) : "";
			// The decomposed result is used only when no part of it fell back to a &#x reference.
			if (strCodes.Length > 0 && strCodes.IndexOf("&#x") < 0)
				return strCodes;
			// Otherwise a hexadecimal reference with upper-case digits, e.g. i = 0x263A gives
			// &#x263A;.
			return "&#x" + i.ToString("x").ToUpper() + ";";
		}

	}
}
