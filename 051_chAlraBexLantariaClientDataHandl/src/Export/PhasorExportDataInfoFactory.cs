using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Builds the export info for phasor entities: amplitude, phase and frequency dimensions.
    /// </summary>
    public class PhasorExportDataInfoFactory : IExportDataInfoFactory
    {
        /// <summary>
        /// Priority 30 is the highest registered value, so it wins for entities that also match
        /// other factories.
        /// </summary>
        public int Priority => 30;

        public bool IsApplicable(IDataEntity dataEntity) => dataEntity is IPhasorDataEntity;

        public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
        {
            var phasorEntity = dataEntity as IPhasorDataEntity;
            if (phasorEntity is null)
            {
                throw new ArgumentException("dataEntity is not of type IPhasorDataEntity");
            }
            var dataInfo = new ExportDataInfo(dataEntity.Name, fullName, phasorEntity.DataType, phasorEntity.Identifier);

            // Add a dimension from the EntityAlarmValues (IAlarmsOwner)
            dataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, phasorEntity.PhysicalQuantity, phasorEntity.PhysicalQuantity.DefaultUnit, dataEntity.MeasuredDataRectifier));

            // Add a dimension for the phase
            dataInfo.AddDimension(DimensionIdentifier.Phase, new ExportDataDimensionInfo(DimensionIdentifier.Phase.SystemName, phasorEntity.PhasePhysicalQuantity, phasorEntity.PhasePhysicalQuantity.DefaultUnit, phasorEntity.PhaseMeasuredDataRectifier));

            // Add a dimension for the spectrum lines
            dataInfo.AddDimension(DimensionIdentifier.Frequency, new ExportDataDimensionInfo(DimensionIdentifier.Frequency.SystemName, phasorEntity.FrequencyPhysicalQuantity, phasorEntity.FrequencyPhysicalQuantity.DefaultUnit, null));
            return dataInfo;
        }
    }
}
