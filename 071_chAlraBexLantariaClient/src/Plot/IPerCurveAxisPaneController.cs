using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Axis pane whose properties are edited for one selected series at a time.
    /// </summary>
    public interface IPerCurveAxisPaneController : IAxisPaneController
    {
        /// <summary>
        /// Raised when SelectedSeries changes, so child panes can reload that series' values.
        /// </summary>
        event EventHandler<EventArgs<IDataSeries>> SelectedSeriesChanged;

        /// <summary>
        /// Gets or sets an <see cref="DataSeries"/> whose properties will be edited by child properties pane(s).
        /// </summary>
        IDataSeries SelectedSeries { get; set; }
        
        /// <summary>
        /// Gets all <see cref="DataSeries"/> which are available for this axis pane.
        /// </summary>
        IEnumerable<IDataSeries> AvailableSeries { get; }
    }
}
