/*
 * Zoom sync arguments for a time axis that can widen their own view range to also cover the range
 * of another syncable time-axis argument.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    public class TimeAxisZoomSyncEventArgs : ZoomSyncEventArgs<DateTime>
    {
        public TimeAxisZoomSyncEventArgs(bool propagateSync, Range<DateTime> viewRange, Axis axis, bool isSycnable)
            :base(propagateSync, viewRange, axis, isSycnable)
        {
        }

        public override bool TryMergeSyncableViewRange(ZoomSyncEventArgs zoomSyncEventArgsToCompare)
        {
            TimeAxisZoomSyncEventArgs syncEventArgs =zoomSyncEventArgsToCompare as TimeAxisZoomSyncEventArgs;
            // Arguments that are not for a time axis, or not syncable, are not merged and leave
            // this range unchanged.
            if (syncEventArgs == null || !syncEventArgs.IsSyncable)
            {
                return false;
            }
            
            // The merge takes the outer bounds by ticks: 10:00–11:00 merged with 10:30–12:00 gives
            // 10:00–12:00. The Range object passed to the constructor is changed in place.
            ViewRange.Min = new DateTime(Math.Min(ViewRange.Min.Ticks, (syncEventArgs).ViewRange.Min.Ticks));
            ViewRange.Max = new DateTime(Math.Max(ViewRange.Max.Ticks, (syncEventArgs).ViewRange.Max.Ticks));

            return true;
        }
    }
}
