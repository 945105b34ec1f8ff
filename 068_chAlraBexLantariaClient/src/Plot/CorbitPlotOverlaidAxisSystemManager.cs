using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Overlaid mode has no axis systems to keep in step for this plot, so every member does
    /// nothing, including the lock methods.
    /// </summary>
    public class CorbitPlotOverlaidAxisSystemManager : IAxisSystemManager
    {
        #region IAxisSystemManager

        /// <summary>
        /// Acquire the <see cref="PlotModel.SeriesDataLock"/>.
        /// </summary>
        public void AcquireDataLock()
        {
        }

        /// <summary>
        /// Exit the <see cref="PlotModel.SeriesDataLock"/>.
        /// </summary>
        public void ExitDataLock()
        {
        }

        /// <summary>
        /// Event handler called before the series are added to the list of series.
        /// </summary>
        /// <param name="seriesList">The added series.</param>
        public void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {

        }

        /// <summary>
        /// Event handler called when the series are added to the list of series.
        /// </summary>
        /// <param name="seriesList">The added series.</param>
        public void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {

        }

        /// <summary>
        /// Event handler called when the series were removed from the list of series.
        /// </summary>
        /// <param name="seriesList">The removed series.</param>
        public void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
        }

        /// <summary>
        /// Called before all the series are removed from the list of series.
        /// </summary>
        public void HandleBeforeAllSeriesRemoved()
        {
        }

        /// <summary>
        /// Called when all the series were removed from the list and all the axis systems have been removed from the plot.
        /// </summary>
        public void HandleAllSeriesRemoved()
        {
        }

        /// <summary>
        /// Called before the data cursor changes.
        /// </summary>
        public void HandleBeforeDataCursorChanged()
        {
        }

        /// <summary>
        /// Called after the data cursor changes.
        /// </summary>
        public void HandleDataCursorChanged()
        {
        }

        /// <summary>
        /// Nothing is held, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion
    }
}
