/*
 * Describes how one CSV column is read into a value of type T. TryParse handles empty cells
 * itself: a column where empty is valid yields default(T). Otherwise DefaultValue is substituted
 * and, when the column is present in the file, an information result is added to the caller's
 * collection. Non-empty text goes to the virtual TryParseValue, which subclasses replace; here it
 * converts through a TypeConverter and adds an error result on failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Csv
{
    public class CsvColumnDefinition<T> : CsvColumnDefinition
    {
        /// <summary>
        /// Looked up on the first non-empty cell and reused for every later cell this instance
        /// parses.
        /// </summary>
        private TypeConverter _converter;

        /// <summary>
        /// Default value to return when a column is not found or value is empty.
        /// This value is only used when the column does not exist or if empty value must not be valid.
        /// </summary>
        public T DefaultValue { get; set; }

        public override string DefaultValueToString
        {
            // With IsNullValid the text is that of default(T): for a reference or nullable T that
            // is null, so the resource text is shown, while for int it is "0".
            get { return (IsNullValid ? default : DefaultValue)?.ToString() ?? Properties.Resources.IsDisabledCsvColumnDefinition_ToStringEmpty; }
        }

        public CsvColumnDefinition( string fileColumnName, bool isColumnMandatory, bool isNullValid, bool defaultValueUsed, T defaultValue = default )
        : base( fileColumnName, isColumnMandatory, isNullValid, defaultValueUsed )
        {
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// parsedValue is the value to use and readValue is what the cell actually held: for an
        /// empty cell without IsNullValid, parsedValue is DefaultValue while readValue stays
        /// default. Empty input always returns true; false comes only from TryParseValue.
        /// </summary>
        public bool TryParse( string inputValue, bool isColumnExisting, out T parsedValue, out T readValue, ICollection<CsvResultInfo> results, int rowNumber )
        {
            if( string.IsNullOrEmpty( inputValue ) )
            {
                if( IsNullValid )
                {
                    parsedValue = default;
                    readValue = default;
                    return true;
                }
                // A missing column gets DefaultValue silently; only an existing but empty cell is
                // reported.
                if(isColumnExisting)
                {
                    var defaultValueUsedMessage = DefaultValueUsed
                                                      ? string.Format( CsvResource.DefaultValueUsed, DefaultValue == null ? Properties.Resources.IsDisabledCsvColumnDefinition_ToStringEmpty : DefaultValue.ToString() )
                                                      : CsvResource.DefaultValueNotUsed;

                    results.Add( new CsvResultInfo( defaultValueUsedMessage, Result.Information, FileColumnName, rowNumber ) );
                }
                // Assigned whether or not DefaultValueUsed is set; the flag only changes the
                // message.
                parsedValue = DefaultValue;
                readValue = default;
                return true;
            }

            var result = TryParseValue( inputValue, out parsedValue, results, rowNumber );
            readValue = parsedValue;

            return result;
        }

        public virtual string ToString( T value)
        {
            return value is null ? string.Empty : value.ToString();
        }

        protected virtual bool TryParseValue( string inputValue, out T parsedValue, ICollection<CsvResultInfo> results, int rowNumber )
        {
            _converter ??= TypeDescriptor.GetConverter(typeof(T));

            // Throws instead of adding a result, so a T without string conversion stops parsing at
            // its first non-empty cell.
            if (!_converter.CanConvertFrom(typeof(string)))
            {
                throw new NotSupportedException(Properties.Resources.CsvColumnDefinition_ConverterNotSupport + typeof(T).Name + Properties.Resources.TypeConverter);
            }

            try
            {
                var convertedValue = _converter.ConvertFromString( inputValue );

                if( convertedValue != null )
                {
                    parsedValue = (T) convertedValue;

                    // The enum converter also accepts numeric text such as "42"; Enum.IsDefined
                    // sends a number with no named member to the error result.
                    if( parsedValue.GetType().IsEnum )
                    {
                        if( Enum.IsDefined( parsedValue.GetType(), parsedValue ) )
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch( Exception )
            { }

            // Reached when conversion throws, returns null, or gives an undefined enum value.
            results.Add( new CsvResultInfo( string.Format( CsvResource.CsvColumnDefinition_ErrorInvalidValue, inputValue ), Result.Error, FileColumnName, rowNumber ) );

            parsedValue = default;
            return false;
        }

    }
}
