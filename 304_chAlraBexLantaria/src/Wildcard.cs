/*
 * A Regex built from a shell-style wildcard: * becomes .*, ? becomes ., everything else is
 * escaped, and no anchors are added. A pattern without wildcards is wrapped in * so it matches as
 * a substring, and a null or empty pattern matches everything.
 */
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria
{
    public class Wildcard : Regex
    {
        public Wildcard(string pattern, RegexOptions options)
            : base(WildcardToRegex(pattern), options)
        {
        }

        public static string WildcardToRegex(string pattern)
        {
            // Escape turns * into \* and ? into \?, which is why the replacements look for the
            // escaped forms. For example, "ab" becomes "*ab*", then "\*ab\*", then ".*ab.*".
            return Escape(WrapWithStarIfNoWildCard(pattern)).Replace(@"\*", ".*").Replace(@"\?", ".");
        }

        public static bool IsMatchFound(string filterText, string text, RegexOptions options)
        {
            return new Wildcard(filterText, options).IsMatch(text);
        }

        private static string WrapWithStarIfNoWildCard(string filterText)
        {
            if (string.IsNullOrEmpty(filterText))
            {
                return "*";
            }
            if (filterText.IndexOf('*') == -1 && filterText.IndexOf('?') == -1)
            {
                return $"*{filterText}*";
            }
            return filterText;
        }
    }
}
