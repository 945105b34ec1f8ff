/*
 * Builds a scalar gateway data entity by copying each field's Value from the reader's current CSV
 * values, with the qualifier turned into a rectifier by GetRectifierFromFamily.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class ScalarDataEntityFactory : DataEntityFactory
    {
        public override CsvGatewayDataEntity CreateDateEntity(CsvGatewayConfigurationCsvReader reader)
        {
            // Every field used below is read through .Value without a null check, so each must be
            // present. The phase column name and phase qualifier are not read here.
            var values = reader.CsvValues;

            var dataEntity = new CsvGatewayScalarDataEntity
            {
                Name = values.DataEntityName.Value,
                IsDisabled = values.DataEntityIsDisable.Value,
                EntityPhysicalQuantity = values.DataEntityPhysicalQuantity.Value,
                Unit = values.DataEntityUnit.Value,
                Rectifier = GetRectifierFromFamily(values.DataEntityQualifier.Value),
                MinFullDisplayValue = values.DataEntityMinFullDisplay.Value,
                MaxFullDisplayValue = values.DataEntityMaxFullDisplay.Value,
                AmplitudeCsvColumnNameWithPlaceholders = values.DataEntityAmplitudeColumnName.Value,
                QualityCsvColumnNameWithPlaceholders = values.DataEntityQualityColumnName.Value,
                SpeedCsvColumnNameWithPlaceholders = values.DataEntitySpeedColumnName.Value,
                SpeedUnit = values.DataEntitySpeedUnit.Value
            };

            return dataEntity;
        }
    }
}
