using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Builds the export info for spectrum entities, keeping the line count.
    /// </summary>
    public class SpectrumExportDataInfoFactory : IExportDataInfoFactory
    {
        /// <summary>
        /// Spectrum and scalar both have priority 10, so for an entity matching both, registration
        /// order decides, and scalar is registered first.
        /// </summary>
        public int Priority => 10;

        public bool IsApplicable(IDataEntity dataEntity) => dataEntity is ISpectrumDataEntity;

        public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
        {
            var spectrumEntity = dataEntity as ISpectrumDataEntity;
            if (spectrumEntity is null)
            {
                throw new ArgumentException("dataEntity is not of type ISpectrumDataEntity");
            }
            var dataInfo = new SpectrumExportDataInfo(dataEntity.Name, fullName, spectrumEntity.DataType, spectrumEntity.Identifier, spectrumEntity.LineCount);

            // Add a dimension from the EntityAlarmValues (IAlarmsOwner)
            dataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, spectrumEntity.PhysicalQuantity, spectrumEntity.PhysicalQuantity.DefaultUnit, dataEntity.MeasuredDataRectifier));

            // Add a dimension for the phase lines
            if (spectrumEntity.HasPhase)
            {
                dataInfo.AddDimension(DimensionIdentifier.Phase, new ExportDataDimensionInfo(DimensionIdentifier.Phase.SystemName, SystemUnitsProvider.PhysicalQuantities.Phase, SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit, spectrumEntity.PhaseMeasuredDataRectifier));
            }
            return dataInfo;
        }
    }
}
