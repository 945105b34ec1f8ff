using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export
{
    /// <summary>
    /// Builds the export info for scalar entities: a single amplitude dimension.
    /// </summary>
    public class ScalarExportDataInfoFactory : IExportDataInfoFactory
    {
        /// <summary>
        /// Priority 10 is the lowest, so any more specific applicable factory is chosen first.
        /// </summary>
        public int Priority => 10;

        public bool IsApplicable(IDataEntity dataEntity) => dataEntity is IScalarDataEntity;

        public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
        {
            var scalarEntity = dataEntity as IScalarDataEntity;
            if (scalarEntity is null)
            {
                throw new ArgumentException("dataEntity is not of type IScalarDataEntity");
            }
            var dataInfo = new ExportDataInfo(dataEntity.Name, fullName, scalarEntity.DataType, scalarEntity.Identifier);

            // Add a dimension from the EntityAlarmValues (IAlarmsOwner)
            dataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, scalarEntity.PhysicalQuantity, scalarEntity.PhysicalQuantity.DefaultUnit, dataEntity.MeasuredDataRectifier));
            return dataInfo;
        }
    }
}
