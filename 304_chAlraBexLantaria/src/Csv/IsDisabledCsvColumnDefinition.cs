/*
 * Reads a bool column from the words "enabled" and "disabled", matched case-insensitively, where
 * "disabled" gives true. The base constructor is always called with defaultValueUsed true, so an
 * empty cell is reported as replaced by the default, and any other text adds an error result.
 * Writing back uses resource texts rather than these words.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Csv
{
    public class IsDisabledCsvColumnDefinition : CsvColumnDefinition<bool>
    {
        /// <summary>
        /// Compared against the lowercased cell text, so they must stay lowercase.
        /// </summary>
        private const string STATE_ENABLED = "enabled";
        private const string STATE_DISABLED = "disabled";

        /// <summary>
        /// Optional column, empty cells invalid, default false.
        /// </summary>
        public IsDisabledCsvColumnDefinition(string fileColumnName)
        : this(fileColumnName, false)
        { }

        public IsDisabledCsvColumnDefinition(  string fileColumnName, bool isColumnMandatory, bool isNullValid = false, bool defaultValue = false )
        : base(fileColumnName, isColumnMandatory, isNullValid, true, defaultValue )
        { }

        public override string ToString( bool isDisabled )
        {
            return DisabledToString( isDisabled );
        }

        protected override bool TryParseValue( string inputValue, out bool parsedValue, ICollection<CsvResultInfo> results, int rowNumber )
        {
            // isDisabled always has a value when the helper returns true; base TryParse has
            // already handled empty cells before this runs.
            if( TryParse( inputValue, out var isDisabled ) && isDisabled.HasValue )
            {
                parsedValue = isDisabled.Value;
                return true;
            }

            results.Add( new CsvResultInfo( string.Format( CsvResource.IsDisabledCsvColumnDefinition_ErrorInvalidValue, inputValue ), Result.Error, FileColumnName, rowNumber ) );

            parsedValue = false;
            return false;
        }

        private static string DisabledToString( bool isDisabled )
        {
            return isDisabled ? Properties.Resources.IsDisabledCsvColumnDefinition_ToStringDisabled : Properties.Resources.IsDisabledCsvColumnDefinition_ToStringEnabled;
        }

        private static bool TryParse( string inputValue, out bool? isDisabled )
        {
            // ToLower makes "Disabled" and "DISABLED" both match; anything else, including text
            // with surrounding spaces, falls through to false.
            switch( inputValue.ToLower() )
            {
                case STATE_ENABLED:
                    isDisabled = false;
                    return true;

                case STATE_DISABLED:
                    isDisabled = true;
                    return true;
            }

            isDisabled = null;
            return false;
        }
    }
}
