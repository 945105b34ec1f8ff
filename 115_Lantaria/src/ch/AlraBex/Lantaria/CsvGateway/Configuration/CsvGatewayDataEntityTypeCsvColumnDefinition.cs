/*
 * Column definition that reads and writes a gateway data entity type by its enum name; the column
 * is mandatory, an empty value is not taken as null, and Scalar is the default.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayDataEntityTypeCsvColumnDefinition : CsvColumnDefinition<CsvGatewayDataEntityType>
    {
        public CsvGatewayDataEntityTypeCsvColumnDefinition(string fileColumnName) :
            base(fileColumnName, isColumnMandatory: true, isNullValid: false, defaultValueUsed: true, defaultValue: CsvGatewayDataEntityType.Scalar)
        {
        }

        public override string ToString(CsvGatewayDataEntityType value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive and also accepts numeric strings.
        /// </summary>
        protected override bool TryParseValue(string inputValue, out CsvGatewayDataEntityType parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
        {
            return System.Enum.TryParse(inputValue, out parsedValue);
        }
    }
}
