#region Using Directives

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Series;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class representing the event arguments for the <see cref="E:SelectedSeriesChanged"/> event.
    /// </summary>
    public class SelectedSeriesChangedEventArgs : System.EventArgs
    {
        #region constants and fields

        /// <summary>
        /// Contains the selected series.
        /// </summary>
        private readonly IEnumerable<IDataSeries> m_selectedSeries;

        #endregion constants and fields

        #region public properties

        /// <summary>
        /// Gets the selected series.
        /// </summary>
        public IEnumerable<IDataSeries> SelectedSeries
        {
            get
            {
                return m_selectedSeries;
            }
        }

        #endregion public properties

        #region public methods/operators

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedSeriesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedSeries">The selected series.</param>
        public SelectedSeriesChangedEventArgs(IEnumerable<IDataSeries> selectedSeries)
        {
            // The sequence is stored as passed, without a null check or a copy, so a lazy or
            // changing sequence is evaluated each time a handler reads it.
            m_selectedSeries = selectedSeries;
        }

        #endregion public methods/operators
    }
}
