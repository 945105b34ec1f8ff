/*
 * Builds unique names from a base name and the names already in use. GetCopyName strips one level
 * of copy decoration and tries the bare name first. It then tries the single-copy format, then
 * numbered copies from 2 upward, trimming long results. GetNewName fills a numbered pattern with
 * the lowest free number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Utility class to compute new names
    /// </summary>
    public static class NamingHelper
    {
        /// <summary>
        /// Matches a name produced by the CopyPrefix format; its {0} placeholder becomes a capture
        /// group for the original name.
        /// </summary>
        private static readonly Regex m_copyRegex;

        /// <summary>
        /// Matches a name produced by the MultipleCopyPrefix format: the number placeholder {0}
        /// becomes a digit group and the name placeholder {1} a catch-all group.
        /// </summary>
        private static readonly Regex m_multipleCopyRegex;

        /// <summary>
        /// To avoid too long name.
        /// </summary>
        private const int LONGER_STRING_TRIM_INDEX = 57;

        static NamingHelper()
        {
            m_copyRegex = new Regex(string.Format("^{0}$", Properties.Resources.CopyPrefix.Replace("{0}", "(.*)")));
            m_multipleCopyRegex = new Regex(string.Format("^{0}$", Properties.Resources.MultipleCopyPrefix.Replace("{0}", "(\\d+)").Replace("{1}", "(.*)")));
        }

        /// <summary>
        /// Gets the copy name based on the specific name to copy and the list of existing names
        /// </summary>
        /// <param name="nameToCopy">The name to copy</param>
        /// <param name="existingNames">List of already existing names</param>
        /// <returns>The computed name</returns>
        public static string GetCopyName(string nameToCopy, IEnumerable<string> existingNames)
        {
            var originalName = GetOriginalName(nameToCopy);
            return GetCopyNameFromOriginalName(originalName, existingNames);
        }

        /// <summary>
        /// Gets the new name.
        /// </summary>
        /// <param name="baseName">Name of the base.</param>
        /// <param name="existingNames">List of existing names.</param>
        /// <param name="newNamePattern">The new name pattern.</param>
        /// <returns>The new name.</returns>
        public static string GetNewName(string baseName, IEnumerable<string> existingNames, string newNamePattern = null, bool useNumberOnFirstElement = false)
        {
            // Unless a number is forced on the first element, an unused base name is returned
            // unchanged; null entries are skipped in this check.
            if (!useNumberOnFirstElement && !existingNames.Any(n => n != null && n.Equals(baseName)))
            {
                return baseName;
            }

            if (newNamePattern == null)
            {
                newNamePattern = Properties.Resources.NewNamePattern;
            }

            // Pattern "{0} ({1})" with base "Item" becomes the format string "Item ({0})". The
            // regex below escapes only parentheses and turns the number slot into a digit group,
            // so it matches "Item (7)" and captures 7.
            var nameWithFormat = newNamePattern.Replace("{0}", baseName).Replace("{1}", "{0}");
            var containsUsageNameRegex = new Regex(string.Format("^{0}$", nameWithFormat.Replace("(", @"\(").Replace(")", @"\)").Replace("{0}", "(\\d+)")));
            var matchedNumbers = existingNames.Select(n => containsUsageNameRegex.Match(n))
                .Where(m => m.Success)
                .Select(m => int.Parse(m.Groups[1].Value))
                .Distinct()
                .ToList();

            // Numbering starts at 2 because the bare base name counts as the first. With "Item",
            // "Item (2)" and "Item (4)" existing, the loop stops at 3, the first gap.
            int usage = useNumberOnFirstElement ? 1 : 2;
            while (matchedNumbers.Contains(usage))
            {
                usage++;
            }

            return string.Format(nameWithFormat, usage);
        }

        private static string GetOriginalName(string name)
        {
            // Only one level of decoration is removed, and the single-copy form is tried before
            // the numbered form.
            var copyMatch = m_copyRegex.Match(name);
            if (copyMatch.Success)
            {
                return copyMatch.Groups[1].Value;
            }

            var multipleCopyMatch = m_multipleCopyRegex.Match(name);
            return multipleCopyMatch.Success ? multipleCopyMatch.Groups[1].Value : name;
        }

        private static string GetCopyNameFromOriginalName(string originalName, IEnumerable<string> existingNames)
        {
            if (!existingNames.Any(n => n.Equals(originalName)))
            {
                return originalName;
            }

            var firstCopyName = string.Format(Properties.Resources.CopyPrefix, originalName);
            if (!existingNames.Any(n => n.Equals(firstCopyName)))
            {
                return TrimName(firstCopyName);
            }

            // Numbered copies start at 2, the single copy being the first; the loop ends at the
            // first formatted name not in the list.
            int i = 2;
            while (true)
            {
                var multipleCopyName = string.Format(Properties.Resources.MultipleCopyPrefix, i, originalName);
                if (!existingNames.Any(n => n.Equals(multipleCopyName)))
                {
                    return TrimName(multipleCopyName);
                }

                i++;
            }
        }

        private static string TrimName(string firstCopyName)
        {
            var trimmedCopyName = firstCopyName;
            var charCount = trimmedCopyName.Length;
            // Names over 60 characters keep their first 57 and get "...", giving exactly 60: a
            // 75-character name loses 18 characters from index 57.
            if (charCount > 60)
            {
                // Cut extra character.
                trimmedCopyName = trimmedCopyName.Remove(LONGER_STRING_TRIM_INDEX, charCount - LONGER_STRING_TRIM_INDEX) + "...";
            }

            return trimmedCopyName;
        }
    }
}
