/*
 * Returns an empty string for null or empty text; otherwise replaces each match of a string-table
 * regex pattern with a string-table replacement.
 */
using System;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
    public static class UtilityExtensions
    {
        public static string InsertSpacesBetweenWords(this String text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return Regex.Replace(text, StringTable.Get(9714), StringTable.Get(9667));
        }
    }
}
