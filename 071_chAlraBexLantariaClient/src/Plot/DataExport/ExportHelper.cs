/*
 * Builds backslash-separated column header strings for data export, where every field, the last
 * included, is followed by the separator. Series names and physical quantity and unit system names
 * go through EscapeHeaderString, which doubles any backslash inside a value so it can't be read as
 * a field boundary.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    public static class ExportHelper
    {
        public const string COLUMNHEADER_SEPARATOR = "\\";
        public const string COLUMNHEADER_NO_VALUE = "NA";

        public static string GetTimeColumnHeader(Common.Configuration.DataType dataType, string seriesName, string dimensionName)
        {
            return $"{dataType.ToLocalizedString()}{COLUMNHEADER_SEPARATOR}{EscapeHeaderString(seriesName)}{COLUMNHEADER_SEPARATOR}{dimensionName}{COLUMNHEADER_SEPARATOR}";
        }

        public static string GetFloatColumnHeader(Common.Configuration.DataType dataType, string timestampText, string seriesName, string dimensionName, PhysicalQuantity physicalQuantity, Unit unit, Rectifier rectifier)
        {
            // A null timestampText drops that field completely rather than writing NA, so such
            // headers have one field fewer. A null quantity, unit or rectifier writes NA, which
            // keeps the later field positions unchanged.
            return $"{dataType.ToLocalizedString()}{COLUMNHEADER_SEPARATOR}" +
                   $"{(timestampText != null ? timestampText + COLUMNHEADER_SEPARATOR : string.Empty)}" +
                   $"{EscapeHeaderString(seriesName)}{COLUMNHEADER_SEPARATOR}" +
                   $"{dimensionName}{COLUMNHEADER_SEPARATOR}" +
                   $"{(physicalQuantity == null ? COLUMNHEADER_NO_VALUE : EscapeHeaderString(physicalQuantity.SystemName))}{COLUMNHEADER_SEPARATOR}" +
                   $"{(unit == null ? COLUMNHEADER_NO_VALUE : EscapeHeaderString(unit.SystemName))}{COLUMNHEADER_SEPARATOR}" +
                   $"{(rectifier == null ? COLUMNHEADER_NO_VALUE : rectifier.SystemName)}{COLUMNHEADER_SEPARATOR}";
        }

        /// <summary>
        /// We need to escape the '\' character because it has a special meaning when received
        /// In the DataHandling.Export components
        /// </summary>
        public static string EscapeHeaderString(string rawString)
        {
            if (rawString == null)
            {
                throw new System.ArgumentNullException(nameof(rawString));
            }

            // Example: "a\b" becomes "a\\b". A null input throws rather than returning a value.
            return rawString.Replace(ch.AlraBex.Lantaria.Client.Plot.DataExport.ExportHelper.COLUMNHEADER_SEPARATOR, @"\\");
        }
    }
}
