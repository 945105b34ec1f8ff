/*
 * Holds the angular axis settings of a circular plot (rotation direction, whether the origin is at
 * the probe location, and probe and tacho orientations) on top of the value axis settings kept by
 * the base class. The constructor takes these settings from a live AngularValueAxis, and Clone and
 * CopyFrom duplicate an item. Match decides whether another item describes the same axis for a
 * given y-axis mode. ApplyProperties and IsValid both go through TryGetAxis, which finds the axis
 * in the plot model again by the stored settings instead of keeping a reference to it.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class AngularValueAxisPropertiesItem : ValueAxisPropertiesItem
    {
        #region public properties

        public override AxisType AxisType => AxisType.AngularValueAxis;

        public AngleValue ProbeOrientation { get; private set; }

        public AngleValue TachoOrientation { get; private set; }
        
        public bool OriginAtProbeLocation { get; private set; }

        private RotationDirection _rotationDirection;
        public RotationDirection RotationDirection => _rotationDirection;
        #endregion

        #region constructor

        /// <summary>
        /// Used by Clone to get a blank instance, which CopyFrom then fills; until then every
        /// property has its default value.
        /// </summary>
        private AngularValueAxisPropertiesItem()
        {
        }

        public AngularValueAxisPropertiesItem(PlotPropertiesController plotPropertiesController, AngularValueAxis axis, System.Collections.Generic.IEnumerable<SeriesDimensionFullDisplayRangeInfo> fullDisplayRangeInfo)
            : base(plotPropertiesController, axis, fullDisplayRangeInfo)
        {
            this.ProbeOrientation = axis.ProbeOrientation;
            this.TachoOrientation = axis.TachoOrientation;
            this._rotationDirection = axis.RotationDirection;
            this.OriginAtProbeLocation = axis.OriginAtProbeLocation;
        }

        #endregion

        #region base overrides

        /// <summary>
        /// Writes the stored value axis settings back only when TryGetAxis finds a matching axis;
        /// with no match it does nothing.
        /// </summary>
        public override void ApplyProperties()
        {
            if (this.TryGetAxis(out AngularValueAxis angularValueAxis))
            {
                this.ApplyValueAxisProperties(angularValueAxis);
            }
        }

        public override AxisPropertiesItem Clone()
        {
            AngularValueAxisPropertiesItem angularValueAxisPropertiesItem = new AngularValueAxisPropertiesItem();
            // CopyFrom carries over all angular settings, including OriginAtProbeLocation.
            angularValueAxisPropertiesItem.CopyFrom(this);
            return angularValueAxisPropertiesItem;
        }

        /// <summary>
        /// Orientations are compared only when this item has its origin at the probe location. For
        /// example, two items with the same group and direction but different probe orientations
        /// match if both have OriginAtProbeLocation false. The y-axis mode then decides: Single
        /// accepts any such item, GroupedByPhysicalQuantity also needs the same physical quantity,
        /// OnePerCurve needs the same series ids, and any other mode throws.
        /// </summary>
        public override bool Match(AxisPropertiesItem axisPropertiesItem, YAxisMode yAxisMode)
        {
            if (axisPropertiesItem is AngularValueAxisPropertiesItem angularValuePropertiesItem
                && angularValuePropertiesItem.AxisPositionGroup.Equals(this.AxisPositionGroup)
                && angularValuePropertiesItem.RotationDirection == this._rotationDirection
                && angularValuePropertiesItem.OriginAtProbeLocation == this.OriginAtProbeLocation
                && (!this.OriginAtProbeLocation || (angularValuePropertiesItem.ProbeOrientation == this.ProbeOrientation && angularValuePropertiesItem.TachoOrientation == this.TachoOrientation)))
            {
                switch (yAxisMode)
                {
                    case YAxisMode.Single:
                        return true;
                    case YAxisMode.GroupedByPhysicalQuantity:
                        return angularValuePropertiesItem.PhysicalQuantity == this.PhysicalQuantity;
                    case YAxisMode.OnePerCurve:
                        return angularValuePropertiesItem.SeriesIds.ContentEquals(this.SeriesIds);
                    default:
                        throw new NotSupportedException($"Invalid y axis mode: {yAxisMode}");
                }
            }

            return false;
        }

        public override bool IsValid()
        {
            return this.TryGetAxis(out _);
        }

        /// <summary>
        /// Any other item type throws InvalidOperationException before even the base settings are
        /// copied.
        /// </summary>
        protected override void CopyFrom(AxisPropertiesItem axisPropertiesItem)
        {
            if (axisPropertiesItem is AngularValueAxisPropertiesItem angularValueAxisPropertiesItem)
            {
                base.CopyFrom(axisPropertiesItem);
                this.ProbeOrientation = angularValueAxisPropertiesItem.ProbeOrientation;
                this._rotationDirection = angularValueAxisPropertiesItem.RotationDirection;
                this.TachoOrientation = angularValueAxisPropertiesItem.TachoOrientation;
                this.OriginAtProbeLocation = angularValueAxisPropertiesItem.OriginAtProbeLocation;
            }
            else
            {
                throw new System.InvalidOperationException("The axis properties item is not an angular value axis properties item.");
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Takes the plot model's axes for the selected y-axis mode and position group and keeps
        /// the angular ones with the same direction and origin setting, plus the same orientations
        /// when this item's origin is at the probe. If the plot model, which must be a
        /// Circular2DPlotModel for the cast to succeed, has its own origin at the probe,
        /// orientations are compared as well. SingleOrDefault yields null when nothing matches, so
        /// the method returns false, and it throws if more than one axis matches.
        /// </summary>
        private bool TryGetAxis(out AngularValueAxis angularValueAxis)
        {
            System.Collections.Generic.IEnumerable<AngularValueAxis> matchingAxesForRotationDirection = this.PlotModel.GetAxes(this.SelectedYAxisMode, this.AxisPositionGroup).OfType<AngularValueAxis>().Where(a =>
                a.RotationDirection == this._rotationDirection
                && a.OriginAtProbeLocation == this.OriginAtProbeLocation
                && (!this.OriginAtProbeLocation || (a.ProbeOrientation == this.ProbeOrientation && a.TachoOrientation == this.TachoOrientation)));
            System.Collections.Generic.IEnumerable<AngularValueAxis> matchingAxes = ((Circular2DPlotModel)this.PlotModel).OriginAtProbeLocation
                ? matchingAxesForRotationDirection.Where(a => a.ProbeOrientation == this.ProbeOrientation && a.TachoOrientation == this.TachoOrientation)
                : matchingAxesForRotationDirection;
            angularValueAxis = matchingAxes.SingleOrDefault();
            return angularValueAxis != null;
        }

        #endregion
    }
}
