/*
 * Builds a vector gateway data entity from the reader's current CSV values. Unlike the scalar
 * factory, it also reads the phase column name and turns the phase qualifier into a preferred
 * phase rectifier.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class VectorDataEntityFactory : DataEntityFactory
    {
        public override CsvGatewayDataEntity CreateDateEntity(CsvGatewayConfigurationCsvReader reader)
        {
            // Every field below is read through .Value without a null check, so each must be
            // present on the reader's values.
            var values = reader.CsvValues;

            var dataEntity = new CsvGatewayVectorDataEntity
            {
                Name = values.DataEntityName.Value,
                IsDisabled = values.DataEntityIsDisable.Value,
                EntityPhysicalQuantity = values.DataEntityPhysicalQuantity.Value,
                Unit = values.DataEntityUnit.Value,
                Rectifier = GetRectifierFromFamily(values.DataEntityQualifier.Value),
                PhasePreferredRectifier = GetRectifierFromFamily(values.DataEntityPhaseQualifier.Value),
                MinFullDisplayValue = values.DataEntityMinFullDisplay.Value,
                MaxFullDisplayValue = values.DataEntityMaxFullDisplay.Value,
                AmplitudeCsvColumnNameWithPlaceholders = values.DataEntityAmplitudeColumnName.Value,
                PhaseCsvColumnNameWithPlaceholders = values.DataEntityPhaseColumnName.Value,
                QualityCsvColumnNameWithPlaceholders = values.DataEntityQualityColumnName.Value,
                SpeedCsvColumnNameWithPlaceholders = values.DataEntitySpeedColumnName.Value,
                SpeedUnit = values.DataEntitySpeedUnit.Value
            };

            return dataEntity;
        }
    }
}
