/*
 * One-index series that lists integer keyphasor indexes for a given chart baseline mode.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System.Collections.Generic;

    public interface ISeriesWithKeyPhasor : ISeries1Index
    {
        #region Public Methods

        IEnumerable<int> GetKeyphasorIndexes(ChartSeriesBaselineMode baselineMode);

        #endregion
    }
}
