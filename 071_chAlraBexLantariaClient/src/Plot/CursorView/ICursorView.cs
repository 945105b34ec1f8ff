/*
 * Describes a disposable cursor view that shows a data cursor on a series. It exposes the state of
 * its primary and secondary mouse-tracking sessions, and a lock that guards access to it.
 */
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public interface ICursorView : IDisposable
    {
        /// <summary>
        /// Settable, so a caller can supply the lock, and several views may share one.
        /// </summary>
        ReaderWriterLockSlim Lock { get; set; }

        [Obsolete("This can be removed from the interface and implementation when the new Lightning cursor for polar is available.")]
        bool IsMouseNearPrimaryCursor { get; }

        bool IsInPrimaryMouseTrackingSession { get; }

        bool IsInSecondaryMouseTrackingSession { get; }

        /// <summary>
        /// Settable, unlike the two session flags, which can only be read.
        /// </summary>
        bool IsSecondaryMouseTrackingSupported { get; set; }

        IDataSeries Series { get; }

        DataCursor.DataCursor DataCursor { get; }
    }
}
