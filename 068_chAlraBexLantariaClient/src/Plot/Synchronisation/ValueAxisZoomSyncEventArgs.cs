/*
 * Zoom sync arguments for a value axis that carry the axis type, physical quantity, rectifier and
 * unit, so that merging is limited to compatible axes. A merge needs the other argument to be
 * syncable, with the same quantity and axis type. The other range is then converted into this
 * argument's unit, and this range is widened to cover both.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot.Synchronisation
{
    public class ValueAxisZoomSyncEventArgs : ZoomSyncEventArgs<float>
    {
        public ZoomSyncAxisType ZoomSyncAxisType { get; private set; }
        public PhysicalQuantity PhysicalQuantity { get; private set; }
        public Rectifier Rectifier { get; private set; }
        public Unit Unit { get; private set; }

        /// <summary>
        /// The base range is cast to FloatRange, so this getter throws InvalidCastException unless
        /// a FloatRange was passed to the constructor.
        /// </summary>
        public new FloatRange ViewRange { get { return (FloatRange) base.ViewRange; } }

        public ValueAxisZoomSyncEventArgs(bool propagateSync, Range<float> viewRange, ZoomSyncAxisType zoomSyncAxisType, PhysicalQuantity physicalQuantity, Rectifier rectifier, Unit unit, Axis axis, bool isSycnable) 
            : base(propagateSync, viewRange, axis, isSycnable)
        {
            ZoomSyncAxisType = zoomSyncAxisType;
            PhysicalQuantity = physicalQuantity;
            Rectifier = rectifier;
            Unit = unit;
        }

        public override bool TryMergeSyncableViewRange(ZoomSyncEventArgs zoomSyncEventArgsToCompare)
        {
            ValueAxisZoomSyncEventArgs syncEventArgs = zoomSyncEventArgsToCompare as ValueAxisZoomSyncEventArgs;
            if (syncEventArgs == null || !syncEventArgs.IsSyncable)
            {
                return false;
            }
            // Rectifier is not compared; only quantity and axis type must match.
            if (!Equals(syncEventArgs.PhysicalQuantity, PhysicalQuantity) || syncEventArgs.ZoomSyncAxisType != ZoomSyncAxisType)
            {
                return false;
            }

            // If this range is 0–5 and the converted other range is 2–8, the merged range becomes
            // 0–8.
            var viewRangeInSameUnitAsThis = syncEventArgs.ViewRange.ConvertRangeToAnotherUnit(syncEventArgs.Unit, Unit);

            ViewRange.Min = Math.Min(ViewRange.Min, viewRangeInSameUnitAsThis.Min);
            ViewRange.Max = Math.Max(ViewRange.Max, viewRangeInSameUnitAsThis.Max);

            return true;
        }
    }
}
