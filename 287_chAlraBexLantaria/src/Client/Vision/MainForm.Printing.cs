/*
 * Prints the active document layout for the main window. Print runs the work through ExecuteTask
 * and prints only when the layout is an IPrintableContainer. PrintPreview first waits for forced
 * plot drawing and then hands the layout straight to PrintManager. A nested static class holds
 * shared delegates for handling duplicate data interfaces.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Vision.Controls;
using ch.AlraBex.Lantaria.Client.Vision.Controls.Docking;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Communication.Certificates;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Print;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    /// <summary>
    /// The main window of the application
    /// </summary>
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        /// <summary>
        /// The print flag is inverted before it reaches PrintManager. Print(true) therefore passes
        /// false in the same argument position that PrintPreview fills with its showPreview flag.
        /// </summary>
        private async Task Print(bool print)
        {
            await this.ExecuteTask(() =>
            {
                try
                {
                    // If the active layout is not an IPrintableContainer, nothing is printed and
                    // nothing is logged.
                    if (ActiveDocumentLayout is IPrintableContainer printableContainer)
                    {
                        PrintManager.Instance.Print(printableContainer, CheckSelection.ActivePlot, !print);
                    }
                }
                catch (Exception exception)
                {
                    // Failures are logged here and do not propagate, so ExecuteTask's own error
                    // message is not reached for exceptions thrown by Print.
                    _logger.Error(ErrorStrings.ErrorMessage_PrintFailed, exception);
                }
            }, _logger, ErrorStrings.ErrorMessage_PrintFailed);

        }

        #region IDocumentLayoutOwner Members

        private async void PrintPreview(bool showPreview)
        {
            // Printing starts only after ForcePlotsDrawing(true) has completed. Unlike Print, this
            // path does not type-check the layout and has no try/catch.
            await ForcePlotsDrawing(true);
            PrintManager.Instance.Print(ActiveDocumentLayout, CheckSelection.ActivePlot, showPreview);
        }
        #endregion

        #region singleton class "Datainterface doublette checker"
        /// <summary>
        /// The delegates are static fields, so every MainForm instance shares one set. Each stays
        /// null until assigned, and invoking one before then throws a NullReferenceException.
        /// </summary>
        private static class DataInterfaceDoublettes
        {
            public static Func<IDataInterfaceIdentifier, IDataInterface> PrimaryDataInterfaceRetriever;

            public static Action<IDataInterface> DataInterfaceDisposer;
            public static Action NotConnectedDataInterfacesClearer;
        }
        #endregion
    }
}
