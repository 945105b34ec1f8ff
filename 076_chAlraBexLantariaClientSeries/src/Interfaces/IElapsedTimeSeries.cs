/*
 * Gives the time from which elapsed time is counted, as an out DateTime with a bool result.
 */
namespace ch.AlraBex.Lantaria.Client.Series.Interfaces
{
    using System;

    //----------------------------------------------------------------------------
    using Lantaria;

    public interface IElapsedTimeSeries
    {
        #region Public Methods

        bool TryGetBeginningOfElapsedTime(out DateTime elapsedTimeBegin);

        #endregion
    }
}
