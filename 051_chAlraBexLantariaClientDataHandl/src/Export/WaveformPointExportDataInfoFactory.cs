/*
 * Builds export descriptions for single waveform-point entities, but only when the point's parent
 * waveform is order-tracked. The result is a WaveformExportDataInfo that carries the parent's
 * sampling settings, the point's display range and one amplitude dimension.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export;

public class WaveformPointExportDataInfoFactory : IExportDataInfoFactory
{
    public int Priority => 10;

    public bool IsApplicable(IDataEntity dataEntity)
    {
        IWaveformPointDataEntity? waveformPointDataEntity = dataEntity as IWaveformPointDataEntity;
        // Returns false for any entity that is not a waveform point, and for points whose parent
        // uses any sampling mode other than OrderTracked.
        if (waveformPointDataEntity != null && waveformPointDataEntity.ParentWaveformDataEntity.Sampling.Mode == SamplingMode.OrderTracked)
        {
            return true;
        }

        return false;
    }

    public ExportDataInfo CreateExportDataInfo(IDataEntity dataEntity, string fullName)
    {
        IWaveformPointDataEntity? waveformPointDataEntity = dataEntity as IWaveformPointDataEntity;
        if (waveformPointDataEntity is null)
        {
            throw new ArgumentException("Wrong type");
        }

        // Both display bounds go through ConvertToReference, and only the Value of each result is
        // stored.
        WaveformExportDataInfo exportDataInfo = new WaveformExportDataInfo(dataEntity.Name, fullName, waveformPointDataEntity.DataType, dataEntity.Identifier, waveformPointDataEntity.ParentWaveformDataEntity.Sampling, waveformPointDataEntity.MinFullDisplayValue.ConvertToReference().Value, waveformPointDataEntity.MaxFullDisplayValue.ConvertToReference().Value);
        // The physical quantity may be null here, and then the unit is null as well. Unlike the
        // vector factory, no phase dimension is added.
        exportDataInfo.AddDimension(DimensionIdentifier.Amplitude, new ExportDataDimensionInfo(DimensionIdentifier.Amplitude.SystemName, waveformPointDataEntity.PhysicalQuantity, waveformPointDataEntity.PhysicalQuantity?.DefaultUnit, dataEntity.MeasuredDataRectifier));
        return exportDataInfo;
    }
}
