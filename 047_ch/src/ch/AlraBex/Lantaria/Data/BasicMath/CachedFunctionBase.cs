/*
 * Base for functions that keep a per-call value cache. Before parsing, it rewrites each occurrence
 * of the function name in the expression text into a tag. The tag is built from the function name
 * and either the argument text, when that is a known variable name, or a fresh number from the
 * caller's counter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    internal abstract class CachedFunctionBase : FunctionBase
    {
        /// <summary>
        /// Help shows one argument fewer than execution takes; with DifferentialFunctionBase's 3,
        /// the help lists 2.
        /// </summary>
        public override int FunctionArgNumberForHelp => FunctionArgNumber - 1;

        protected override string PreprocessExpression(string expression, ref int uniqueFunctionIndex, IEnumerable<string> variables)
        {
            // Each match starts at the function name followed by a fixed pattern taken from the
            // string table.
            var regex = new Regex(string.Concat(FunctionName, StringTable.Get(30726)), RegexOptions.Compiled);
            var matches = regex.Matches(expression);

            int copyNewToIndex = 0;
            string newExpression = string.Empty;
            for (int i = 0; i < matches.Count; i++)
            {
                var partitionRegex = new Regex(StringTable.Get(32370), RegexOptions.Compiled);
                // From the start of each match, a second pattern picks out the argument text; its
                // first character is dropped and the rest is trimmed.
                var arguments = partitionRegex.Match(expression, matches[i].Index).Value.Substring(1).Trim();

                // A known variable name yields a tag that reuses the name, so calls over the same
                // variable share one tag. Anything else takes the next uniqueFunctionIndex:
                // starting at 5, two such calls get 5 and 6, and the caller's counter ends at 7.
                string elementToTag = variables.Contains(arguments)
                    ? $"{FunctionName}{StringTable.Get(32691)}{arguments}{StringTable.Get(32688)}"
                    : string.Concat(FunctionName, StringTable.Get(32691), uniqueFunctionIndex++, StringTable.Get(32688));

                // Copies the text between the end of the previous match and the start of this one,
                // then writes the tag in place of the matched text. copyNewToIndex then moves past
                // the match.
                newExpression += expression.Substring(copyNewToIndex, matches[i].Index - copyNewToIndex) + elementToTag;
                copyNewToIndex = matches[i].Index + matches[i].Length;
            }
            // Appends the text after the last match; with no matches, the whole expression is
            // returned unchanged.
            newExpression += expression.Substring(copyNewToIndex);
            return newExpression;
        }
    }
}
