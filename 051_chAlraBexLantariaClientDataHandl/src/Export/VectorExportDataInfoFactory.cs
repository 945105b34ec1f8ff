/*
 * Builds export descriptions for vector data entities. IsApplicable accepts any IVectorDataEntity.
 * CreateExportDataInfo then turns that entity into a plain ExportDataInfo with two dimensions,
 * amplitude and phase, each with its own physical quantity and that quantity's default unit.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export;

public class VectorExportDataInfoFactory : IExportDataInfoFactory
{
    public int Priority => 20;

    public bool IsApplicable(IDataEntity dataEntity)
    {
        return dataEntity is IVectorDataEntity;
    }

    public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
    {
        IVectorDataEntity? vectorDataEntity = dataEntity as IVectorDataEntity;
        // Callers should check IsApplicable first, because any entity that is not a vector is
        // rejected with an ArgumentException.
        if (vectorDataEntity is null)
        {
            throw new ArgumentException("Wrong type");
        }

        ExportDataInfo exportDataInfo = new ExportDataInfo(dataEntity.Name, fullName, vectorDataEntity.DataType, dataEntity.Identifier);
        exportDataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, vectorDataEntity.PhysicalQuantity, vectorDataEntity.PhysicalQuantity.DefaultUnit, dataEntity.MeasuredDataRectifier));
        // Phase uses the vector's own phase rectifier, while the amplitude line above uses the
        // entity's general MeasuredDataRectifier.
        exportDataInfo.AddDimension(DimensionIdentifier.Phase, new ExportDataDimensionInfo(DimensionIdentifier.Phase.SystemName, vectorDataEntity.PhasePhysicalQuantity, vectorDataEntity.PhasePhysicalQuantity.DefaultUnit, vectorDataEntity.PhaseMeasuredDataRectifier));
        return exportDataInfo;
    }
}
