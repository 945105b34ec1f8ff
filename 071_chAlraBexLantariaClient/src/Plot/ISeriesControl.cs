/*
 * Declares a series control that exposes its document model, plot exporter and global time range,
 * plus two machine-unit strings.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface ISeriesControl
    {
        SeriesDocumentModel Model { get; }

        IPlotExporter PlotExporter { get; }

        TimeRange GlobalTimeRange { get; }

        string GetGlobalMachineUnit();

        string GetCommonMachineUnitStates();
    }
}
