/*
 * Builds export info for frequency-line entities with two dimensions. Amplitude uses the entity's
 * physical quantity, its default unit and the measured-data rectifier. Frequency uses the
 * frequency quantity with a null rectifier, so ConvertReferenceValue skips the rectifier step for
 * it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    public class FrequencyLineExportDataInfoFactory : IExportDataInfoFactory
    {
        /// <summary>
        /// Ranks above the scalar and spectrum factories (10) and below the phasor factory (30)
        /// when the manager chooses among applicable factories.
        /// </summary>
        public int Priority => 20;

        public bool IsApplicable(IDataEntity dataEntity) => dataEntity is IFrequencyLineDataEntity;

        public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
        {
            var frequencyLineEntity = dataEntity as IFrequencyLineDataEntity;
            if (frequencyLineEntity is null)
            {
                // Thrown only when this method is called directly with another entity kind,
                // because the manager hands out this factory only after IsApplicable has matched.
                throw new ArgumentException("dataEntity is not of type IFrequencyLineDataEntity");
            }
            var dataInfo = new ExportDataInfo(dataEntity.Name, fullName, frequencyLineEntity.DataType, frequencyLineEntity.Identifier);

            // Add a dimension from the EntityAlarmValues (IAlarmsOwner)
            dataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, frequencyLineEntity.PhysicalQuantity, frequencyLineEntity.PhysicalQuantity.DefaultUnit, dataEntity.MeasuredDataRectifier));

            // Add a dimension for the spectrum lines
            dataInfo.AddDimension(DimensionIdentifier.Frequency, new ExportDataDimensionInfo(DimensionIdentifier.Frequency.SystemName, frequencyLineEntity.FrequencyPhysicalQuantity, frequencyLineEntity.FrequencyPhysicalQuantity.DefaultUnit, null));
            return dataInfo;
        }
    }
}
