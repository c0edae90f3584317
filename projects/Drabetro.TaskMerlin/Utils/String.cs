/*
 * Small text helpers for building messages: a plural suffix, comma joining and stripping of
 * unwanted characters.
 */
using System.Text.RegularExpressions;

namespace Drabetro.TaskMerlin.Utils
{
    public class String
    {
        public static string Plural(int count)
        {
            // Any count but 1 gets "s", including 0 and negatives: Plural(0) gives "s" and
            // Plural(1) gives "".
            if (count != 1)
            {
                return "s";
            }

            return string.Empty;
        }

        public static string CommaAppend(string str1, string str2)
        {
            // An empty side is dropped so that no stray comma appears: ("a", "") gives "a", and
            // ("a", "b") gives "a, b".
            if (str1 == string.Empty)
            {
                return str2;
            }
            else if (str2 == string.Empty)
            {
                return str1;
            }

            return str1 + ", " + str2;
        }

        public static string RemoveSpecialCharacters(string str)
        {
            // Keeps only ASCII letters, digits, underscore, dot and space; for example,
            // "Q3-report!.txt" becomes "Q3report.txt".
            return Regex.Replace(str, "[^a-zA-Z0-9_. ]+", "");
        }
    }
}
