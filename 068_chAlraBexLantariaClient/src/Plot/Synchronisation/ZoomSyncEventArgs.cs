/*
 * Base types for zoom sync arguments. The non-generic class carries the propagate flag, the axis
 * and the syncable flag, and declares the merge operation. The generic class adds a typed view
 * range, which subclasses widen in place when TryMergeSyncableViewRange succeeds.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    public abstract class ZoomSyncEventArgs : EventArgs
    {
        public bool PropagateSync { get; private set; }
        public Axis Axis { get; private set; }
        public bool IsSyncable { get; private set; }

        protected ZoomSyncEventArgs(bool propagateSync, Axis axis, bool isSycnable)
        {
            PropagateSync = propagateSync;
            Axis = axis;
            IsSyncable = isSycnable;
        }

        public abstract bool TryMergeSyncableViewRange(ZoomSyncEventArgs zoomSyncEventArgsToCompare);
    }

    public abstract class ZoomSyncEventArgs<T> : ZoomSyncEventArgs where T : struct
    {
        public Range<T> ViewRange { get; private set; }

        protected ZoomSyncEventArgs(bool propagateSync, Range<T> viewRange, Axis axis, bool isSycnable)
            : base(propagateSync, axis, isSycnable)
        {
            // The range is stored as given, so a merge in a subclass changes that same object.
            ViewRange = viewRange;
        }
    }
}
