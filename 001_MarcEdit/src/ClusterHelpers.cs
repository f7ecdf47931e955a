using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// One heading in a cluster: its text, the key it is matched on and the key's length, how
    /// often it occurs and the records (comma-separated numbers) that hold it.
    /// </summary>
    public struct cluster_data_structure
    {
        public int StringLength;
        public string Label;
        public string MatchLabel;
        public string rec_ids;
        public string ClusterCount;
    }

    /// <summary>
    /// Orders tree nodes by their text, taking runs of digits by their number value, so "(10)"
    /// comes after "(9)".
    /// </summary>
    public class AlphanumComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            string a = x is TreeNode ? ((TreeNode)x).Text : Convert.ToString(x);
            string b = y is TreeNode ? ((TreeNode)y).Text : Convert.ToString(y);
            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int si = i, sj = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    string na = a.Substring(si, i - si).TrimStart('0'), nb = b.Substring(sj, j - sj).TrimStart('0');
                    if (na.Length != nb.Length) return na.Length.CompareTo(nb.Length);
                    int c = string.CompareOrdinal(na, nb);
                    if (c != 0) return c;
                }
                else
                {
                    int c = string.Compare(a[i].ToString(), b[j].ToString(), StringComparison.OrdinalIgnoreCase);
                    if (c != 0) return c;
                    i++;
                    j++;
                }
            }
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }

    /// <summary>
    /// The string measures the clustering window matches headings with, and a walk over a tree.
    /// </summary>
    public static class ClusterExtensions
    {
        /// <summary>
        /// The key headings are grouped on: diacritics and punctuation removed, lower case, the
        /// words made unique and sorted, joined by single spaces.
        /// </summary>
        public static string fingerprint(this string s)
        {
            string d = s.Trim().Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();
            foreach (char c in d)
            {
                UnicodeCategory cat = CharUnicodeInfo.GetUnicodeCategory(c);
                if (cat == UnicodeCategory.NonSpacingMark) continue;
                if (char.IsPunctuation(c) || char.IsSymbol(c)) continue;
                sb.Append(char.ToLowerInvariant(c));
            }
            var words = sb.ToString().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Distinct().OrderBy(w => w, StringComparer.Ordinal);
            return string.Join(" ", words);
        }

        /// <summary>
        /// The number of one-character insertions, deletions and substitutions that turn s into
        /// t; bIgnoreCase compares without regard to case.
        /// </summary>
        public static int LevenshteinDistance(this string s, string t, bool bIgnoreCase)
        {
            if (bIgnoreCase)
            {
                s = s.ToLowerInvariant();
                t = t.ToLowerInvariant();
            }
            int[] prev = new int[t.Length + 1];
            int[] cur = new int[t.Length + 1];
            for (int j = 0; j <= t.Length; j++) prev[j] = j;
            for (int i = 1; i <= s.Length; i++)
            {
                cur[0] = i;
                for (int j = 1; j <= t.Length; j++)
                {
                    int cost = s[i - 1] == t[j - 1] ? 0 : 1;
                    cur[j] = Math.Min(Math.Min(cur[j - 1] + 1, prev[j] + 1), prev[j - 1] + cost);
                }
                int[] swap = prev; prev = cur; cur = swap;
            }
            return prev[t.Length];
        }

        /// <summary>
        /// A likeness from 0 to 1: the mean of the Dice coefficient over character pairs and one
        /// less the edit distance over the longer length.
        /// </summary>
        public static double FuzzyMatch(this string s, string t)
        {
            if (s == t) return 1.0;
            if (s.Length == 0 || t.Length == 0) return 0.0;
            var pa = Bigrams(s.ToLowerInvariant());
            var pb = Bigrams(t.ToLowerInvariant());
            double dice = 0;
            if (pa.Count + pb.Count > 0)
            {
                var rest = new List<string>(pb);
                int shared = 0;
                foreach (string p in pa)
                    if (rest.Remove(p)) shared++;
                dice = 2.0 * shared / (pa.Count + pb.Count);
            }
            double lev = 1.0 - (double)s.LevenshteinDistance(t, true) / Math.Max(s.Length, t.Length);
            return (dice + lev) / 2.0;
        }

        private static List<string> Bigrams(string s)
        {
            var list = new List<string>();
            for (int i = 0; i < s.Length - 1; i++) list.Add(s.Substring(i, 2));
            return list;
        }

        /// <summary>Every node under the collection, depth first.</summary>
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection c)
        {
            foreach (TreeNode n in c)
            {
                yield return n;
                foreach (TreeNode d in n.Nodes.Descendants()) yield return d;
            }
        }
    }
}
