/*
 * Combines a one-index series with timestamp navigation, fixed-limit alarms and elapsed time. It
 * adds a flag for whether a rotation speed dimension exists, and a severity level at a double
 * index.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria.Client.Series.Interfaces;

    //----------------------------------------------------------------------------
    using ch.AlraBex.Lantaria;

    public interface IStaticDataSeries : ISeries1Index, ITimeNavigableSeries, IFixedLimitsAlarmSeries, IElapsedTimeSeries
    {
        #region Public Properties

        bool IsRotationSpeedDimensionAvailable { get; }

        #endregion

        #region Public Methods

        SeverityLevel GetSeverity(double index);

        #endregion
    }
}
