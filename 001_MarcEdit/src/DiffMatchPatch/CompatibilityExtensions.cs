/*
 * Extension helpers mimicking other languages: Splice replaces a list range with new items and
 * returns the removed ones; JavaSubstring takes an exclusive end index.
 */
using System.Collections.Generic;

namespace DiffMatchPatch
{
    static class CompatibilityExtensions
    {
        // JScript splice function
        public static List<T> Splice<T>(this List<T> input, int start, int count, params T[] objects)
        {
            List<T> deletedRange = input.GetRange(start, count);
            input.RemoveRange(start, count);
            input.InsertRange(start, objects);

            return deletedRange;
        }

        // Java substring function
        public static string JavaSubstring(this string s, int begin, int end)
        {
            // Example: "hello".JavaSubstring(1, 3) gives "el".
            return s.Substring(begin, end - begin);
        }
    }
}
