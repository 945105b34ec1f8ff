#region Using Directives

using System;

using ch.AlraBex.Lantaria.Client.Series;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class representing the event arguments for a change of the X series data identifier.
    /// </summary>
    public class CorrelationXSeriesChangedEventArgs : System.EventArgs
    {
        #region public properties
        /// <summary>
        /// Gets the old X series data identifier.
        /// </summary>
        /// <value>
        /// The old X series data identifier.
        /// </value>
        public ISeriesDataIdentifier OldXSeriesDataIdentifier { get; private set; }

        /// <summary>
        /// Gets the new X series data identifier.
        /// </summary>
        /// <value>
        /// The new X series data identifier.
        /// </value>
        public ISeriesDataIdentifier NewXSeriesDataIdentifier { get; private set; }
        #endregion

        #region public operators
        /// <summary>
        /// Initializes a new instance of the <see cref="CorrelationXSeriesChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldXSeriesDataIdentifier">The old X series data identifier.</param>
        /// <param name="newXSeriesDataIdentifier">The new X series data identifier.</param>
        public CorrelationXSeriesChangedEventArgs(ISeriesDataIdentifier oldXSeriesDataIdentifier, ISeriesDataIdentifier newXSeriesDataIdentifier)
        {
            // Either identifier is stored as given, with no null check, so handlers must allow for
            // a missing old or new identifier.
            this.OldXSeriesDataIdentifier = oldXSeriesDataIdentifier;
            // The properties have private setters, so the pair cannot change once the event is
            // raised.
            this.NewXSeriesDataIdentifier = newXSeriesDataIdentifier;
        }
        #endregion
    }
}
