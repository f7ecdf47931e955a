/*
 * Merges the records of one mnemonic MARC text file with another. The merge panel collects file
 * paths, the fields to merge and a match point, turns the match point into flags on
 * private_merge_options, and passes everything to objEdit.Merge_MARC21_Records. IsMatchedRecord
 * reads those same flags. It finds candidate records through lookup tables of 001, 020$a, 245$a
 * and 035$a values, then scores them field by field, with CalcScoreEdition scoring edition
 * statements. PreProcess_With_Identifier splits a file into first occurrences and duplicates by a
 * chosen identifier, using Normalize_Id to clean each id. The other handlers move fields between
 * the two merge lists, fill path boxes from file dialogs, report progress through rec_count and
 * objStatus, and adjust controls on the join and field panels.
 */
#region Using Directives

using static MarcEdit.cglobal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace MarcEdit
{
public partial class frmUtilities : Form
{



    /// <summary>
    /// Returns the record number of the accepted match for tProps, or -1. Candidates come from the
    /// lookup tables in a fixed order: 001, then 020$a, then normalized 245$a, then 035$a. A later
    /// table is searched only when the earlier ones gave nothing. Table values are ids, and table
    /// keys are record numbers, possibly with an "_" suffix. merge_record_list maps that number to
    /// the record's Merge_Properties. Each candidate is then scored, and the first one that passes,
    /// or that shares a decisive identifier, wins.
    /// </summary>
    private int IsMatchedRecord(Hashtable merge_record_list, Hashtable merge_title, Hashtable merge_isbn, Hashtable merge_001, Hashtable merge_035, meedit60.meedit60.Merge_Properties tProps)
    {
        // max_score is the divisor of the final ratio. It starts at SCORE_CONSTANT, shrinks for
        // each field that cannot be compared, and is reset for every candidate.
        double max_score = SCORE_CONSTANT;
        double score = 0;
        double num_score = 0;
        int index1 = -1;

        object[] keys;
        object[] values;

        // Holds the matched table key, the marker "foundtitle" when title matches were collected
        // in merge_items, or empty while nothing has matched. Each later lookup runs only while it
        // is still empty.
        String merged_index = "";

        ArrayList merge_items = new ArrayList();
        ArrayList properties = new ArrayList();



        // A tab inside the value separates several ids. They are tried in order, and the first one
        // present in merge_001 decides, so the remaining ids are ignored after a hit.
        if (tProps.field_001 != null)
        {
            if (tProps.field_001.Trim().IndexOf("\t") > -1)
            {
                string[] ref_list = tProps.field_001.Trim().Split("\t".ToCharArray());
                for (int q = 0; q < ref_list.Length; q++)
                {
                    string id = ref_list[q];
                    if (merge_001.ContainsValue(id))
                    {
                        // Hashtable.Keys and Hashtable.Values list entries in the same order, so
                        // the position of the id in values is also the position of its key in
                        // keys. Array.IndexOf compares with Equals, so string ids match by
                        // content.
                        keys = new object[merge_001.Count];
                        values = new object[merge_001.Count];
                        merge_001.Keys.CopyTo(keys, 0);
                        merge_001.Values.CopyTo(values, 0);
                        index1 = (int)Array.IndexOf(values, id);
                        if (index1 > -1)
                        {
                            merged_index = keys[index1].ToString();
                        }

                        break;
                    }
                }
            }
            else if (merge_001.ContainsValue(tProps.field_001.Trim()))
            {
                // A single id is matched after trimming the whole value; the parts of a tab list
                // above are split from the trimmed value but are not trimmed one by one.
                keys = new object[merge_001.Count];
                values = new object[merge_001.Count];
                merge_001.Keys.CopyTo(keys, 0);
                merge_001.Values.CopyTo(values, 0);
                index1 = (int)Array.IndexOf(values, tProps.field_001.Trim());
                if (index1 > -1)
                {
                    merged_index = keys[index1].ToString();
                }

            }
        }

        // The ISBN table is searched only when 001 found nothing, using the same tab-list rule and
        // the same first-hit-wins order.
        if (merged_index.Trim().Length == 0)
        {

            if (tProps.field_020_a != null)
            {
                if (tProps.field_020_a.Trim().IndexOf("\t") > -1)
                {
                    string[] ref_list = tProps.field_020_a.Trim().Split("\t".ToCharArray());
                    for (int q = 0; q < ref_list.Length; q++)
                    {
                        string id = ref_list[q];
                        if (merge_isbn.ContainsValue(id))
                        {
                            keys = new object[merge_isbn.Count];
                            values = new object[merge_isbn.Count];
                            merge_isbn.Keys.CopyTo(keys, 0);
                            merge_isbn.Values.CopyTo(values, 0);
                            index1 = (int)Array.IndexOf(values, id);
                            if (index1 > -1)
                            {
                                merged_index = keys[index1].ToString();
                            }

                            break;
                        }
                    }

                }
                else if (merge_isbn.ContainsValue(tProps.field_020_a.Trim()))
                {
                    keys = new object[merge_isbn.Count];
                    values = new object[merge_isbn.Count];
                    merge_isbn.Keys.CopyTo(keys, 0);
                    merge_isbn.Values.CopyTo(values, 0);
                    index1 = (int)Array.IndexOf(values, tProps.field_020_a.Trim());
                    if (index1 > -1)
                    {
                        merged_index = keys[index1].ToString();
                    }

                }
            }
        }

        // Titles are compared after Normalize_all on the table side and the record side. Unlike
        // the identifier lookups, every key with an equal value is collected, since several
        // records can share one title.
        if (merged_index.Trim().Length == 0)
        {
            // With a tab list, every part is searched and no break follows a hit, so matches from
            // all parts accumulate in merge_items.
            if (tProps.field_245_a != null && tProps.field_245_a.Trim().IndexOf("\t") > -1)
            {
                string[] ref_list = tProps.field_245_a.Trim().Split("\t".ToCharArray());
                for (int q = 0; q < ref_list.Length; q++)
                {
                    string id = ref_list[q];
                    if (merge_title.ContainsValue(Normalize_all(id)))
                    {
                        keys = new object[merge_title.Count];
                        values = new object[merge_title.Count];
                        merge_title.Keys.CopyTo(keys, 0);
                        merge_title.Values.CopyTo(values, 0);
                        index1 = (int)Array.IndexOf(values, Normalize_all(id));
                        while (index1 > -1)
                        {
                            merge_items.Add(keys[index1].ToString());
                            merged_index = "foundtitle";
                            if (index1 > -1)
                            {
                                // Each search restarts one place past the last hit. The loop ends
                                // when IndexOf returns -1, which leaves index1 at -1.
                                index1 = (int)Array.IndexOf(values, Normalize_all(id), index1 + 1);
                            }
                        }
                    }

                }
            }
            else if (tProps.field_245_a != null && merge_title.ContainsValue(Normalize_all(tProps.field_245_a.Trim())))
            {
                keys = new object[merge_title.Count];
                values = new object[merge_title.Count];
                merge_title.Keys.CopyTo(keys, 0);
                merge_title.Values.CopyTo(values, 0);
                index1 = (int)Array.IndexOf(values, Normalize_all(tProps.field_245_a.Trim()));
                while (index1 > -1)
                {
                    merge_items.Add(keys[index1].ToString());
                    merged_index = "foundtitle";
                    if (index1 > -1)
                    {
                        index1 = (int)Array.IndexOf(values, Normalize_all(tProps.field_245_a.Trim()), index1 + 1);
                    }
                }
            }
        }

        // The 035$a table is the last resort and is skipped when titles were found, because
        // merged_index is then "foundtitle".
        if (merged_index.Trim().Length == 0 && tProps.field_035_a != null)
        {
            if (tProps.field_035_a.Trim().IndexOf("\t") > -1)
            {
                string[] ref_list = tProps.field_035_a.Trim().Split("\t".ToCharArray());
                for (int q = 0; q < ref_list.Length; q++)
                {
                    string id = ref_list[q];
                    if (merge_035.ContainsValue(id))
                    {
                        keys = new object[merge_035.Count];
                        values = new object[merge_035.Count];
                        merge_035.Keys.CopyTo(keys, 0);
                        merge_035.Values.CopyTo(values, 0);
                        index1 = (int)Array.IndexOf(values, id);
                        if (index1 > -1)
                        {
                            merged_index = keys[index1].ToString();
                        }

                        break;
                    }
                }

            }
            else if (merge_035.ContainsValue(tProps.field_035_a.Trim()))
            {
                keys = new object[merge_035.Count];
                values = new object[merge_035.Count];
                merge_035.Keys.CopyTo(keys, 0);
                merge_035.Values.CopyTo(values, 0);
                index1 = (int)Array.IndexOf(values, tProps.field_035_a.Trim());
                if (index1 > -1)
                {
                    merged_index = keys[index1].ToString();
                }

            }
        }

        // Every title candidate is turned into a record number and looked up. Keys missing from
        // merge_record_list give null from the Hashtable indexer and are skipped.
        if (merged_index == "foundtitle")
        {
            foreach (String s in merge_items)
            {
                merged_index = (string)s;

                if (merged_index != "")
                {
                    // Keys may hold a suffix after "_", and only the part before it is used as the
                    // record number. For example, "12_3" gives 12. Like the single-key branch
                    // below, this branch accepts the underscore from position 1.
                    if (merged_index.IndexOf("_") > 0)
                    {
                        // Convert.ToInt32 throws FormatException when the part before "_" is not a
                        // number, so table keys must begin with digits.
                        index1 = Convert.ToInt32(merged_index.Substring(0, merged_index.IndexOf("_")).Trim("_".ToCharArray()));
                    }
                    else
                    { index1 = Convert.ToInt32(merged_index.Trim()); }
                }
                if (index1 > -1 && merge_record_list[index1] != null)
                    properties.Add((meedit60.meedit60.Merge_Properties)merge_record_list[index1]);
            }
        }
        else
        {
            // When no table matched, merged_index is empty and index1 is still -1, so properties
            // stays empty and the method returns -1.
            if (merged_index != "")
            {
                if (merged_index.IndexOf("_") > 0)
                {
                    index1 = Convert.ToInt32(merged_index.Substring(0, merged_index.IndexOf("_")).Trim("_".ToCharArray()));
                }
                else
                { index1 = Convert.ToInt32(merged_index.Trim()); }
            }

            if (index1 > -1 && merge_record_list[index1] != null)
                properties.Add((meedit60.meedit60.Merge_Properties)merge_record_list[index1]);
        }




        // miss counts compared fields that scored zero or less, and max counts compared fields.
        // Both are declared outside the candidate loop and are not reset per candidate.
        double miss = 0;
        double max = 0;
        // Reset so that the return value is -1 unless a candidate is accepted below.
        merged_index = "-1";
        // Candidates are scored in the order they were collected. The loop stops at the first
        // decision: an exact identifier match, an accepted score or a rejected one.
        foreach (object mobject in properties)
        {
            score = 0;
            max_score = SCORE_CONSTANT;
            meedit60.meedit60.Merge_Properties mprops = (meedit60.meedit60.Merge_Properties)mobject;
            index1 = index1 + 1;

            // Each field below is scored by CalcScore, with its weight as the last argument. A
            // result equal to the weight is treated as a full match. A result of exactly .01 is
            // treated as a field that cannot be compared, which lowers max_score instead of adding
            // to score.
            num_score = CalcScore(mprops.field_776_w, tProps.field_776_w, 1);
            // A full 776$w match accepts the candidate at once, whether or not f776_w is enabled.
            if (num_score == 1) { merged_index = mprops.pIndex.ToString(); break; }
            // Without braces, the else belongs to the inner if. When f776_w is on, .01 removes 1
            // from max_score and any other result is added. When it is off, the result is ignored.
            if (this.private_merge_options.f776_w)
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }



            num_score = CalcScore(mprops.field_001, tProps.field_001, 2);
            if (private_merge_options.f001 == true)
            {
                // A full 001 match accepts the candidate without looking at the remaining fields,
                // but only when f001 is enabled.
                if (num_score == 2) { merged_index = mprops.pIndex.ToString(); break; }
                if (num_score == .01) { max_score = max_score - 2; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }

            num_score = CalcScore(mprops.field_035_a, tProps.field_035_a, 2);
            if (private_merge_options.f035_a)
            {
                // A full 035$a match gives the same shortcut when f035_a is enabled.
                if (num_score == 2) { merged_index = mprops.pIndex.ToString(); break; }
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            // The 008 dates add to score but are not counted in max or miss, so a mismatch here
            // never raises the miss ratio.
            num_score = CalcScore(mprops.dates_008, tProps.dates_008, 2);
            if (private_merge_options.f008_dates)
            {
                if (num_score == .01) { max_score = max_score - 2; }
                else
                {
                    score = score + num_score;
                }
            }
            // The title has weight 10, the largest of any field, and a title that cannot be
            // compared removes 4 from max_score.
            num_score = CalcScore(mprops.field_245_a, tProps.field_245_a, 10);
            if (private_merge_options.f245_a)
            {
                if (num_score == .01) { max_score = max_score - 4; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_245_c, tProps.field_245_c, .25);
            if (private_merge_options.f245_c)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_245_h, tProps.field_245_h, .25);
            if (private_merge_options.f245_h)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_245_b, tProps.field_245_b, 5);
            if (private_merge_options.f245_b)
            {
                if (num_score == .01) { max_score = max_score - 2; }
                else
                {
                    // A mismatched 245$b costs -8 rather than 0 and counts as a miss. For example,
                    // a candidate at score 12 drops to 4.
                    if (num_score == 0)
                    {
                        num_score = -8;
                        miss++;
                    }
                    score = score + num_score;
                    max++;

                }
            }
            num_score = CalcScore(mprops.field_245_n, tProps.field_245_n, .25);
            if (private_merge_options.f245_n)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }

            num_score = CalcScore(mprops.field_245_p, tProps.field_245_p, .25);
            if (private_merge_options.f245_p)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            // Edition statements use CalcScoreEdition, which can also match on shared digits. A
            // mismatch costs -2 and counts as a miss.
            num_score = CalcScoreEdition(mprops.field_250_a, tProps.field_250_a, 2);
            if (private_merge_options.f250_a)
            {
                if (num_score == .01) { max_score = max_score - 2; }
                else
                {
                    if (num_score == 0)
                    {
                        num_score = -2;
                        miss++;
                    }
                    max++;
                    score = score + num_score;
                }
            }
            num_score = CalcScore(mprops.field_260_b, tProps.field_260_b, .25);
            if (private_merge_options.f260_b)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_author, tProps.field_author, 3);
            if (private_merge_options.f1xx)
            {
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    // A mismatched author costs -5 and counts as a miss.
                    if (num_score == 0)
                    {
                        num_score = -5;
                        miss++;
                    }
                    score = score + num_score;
                    max++;

                }
            }
            // The 008 form, 008 language and leader bytes 6 and 7 have weight .15 each. Like the
            // dates, they add to score without touching max or miss.
            num_score = CalcScore(mprops.form_008, tProps.form_008, .15);
            if (private_merge_options.f008_form)
            {
                if (num_score == .01) { max_score = max_score - .15; }
                else
                {
                    score = score + num_score;
                }
            }
            num_score = CalcScore(mprops.lang_008, tProps.lang_008, .15);
            if (private_merge_options.f008_lang)
            {
                if (num_score == .01) { max_score = max_score - .15; }
                else
                {
                    score = score + num_score;
                }
            }

            num_score = CalcScore(mprops.LDR_6, tProps.LDR_6, .15);
            if (private_merge_options.b_ldr6)
            {
                if (num_score == .01) { max_score = max_score - .15; }
                else
                {
                    score = score + num_score;
                }
            }
            num_score = CalcScore(mprops.LDR_7, tProps.LDR_7, .15);
            if (private_merge_options.b_ldr7)
            {
                if (num_score == .01) { max_score = max_score - .15; }
                else
                {
                    score = score + num_score;
                }
            }
            // pub_008 has no option check, so it is scored for every candidate.
            num_score = CalcScore(mprops.pub_008, tProps.pub_008, .75);

            if (num_score == .01) { max_score = max_score - .75; }
            else
            {
                score = score + num_score;
            }
            num_score = CalcScore(mprops.field_010_a, tProps.field_010_a, 1);
            if (private_merge_options.f010_a)
            {
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_020_a, tProps.field_020_a, 1);
            if (private_merge_options.f020_a)
            {
                // A full 020$a match accepts the candidate at once when f020_a is enabled.
                if (num_score == 1) { merged_index = mprops.pIndex.ToString(); break; }
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_022_a, tProps.field_022_a, 1);

            if (private_merge_options.f022_a)
            {
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }

            }

            num_score = CalcScore(mprops.field_086_a, tProps.field_086_a, .25);
            if (private_merge_options.f086_a)
            {
                if (num_score == .01) { max_score = max_score - .25; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }
            }
            num_score = CalcScore(mprops.field_856_u, tProps.field_856_u, 1);
            if (private_merge_options.f856_u)
            {
                if (num_score == .01) { max_score = max_score - 1; }
                else
                {
                    score = score + num_score;
                    max++;
                    if (num_score <= 0)
                        miss++;
                }

            }
            // Acceptance needs score / max_score above .70 and a miss ratio below .47 among
            // compared fields. For example, score 15 of max_score 20 gives .75. Then 2 misses in 5
            // fields gives .40 and the candidate is accepted, while 3 in 6 gives .50 and ends the
            // search with -1.
            if ((score / max_score) > .70)
            {
                // With no compared fields, miss / max is 0.0 / 0.0, which is NaN. NaN >= .47 is
                // false, so the candidate is accepted on score alone.
                if (((miss / max) >= .47))
                {
                    merged_index = "-1";
                    // A rejection also breaks the loop, so the candidates after it are never
                    // scored.
                    break;
                }
                else
                {
                    merged_index = mprops.pIndex.ToString();
                    break;
                }
            }
        }

        if (merged_index == "-1")
        {
            return -1;
        }
        else
            return Convert.ToInt32(merged_index);
    }

    /// <summary>
    /// Scores two edition statements, matching them on their normalized text or on the digits they hold.
    /// </summary>
    private double CalcScoreEdition(string s, string m, double val)
    {
        string save_s = s;
        string save_m = m;

        if (save_m == null) save_m = "null";


        // A missing value on either side returns .01, the value IsMatchedRecord treats as not
        // comparable.
        if (s == null || m == null)
            return .01;

        if (m == null)
            return .01;

        // Trailing tabs are removed first, so a separator at the end does not add an empty entry
        // to the lists below.
        s = s.TrimEnd("\t".ToCharArray());
        m = m.TrimEnd("\t".ToCharArray());

        // When either side holds a tab list, each pair of entries is compared after Normalize_all,
        // and any equal pair scores val. This path otherwise returns 0 and never tries the digit
        // rule.
        if (s.IndexOf("\t") > -1 || m.IndexOf("\t") > -1)
        {
            string[] tList = s.Split("\t".ToCharArray());
            string[] tList_added = m.Split("\t".ToCharArray());

            foreach (string cr in tList)
            {
                foreach (string added in tList_added)
                {
                    if (Normalize_all(cr) == Normalize_all(added))
                    {
                        return val;
                    }
                }
            }

            return 0;
        }

        s = Normalize_all(s);
        m = Normalize_all(m);

        if (s == m)
            return val;

        if (s.ToLower() == m.ToLower())
            return val;

        // As the last step, only the digits of each normalized value are kept and compared. For
        // example, normalized values "2nd ed" and "2 aufl" both reduce to "2" and score val.
        // Values with no digits on either side score 0.
        string normalizedString = "";
        string normalizedString1 = "";

        normalizedString = new string(
                                        (from c in s
                                         where char.IsDigit(c)
                                         select c).ToArray()
                                         );

        normalizedString1 = new string(
                                        (from c in m
                                         where char.IsDigit(c)
                                         select c).ToArray()

                                            );

        if (normalizedString1.Trim().Length > 0 && normalizedString.Trim().Length > 0 &&
            normalizedString.Trim() == normalizedString1.Trim())
            return val;
        else
            return 0;


    }

    /// <summary>
    /// Removes everything from the first "(" to the last ")", because .* is greedy, then trims. For
    /// example, "Title (a) text (b)" becomes "Title".
    /// </summary>
    private string strip_qualifier(string p)
    {
        return Regex.Replace(p, @"\(.*\)", "").Trim();
    }

    /// <summary>
    /// Splits a mnemonic file into two temporary files by an identifier such as "=001" or "=020$a".
    /// Records are separated by blank lines. The first record seen for an id goes to the first
    /// returned path, and later records sharing it go to the second. Both files are read and
    /// written in code page 1252.
    /// </summary>
    private string[] PreProcess_With_Identifier(string sSource, string identifier, int position)
    {
        StreamReader tr = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
        String tFile = cglobal.mglobal.GenerateTempFile();
        String rmFile = cglobal.mglobal.GenerateTempFile();
        StreamWriter sw = new StreamWriter(tFile, false, Encoding.GetEncoding(1252));
        StreamWriter swRM = new StreamWriter(rmFile, false, Encoding.GetEncoding(1252));
        string line = "";
        string rec = "";
        string tline = "";
        ArrayList bIDs = new ArrayList();
        string cavName = "";


        string[] sar = null;

        Hashtable mhash = new Hashtable();


        while (line != null)
        {
            line = tr.ReadLine();

            // The end of the file also triggers a flush, after the last line has been added to
            // rec.
            if (line == null || line.Trim().Length == 0)
            {
                if (rec.Length > 0)
                {
                    // A record without any identifier line is dropped from both outputs when rec
                    // is cleared.
                    if (bIDs.Count > 0)
                    {
                        sar = new string[bIDs.Count];
                        bIDs.CopyTo(sar);
                        bool doContinue = false;
                        // Only a kept record's first id is stored in mhash. A later record is
                        // therefore a duplicate only when one of its ids equals the first id of a
                        // kept record.
                        if (!mhash.ContainsKey(sar[0]))
                        {
                            for (int c = 1; c < sar.Length; c++)
                            {
                                if (mhash.ContainsKey(sar[c]))
                                {
                                    // A matching later id also sends the record to the duplicates
                                    // file, and its own ids are not registered.
                                    sw.WriteLine(rec + Environment.NewLine);
                                    doContinue = true;
                                    break;
                                }
                            }

                            if (!doContinue)
                            {
                                mhash.Add(sar[0], rec);
                                swRM.WriteLine(rec + Environment.NewLine);
                            }
                        }
                        else
                        {
                            // A record whose first id is already kept goes to the duplicates file.
                            sw.WriteLine(rec + Environment.NewLine);

                        }
                    }
                    rec = ""; tline = "";
                    bIDs.Clear();
                }
                continue;
            }
            else
            {
                // The first four characters, such as "=020", pick out identifier lines. Every
                // non-blank line must be at least four characters long, or Substring throws.
                if (line.Substring(0, 4) == identifier.Substring(0, 4))
                {
                    rec = rec + line + Environment.NewLine;
                    if (identifier.Length > 4)
                    {
                        // Anything after the tag names a subfield: "=020$a" gives "a". The text
                        // after that code in the matching $-segment becomes the id, so
                        // "a9780306406157" gives "9780306406157". If no segment starts with the
                        // code, tline keeps its earlier value, which is empty at the first
                        // identifier line of a record.
                        cavName = identifier.Substring(4).Replace("$", "").Trim();
                        sar = line.Split("$".ToCharArray());
                        foreach (string dr in sar)
                        {
                            if (dr.Substring(0, 1) == cavName)
                            {
                                tline = dr.Substring(1);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a subfield, the first six characters are skipped, which are the
                        // tag and the two characters after it. For example, "=001  ocm12345" gives
                        // "ocm12345".
                        tline = line.Substring(6);
                    }

                    tline = Normalize_Id(tline);
                    bIDs.Add(tline);

                }
                else
                {
                    rec = rec + line + Environment.NewLine;
                }
            }
        }

        tr.Close();
        sw.Close();
        swRM.Close();

        // The kept-records path comes first and the duplicates path second, so callers read the
        // array by position.
        return new string[] { rmFile, tFile };
    }

    /// <summary>
    /// Reduces an identifier to its word characters. For example, "$a123-456" loses "$a" and then
    /// the hyphen, giving "123456".
    /// </summary>
    private string Normalize_Id(string id)
    {
        string source = id;
        // Everything up to and including the character after the first "$" is dropped, which
        // removes a subfield marker.
        if (id.IndexOf("$") > -1)
        {
            id = id.Substring(id.IndexOf("$") + 2);
        }
        Regex rx = new Regex(@"[\W]");

        MatchCollection mColl = rx.Matches(id);
        // When more than five characters come before the first non-word character, the id is cut
        // there. For example, "0306406152 (pbk.)" keeps "0306406152". "12-34 (x)" has only two
        // characters before "-" and is not cut.
        if (mColl.Count > 0 && id.Substring(0, id.IndexOf(mColl[0].Value)).Length > 5)
        {
            id = id.Substring(0, id.IndexOf(mColl[0].Value));
        }

        id = rx.Replace(id, "");

        // If nothing is left, as with "---", the untouched input is returned instead of an empty
        // id.
        if (id.Trim().Length == 0)
        {
            return source;
        }
        return id;
    }

    private void button5_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void rd_merge_overlay_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void lnk_Merge_Records_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SetPanelVisible(PMerge1);
    }

    /// <summary>
    /// The chosen path is written to the source box and repeated as a tooltip so long paths can be
    /// read in full. A new ToolTip is created on every click.
    /// </summary>
    private void cmd_merge_open_Click(object sender, EventArgs e)
    {
        string tmpFile = "";
        ToolTip objToolTip = new ToolTip();
        txt_merge_Source.Text = cglobal.mglobal.OpenFile(tmpFile, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(MarcEdit.cglobal.objDoc, "global", "tooltip/open", "Open File"));
        objToolTip.SetToolTip(txt_merge_Source, txt_merge_Source.Text);

    }

    /// <summary>
    /// Fills the merge-file box from an open-file dialog. The output path is chosen separately in
    /// cmd_merge_save_dialog_Click.
    /// </summary>
    private void cmd_merge_save_Click(object sender, EventArgs e)
    {
        string tmpFile = "";
        ToolTip objToolTip = new ToolTip();
        txt_merge_merge.Text = cglobal.mglobal.OpenFile(tmpFile, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", "Merge File");
        objToolTip.SetToolTip(txt_merge_merge, txt_merge_merge.Text);
    }

    private void lst_merge_select_field_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Moves fields into the merge list. Typed text of the form "500-599" adds every number in the
    /// range, and other typed text adds that one field. With no text, the selected list item moves.
    /// </summary>
    private void pictureBox1_Click(object sender, EventArgs e)
    {
        if (txt_merge_select_field.Text != "")
        {
            if (txt_merge_select_field.Text.IndexOf("-") > -1)
            {
                string[] tokens = txt_merge_select_field.Text.Split("-".ToCharArray());
                if (cglobal.mglobal.IsNumeric(tokens[0]) && cglobal.mglobal.IsNumeric(tokens[1]))
                {
                    // Range values are added through int.ToString, so leading zeros are lost. For
                    // example, "010-020" adds "10" to "20", and list items such as "010" are not
                    // removed because the strings differ.
                    for (int i = Convert.ToInt32(tokens[0]); i <= Convert.ToInt32(tokens[1]); i++)
                    {
                        lst_merge_merge_field.Items.Add(i.ToString());
                        for (int q = 0; q < lst_merge_select_field.Items.Count; q++)
                        {
                            if (lst_merge_select_field.Items[q].ToString() == i.ToString())
                            {
                                lst_merge_select_field.Items.RemoveAt(q);
                                break;
                            }
                        }
                    }
                    txt_merge_select_field.Text = "";
                    return;
                }
            }
            else
            {
                // A typed field is added even when it is absent from the available list. The text
                // box is cleared only when the field was found there.
                lst_merge_merge_field.Items.Add(txt_merge_select_field.Text);
                for (int i = 0; i < lst_merge_select_field.Items.Count; i++)
                {
                    if (lst_merge_select_field.Items[i].ToString() == txt_merge_select_field.Text)
                    {
                        lst_merge_select_field.Items.RemoveAt(i);
                        txt_merge_select_field.Text = "";
                        return;
                    }
                }
            }
        }
        else
        {
            if (lst_merge_select_field.SelectedIndex > -1)
            {
                lst_merge_merge_field.Items.Add(lst_merge_select_field.SelectedItem.ToString());
                lst_merge_select_field.Items.RemoveAt(lst_merge_select_field.SelectedIndex);
            }
        }


    }

    /// <summary>
    /// Moves the selected merge field back to the available list.
    /// </summary>
    private void pictureBox2_Click_1(object sender, EventArgs e)
    {
        if (lst_merge_merge_field.SelectedIndex > -1)
        {
            lst_merge_select_field.Items.Add(lst_merge_merge_field.SelectedItem.ToString());
            lst_merge_merge_field.Items.RemoveAt(lst_merge_merge_field.SelectedIndex);
        }
    }

    /// <summary>
    /// Runs once for each objEdit.UpdateStatus event. DoEvents lets the status window repaint while
    /// the merge runs inside the click handler.
    /// </summary>
    private void objEdit_UpdateStatus(object sender, EventArgs e)
    {
        rec_count++; objStatus.lbCaption.Text = "Processing Record " + rec_count.ToString() + ".  Please wait."; System.Windows.Forms.Application.DoEvents();
    }
    /// <summary>
    /// Starts the merge. It builds the field list, sets the match flags, shows the status window,
    /// picks the file encoding and confidence, then calls Merge_MARC21_Records.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        objEdit.UpdateStatus += new meedit60.ProcessedRecord(objEdit_UpdateStatus);
        string sMergeConstraints = "";
        string modType = null;
        double mConfidence;

        //Build the merge constraints from the fields selected for merging.
        if (lst_merge_merge_field.Items.Count > 0)
        {
            for (int i = 0; i < lst_merge_merge_field.Items.Count; i++)
            {
                // Each field is followed by a comma, so 245 and 500 give "245,500,". With no
                // fields selected, the string stays empty.
                sMergeConstraints = sMergeConstraints +
                    lst_merge_merge_field.Items[i].ToString() + ",";
            }

        }

        //Set the match options for the chosen match point
        switch (cmb_merge_id.Text.ToLower())
        {
            // Each match point turns on only its own flags: "001" enables f001 and f019_a, "020$a"
            // enables f020_a, and "035$a" enables f035_a and f035_z. The same
            // private_merge_options object decides which fields IsMatchedRecord scores.
            case "001":
                this.private_merge_options.b_ldr6 = false;
                this.private_merge_options.b_ldr7 = false;
                this.private_merge_options.f008_dates = false;
                this.private_merge_options.f008_lang = false;
                this.private_merge_options.f1xx = false;
                this.private_merge_options.f245_a = false;
                this.private_merge_options.f245_b = false;
                this.private_merge_options.f245_c = false;
                this.private_merge_options.f245_h = false;
                this.private_merge_options.f245_n = false;
                this.private_merge_options.f245_p = false;
                this.private_merge_options.f250_a = false;
                this.private_merge_options.f260_b = false;
                this.private_merge_options.f300_a = false;
                this.private_merge_options.f776_w = false;
                this.private_merge_options.f001 = true;
                this.private_merge_options.f008_form = false;
                this.private_merge_options.f010_a = false;
                this.private_merge_options.f019_a = true;
                this.private_merge_options.f020_a = false;
                this.private_merge_options.f022_a = false;
                this.private_merge_options.f035_a = false;
                this.private_merge_options.f035_z = false;
                this.private_merge_options.f086_a = false;
                this.private_merge_options.f856_u = false;
                break;
            case "020$a":
                this.private_merge_options.b_ldr6 = false;
                this.private_merge_options.b_ldr7 = false;
                this.private_merge_options.f008_dates = false;
                this.private_merge_options.f008_lang = false;
                this.private_merge_options.f1xx = false;
                this.private_merge_options.f245_a = false;
                this.private_merge_options.f245_b = false;
                this.private_merge_options.f245_c = false;
                this.private_merge_options.f245_h = false;
                this.private_merge_options.f245_n = false;
                this.private_merge_options.f245_p = false;
                this.private_merge_options.f250_a = false;
                this.private_merge_options.f260_b = false;
                this.private_merge_options.f300_a = false;
                this.private_merge_options.f776_w = false;
                this.private_merge_options.f001 = false;
                this.private_merge_options.f008_form = false;
                this.private_merge_options.f010_a = false;
                this.private_merge_options.f019_a = false;
                this.private_merge_options.f020_a = true;
                this.private_merge_options.f022_a = false;
                this.private_merge_options.f035_a = false;
                this.private_merge_options.f035_z = false;
                this.private_merge_options.f086_a = false;
                this.private_merge_options.f856_u = false;

                break;
            case "035$a":
                this.private_merge_options.b_ldr6 = false;
                this.private_merge_options.b_ldr7 = false;
                this.private_merge_options.f008_dates = false;
                this.private_merge_options.f008_lang = false;
                this.private_merge_options.f1xx = false;
                this.private_merge_options.f245_a = false;
                this.private_merge_options.f245_b = false;
                this.private_merge_options.f245_c = false;
                this.private_merge_options.f245_h = false;
                this.private_merge_options.f245_n = false;
                this.private_merge_options.f245_p = false;
                this.private_merge_options.f250_a = false;
                this.private_merge_options.f260_b = false;
                this.private_merge_options.f300_a = false;
                this.private_merge_options.f776_w = false;
                this.private_merge_options.f001 = false;
                this.private_merge_options.f008_form = false;
                this.private_merge_options.f010_a = false;
                this.private_merge_options.f019_a = false;
                this.private_merge_options.f020_a = false;
                this.private_merge_options.f022_a = false;
                this.private_merge_options.f035_a = true;
                this.private_merge_options.f035_z = true;
                this.private_merge_options.f086_a = false;
                this.private_merge_options.f856_u = false;
                break;
            // "marc21" leaves private_merge_options exactly as it already is.
            case "marc21":
                break;
            default:
                // Any other text is passed on as modType and matches on f020_a alone.
                modType = cmb_merge_id.Text;
                this.private_merge_options.b_ldr6 = false;
                this.private_merge_options.b_ldr7 = false;
                this.private_merge_options.f008_dates = false;
                this.private_merge_options.f008_lang = false;
                this.private_merge_options.f1xx = false;
                this.private_merge_options.f245_a = false;
                this.private_merge_options.f245_b = false;
                this.private_merge_options.f245_c = false;
                this.private_merge_options.f245_h = false;
                this.private_merge_options.f245_n = false;
                this.private_merge_options.f245_p = false;
                this.private_merge_options.f250_a = false;
                this.private_merge_options.f260_b = false;
                this.private_merge_options.f300_a = false;
                this.private_merge_options.f776_w = false;
                this.private_merge_options.f001 = false;
                this.private_merge_options.f008_form = false;
                this.private_merge_options.f010_a = false;
                this.private_merge_options.f019_a = false;
                this.private_merge_options.f020_a = true;
                this.private_merge_options.f022_a = false;
                this.private_merge_options.f035_a = false;
                this.private_merge_options.f035_z = false;
                this.private_merge_options.f086_a = false;
                this.private_merge_options.f856_u = false;
                break;
        }
        // rec_count restarts at zero for the status caption before the merge raises any progress
        // events.
        rec_count = 0;
        objEdit.MergeOptions = this.private_merge_options;
        objStatus = new MarcEdit.frmStatus();
        objStatus.ShowInTaskbar = true; objStatus.lbCaption.Text = "Preprocessing Records...Please Wait."; objStatus.Show(); System.Windows.Forms.Application.DoEvents();

        // UTF-8 is written without a byte order mark; otherwise code page 1252 is used.
        if (ckIsUTF8.Checked)
        {
            objEdit.FileEncoding = new UTF8Encoding(false);

        }
        else
        {
            objEdit.FileEncoding = Encoding.GetEncoding(1252);
        }
        // The confidence defaults to .7 and is replaced only when IsNumeric accepts the typed
        // text, with "." allowed.
        mConfidence = .7;
        if (cglobal.mglobal.IsNumeric(txt_merge_confidence.Text, "."))
        {
            mConfidence = Convert.ToDouble(txt_merge_confidence.Text);
        }

        // The literal "=marc21", g_merge_position and the three check box states are passed
        // through unchanged. The return value is the only result read here.
        int retVal = objEdit.Merge_MARC21_Records(txt_merge_Source.Text, txt_merge_save.Text, txt_merge_merge.Text, "=marc21", this.g_merge_position, sMergeConstraints, ck_mergeUnique.Checked, modType, mConfidence, ck_overlayexisting.Checked);
        objStatus.Close();
        // A negative result raises an error, but the final panel is shown either way.
        if (retVal < 0)
        {
            cglobal.mglobal.RaiseError("Error Processing Merge");
        }


        SetPanelVisible(P_Merge_Final);
    }

    private void cmd_merge_select_fields_back_Click(object sender, EventArgs e)
    {
        SetPanelVisible(PMerge1);
    }

    private void ck_SameFile_CheckedChanged(object sender, EventArgs e)
    {
        // Checking reuses the source path as the merge file. Unchecking clears the merge box only
        // when it holds the save path.
        if (ck_SameFile.Checked)
        {
            txt_merge_merge.Text = txt_merge_Source.Text;
        }
        else
        {
            if (txt_merge_merge.Text == txt_merge_save.Text)
                txt_merge_merge.Text = "";
        }

    }

    private void cmb_merge_id_TextChanged(object sender, EventArgs e)
    {
        // "marc21" relabels the repeatable-field check box. Other values leave its text unchanged.
        if (cmb_merge_id.Text.ToLower() == "marc21")
        {
            ck_merge_repeatable.Text = "Customize Fields";
        }

    }

    private void ck_merge_to_source_CheckedChanged(object sender, EventArgs e)
    {
        // While checked, the save path is a copy of the source path taken at that moment and
        // cannot be edited. Unchecking clears it.
        if (ck_merge_to_source.Checked)
        {
            txt_merge_save.Text = txt_merge_Source.Text;
            txt_merge_save.Enabled = false;
        }
        else
        {
            txt_merge_save.Enabled = true;
            txt_merge_save.Text = "";
        }
    }

    /// <summary>
    /// Fills the save box from a save dialog and repeats the path as a tooltip.
    /// </summary>
    private void cmd_merge_save_dialog_Click(object sender, EventArgs e)
    {
        string tmpFile = "";
        ToolTip objToolTip = new ToolTip();
        txt_merge_save.Text = cglobal.mglobal.SaveFile(tmpFile, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", "Save File");
        objToolTip.SetToolTip(txt_merge_save, txt_merge_save.Text);
    }

    private void ck_limit_split_CheckedChanged(object sender, EventArgs e)
    {
        // The limit box is shown and enabled only while limiting is checked.
        if (ck_limit_split.Checked)
        {
            txt_files_limit.Enabled = true;
            txt_files_limit.Visible = true;
        }
        else
        {
            txt_files_limit.Enabled = false;
            txt_files_limit.Visible = false;
        }
    }

    private void cmenu1_Popup(object sender, EventArgs e)
    {

    }

    private void menuItem3_Click(object sender, EventArgs e)
    {
        this.lst_args.Items.Clear();
    }


    private void textBox1_TextChanged(object sender, EventArgs e)
    {

    }

    private void cmbTMARC_Leave(object sender, EventArgs e)
    {
        // Numeric tags below 10 label the field "Position:", and others "Subfield:". For example,
        // "008" gives 8 and "Position:", while "245" gives "Subfield:". Non-numeric text leaves
        // the label unchanged.
        if (cglobal.mglobal.IsNumeric(cmbTMARC.Text))
        {
            if (Convert.ToInt32(cmbTMARC.Text) < 10)
            {

                label14.Text = "Position:";
            }
            else
            {
                label14.Text = "Subfield:";
            }
        }
    }

    private void ck_JoinIndividual_CheckedChanged(object sender, EventArgs e)
    {
        // The destination is cleared whenever the mode changes. When checked, individual files are
        // joined, so the extension filter and subfolder option are hidden. When unchecked, a
        // directory is joined and both controls return. Subfolders are unticked in either case.
        txtJoinDest.Text = "";
        if (((CheckBox)sender).Checked)
        {
            label19.Visible = false;
            txtJoinFileExtension.Visible = false;
            lb_Join_Files.Text = "File(s) to Join:";
            ckJoinSubfolders.Checked = false;
            ckJoinSubfolders.Visible = false;
        }
        else
        {
            label19.Visible = true;
            txtJoinFileExtension.Visible = true;
            lb_Join_Files.Text = "Join Directory:";
            ckJoinSubfolders.Checked = false;
            ckJoinSubfolders.Visible = true;
        }
    }

    private void lnkJoinedFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Shows the pJoinedFiles text in a results window and waits until that window is closed.
        MarcEdit.frmResults ofrm = new MarcEdit.frmResults();
        ofrm.rEdit.AppendText(pJoinedFiles);

        ofrm.ShowDialog();


    }

    private void PJOIN_Paint(object sender, PaintEventArgs e)
    {

    }

}
}
