/*
 * Describes spectrum data for export by extending the base export info with a line count.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Export;

public class SpectrumExportDataInfo : ExportDataInfo
{
    /// <summary>
    /// Stored exactly as passed to the constructor, with no range check.
    /// </summary>
    public int LineCount { get; }

    public SpectrumExportDataInfo(string name, string nameWithPath, DataType dataType, ILantariaDataEntityIdentifier dataEntityIdentifier, int lineCount)
        : base(name, nameWithPath, dataType, dataEntityIdentifier)
    {
        LineCount = lineCount;
    }
}
