using System.Text.RegularExpressions;

namespace lib
{
    class Utils
    {
        /* values of the pattern's groups 1 to n in its first match, "" for a group that took no part */
        public static List<string> regexPattern(string input, string pattern)
        {
            Regex regex = new Regex(pattern);
            Match match = regex.Match(input);
            List<string> values = new List<string>();
            int[] groups = regex.GetGroupNumbers();
            for (int i = 1; i < groups.Length; i++)
            {
                values.Add(match.Success ? match.Groups[groups[i]].Value : string.Empty);
            }

            return values;
        }
    }
}
