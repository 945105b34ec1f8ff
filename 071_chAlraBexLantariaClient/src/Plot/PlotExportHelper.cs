/*
 * Opens an export dialog for one or more series controls and, when the user confirms, runs the
 * export behind a modal progress form. The multi-control Export checks that every control has a
 * plot exporter and that an active configuration exists. It then fills the view model with time
 * range options, the distinct series and, for a selected control, its image size. After OK it
 * saves the chosen configuration, redraws plots or refreshes models, and hands the view model to
 * ShowExportProgress. The single-control overload forwards to the multi-control one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotExportHelper
    {
        public static async void Export(ExportViewModel exportViewModel, IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, IEnumerable<ISeriesControlUI> seriesControls, ISeriesControlUI selectedSeriesControl, Func<bool,Task> forcePlotsDrawing)
        {
            if (seriesControls == null)
            {
                // The resource key is the method name joined to the parameter name, so the lookup
                // is for "ExportseriesControls".
                throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString(nameof (Export) + nameof (seriesControls)));
            }

            // Fails as a whole if any control has no exporter. The message lists the distinct
            // model type names of those controls, so three such controls of types A, A and B give
            // "A", separator, "B".
            if (seriesControls.Any(p => p.ViewModel.PlotExporter == null))
            {
                string text = string.Join(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString("Point07Space"), seriesControls.Where(p => p.ViewModel.PlotExporter == null).Select(c => c.ViewModel.Model.Type.Name).Distinct());
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString("Export_NotSupported_For_Types:") + text + global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString("This_plug-in_seems_to_be_missing."));
            }

            // Fetched before the view model is changed, so a missing configuration throws before
            // any dialog state is set.
            LantariaConfiguration activeConfiguration = GetActiveConfiguration(dataProvider);

            exportViewModel.SeriesControls = seriesControls;

            // The list of series to export is determined at the time the export dialog opens, and not when it closes.
            // If ever the displayed series were to change while the export dialog is open, the list of series would
            // not be updated accordingly.
            exportViewModel.ExportConfiguration.CsvExportConfiguration.ExportAllDataSupported = true;
            exportViewModel.ExportConfiguration.CsvExportConfiguration.TimeRangeOptions = new ExportTimeRangeOptions(timeRanges);
            exportViewModel.ExportConfiguration.ExcelExportConfiguration.ExportAllDataSupported = true;
            exportViewModel.ExportConfiguration.ExcelExportConfiguration.TimeRangeOptions = new ExportTimeRangeOptions(timeRanges);
            exportViewModel.ExportConfiguration.WavExportConfiguration.TimeRangeOptions = new ExportTimeRangeOptions(timeRanges);

            // Series shown by several controls appear once, because the union of every control's
            // sorted series is made distinct.
            exportViewModel.SetDataToExport(activeConfiguration, seriesControls.SelectMany(c => c.SortedSeries).Distinct());

            if (selectedSeriesControl != null)
            {
                // Without a selected control the image size keeps whatever the configuration
                // already holds.
                exportViewModel.ExportConfiguration.ImagePlotExportConfiguration.ImageSize = selectedSeriesControl.GetImage().Size;
            }

            using ExportDialog exportDialog = new ExportDialog(exportViewModel);
            if (exportDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The dialog's configuration replaces the view model's before saving, so the
                // worker built later uses the user's choices.
                exportViewModel.ExportConfiguration = exportDialog.ViewExportConfiguration;
                exportViewModel.SaveExportConfiguration();
                // A redraw is awaited only when a callback is given and the view export type is
                // Image; in all other cases each control's model is refreshed instead.
                if(forcePlotsDrawing!=null && (exportViewModel.ExportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Image || exportViewModel.ExportConfiguration.ViewConfiguration.ViewExportType == ViewExportType.Image))
                {
                    await forcePlotsDrawing(false);
                }
                else
                {
                    seriesControls.ForEach(sc => { sc.ViewModel.Model.RefreshModel(); });
                }
                ShowExportProgress(exportViewModel, dataProvider, timeRanges, seriesControls);
            }
        }

        public static void Export(ExportViewModel exportViewModel, IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, ISeriesControlUI plotSeriesControl)
        {
            if (plotSeriesControl == null)
            {
                throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString(nameof (Export) + nameof (plotSeriesControl)));
            }

            // The one control is both the whole list and the selected control, so its image size
            // is used. The null callback means models are refreshed rather than redrawn.
            Export(exportViewModel, dataProvider, timeRanges, new ISeriesControlUI[1] { plotSeriesControl }, plotSeriesControl, null);
        }

        private static LantariaConfiguration GetActiveConfiguration(IDataHandlingDataProvider dataProvider)
        {
            // The result infos returned through the out parameter are discarded; only the
            // configuration is used.
            var activeConfiguration = dataProvider.ConfigurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _);
            if (activeConfiguration == null)
            {
                throw new InvalidOperationException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ResourceManager.GetString("ActiveConfigurationNotDefined"));
            }

            return activeConfiguration;
        }

        private static void ShowExportProgress(ExportViewModel exportViewModel, IDataHandlingDataProvider dataProvider, IEnumerable<TimeRange> timeRanges, IEnumerable<ISeriesControlUI> seriesControls)
        {
            // The worker is created only after the dialog closes, from the saved configuration and
            // the same time ranges and controls.
            var backgroundWorkerVerboseProgressForm = new BackgroundWorkerVerboseProgressForm(exportViewModel.CreateExportWorker(dataProvider, timeRanges, seriesControls), true);
            backgroundWorkerVerboseProgressForm.ShowDialog();
        }
    }
}
