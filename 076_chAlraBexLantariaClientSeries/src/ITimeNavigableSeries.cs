/*
 * Series that exposes its timestamps as an enumerable of DateTime, with a TimestampsModified event
 * for changes to them.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    using System.Collections.Generic;

    public interface ITimeNavigableSeries
    {
        #region Events

        event EventHandler<ITimeNavigableSeries, TimestampsModifiedEventArgs> TimestampsModified;

        #endregion

        #region Public Properties

        IEnumerable<DateTime> Timestamps { get; }

        #endregion
    }
}
