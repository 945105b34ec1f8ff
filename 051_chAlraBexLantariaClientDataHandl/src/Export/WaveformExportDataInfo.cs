/*
 * Describes waveform data for export by extending the base export info with the sampling settings
 * and a full display range, given as a minimum and a maximum value.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export;

public class WaveformExportDataInfo : ExportDataInfo
{
    public ISamplingSettings SamplingSettings { get; }

    /// <summary>
    /// Unlike the sampling settings, both display range bounds can be changed after construction.
    /// </summary>
    public float MinFullDisplayValue { get; set; }

    public float MaxFullDisplayValue { get; set; }

    public WaveformExportDataInfo(string name, string nameWithPath, DataType dataType, ILantariaDataEntityIdentifier dataEntityIdentifier, ISamplingSettings samplingSettings, float minFullDisplayValue, float maxFullDisplayValue)
        : base(name, nameWithPath, dataType, dataEntityIdentifier)
    {
        SamplingSettings = samplingSettings;
        MinFullDisplayValue = minFullDisplayValue;
        MaxFullDisplayValue = maxFullDisplayValue;
    }
}
