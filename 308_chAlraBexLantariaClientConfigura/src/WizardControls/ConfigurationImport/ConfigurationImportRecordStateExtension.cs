/*
 * Maps CSV separator choices for configuration import to their delimiter character and to a
 * localized display name.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    internal static class ConfigurationImportRecordStateExtension
    {
        /// <summary>
        /// Only Comma, Semicolon and Tab have a fixed character. Other, or any unknown value,
        /// throws, so callers must supply their own delimiter for Other.
        /// </summary>
        public static char ToSeparator(this ConfigurationImportCsvSeparator value)
        {
            switch (value)
            {
                case ConfigurationImportCsvSeparator.Comma:
                    return ',';
                case ConfigurationImportCsvSeparator.Semicolon:
                    return ';';
                case ConfigurationImportCsvSeparator.Tab:
                    return '\t';
                default:
                    throw new NotSupportedException("");
            }
        }

        /// <summary>
        /// Unlike ToSeparator, this covers Other as well. Only values outside the four listed ones
        /// throw.
        /// </summary>
        public static string ToLocalizedString(this ConfigurationImportCsvSeparator value)
        {
            switch (value)
            {
                case ConfigurationImportCsvSeparator.Comma:
                    return Properties.Resources.CSV_Delimiter_Comma;
                case ConfigurationImportCsvSeparator.Semicolon:
                    return Properties.Resources.CSV_Delimiter_Semicolon;
                case ConfigurationImportCsvSeparator.Tab:
                    return Properties.Resources.CSV_Delimiter_Tab;
                case ConfigurationImportCsvSeparator.Other:
                    return Properties.Resources.CSV_Delimiter_Other;
                default:
                    throw new NotSupportedException($"Failed to localize the string for {value}");
            }
        }
    }
}
