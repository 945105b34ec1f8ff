using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// View model for a series document. It raises change events for the time range, quality,
    /// quality errors and decimation information.
    /// </summary>
    public interface ISeriesDocumentViewModel : IDocumentViewModel
    {
        /// <summary>
        /// Asks listeners to recompute quality errors, for example by calling UpdateQualityErrors.
        /// </summary>
        event EventHandler QualityErrorsUpdateNeeded;

        event EventHandler GlobalTimeRangeChanged;

        event EventHandler GlobalQualityChanged;

        event EventHandler QualityErrorsChanged;

        event EventHandler DecimationInformationChanged;

        /// <summary>
        /// Returns an error message that occurred when acquiring this PlotDocument's license.
        /// Returns an empty string if there were no errors.
        /// </summary>
        string LicensingErrorMessage { get; set; }

        /// <summary>
        /// Indicates whether this Document is licensed.
        /// </summary>
        bool IsLicensed { get; set; }

        /// <summary>
        /// Model holding the document's series.
        /// </summary>
        SeriesDocumentModel SeriesDocumentModel { get; }

        /// <summary>
        /// Returns or sets the time range.
        /// </summary>
        TimeRange GlobalTimeRange { get; set; }

        /// <summary>
        /// Returns or sets the lantaria quality.
        /// </summary>
        LantariaQuality GlobalQuality { get; set; }

        /// <summary>
        /// Returns quality errors
        /// </summary>
        IEnumerable<string> QualityErrors { get; set; }

        /// <summary>
        /// Returns the decimation information as a formatted text. Or null in case no decimation or in case
        /// of decimation but without data loss.
        /// </summary>
        string DecimationItemsText { get; }

        /// <summary>
        /// Return True if decimation information should be displayed.
        /// </summary>
        bool DisplayDecimation { get; }

        /// <summary>
        /// Call this function in case of only a plot filter have been changed.
        /// </summary>
        void UpdateQualityErrors();

        /// <summary>
        /// Subscribes to and unsubscribes from the plot view model's events. Calls should be
        /// paired, so that each registration is undone exactly once and no handlers are duplicated
        /// or left behind.
        /// </summary>
        void RegisterPlotViewModelEvents();
        void UnregisterPlotViewModelEvents();
    }
}
