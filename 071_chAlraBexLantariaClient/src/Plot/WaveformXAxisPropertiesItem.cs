/*
 * Holds the editable settings of a waveform x axis and writes them back to the matching axis in
 * the plot model. An item finds its axis through TryGetAxis, which needs exactly one WaveformXAxis
 * in its position group carrying all its series, and both ApplyProperties and IsValid depend on
 * that lookup. Except for the Pole dimension, manual ranges are kept relative to the start of the
 * dimension's value range: InitializeManualRanges subtracts that start and
 * ApplyValueAxisManualRange adds it back. Clone builds a bare instance and fills it through
 * CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public sealed class WaveformXAxisPropertiesItem : ValueAxisPropertiesItem
    {
        /// <summary>
        /// Set to 0 to 8 by the constructor; CopyFrom gives each copy its own FloatRange instead of
        /// sharing the source's.
        /// </summary>
        private FloatRange m_eightRevolutionsRange;
        private readonly WaveformPlotModel m_waveformPlotModel;

        public override AxisType AxisType
        {
            get { return AxisType.WaveformXAxis; }
        }

        public FloatRange EightRevolutionsRange
        {
            get { return m_eightRevolutionsRange; }
        }

        /// <summary>
        /// Used only by Clone, which fills the fields through CopyFrom.
        /// </summary>
        private WaveformXAxisPropertiesItem() { }

        public WaveformXAxisPropertiesItem(PlotPropertiesController plotPropertiesController, WaveformXAxis axis,
            IEnumerable<SeriesDimensionFullDisplayRangeInfo> fullDisplayRangeInfo)
            : base(plotPropertiesController, axis, fullDisplayRangeInfo)
        {
            m_eightRevolutionsRange = new FloatRange(0, 8);
            // Null when PlotModel is not a WaveformPlotModel, because of the as cast.
            m_waveformPlotModel = PlotModel as WaveformPlotModel;
        }

        public override void ApplyProperties()
        {
            WaveformXAxis axis;
            // With no single matching axis, nothing is applied.
            if (TryGetAxis(out axis))
            {
                ApplyValueAxisProperties(axis);
            }
        }

        public override AxisPropertiesItem Clone()
        {
            var item = new WaveformXAxisPropertiesItem();
            item.CopyFrom(this);
            return item;
        }

        /// <summary>
        /// The yAxisMode argument is not consulted; two items match when both are waveform x items
        /// in the same position group.
        /// </summary>
        public override bool Match(AxisPropertiesItem axisPropertiesItem, YAxisMode yAxisMode)
        {
            var item = axisPropertiesItem as WaveformXAxisPropertiesItem;
            if (item == null)
            {
                return false;
            }

            return item.AxisPositionGroup.Equals(AxisPositionGroup);
        }

        public override bool IsValid()
        {
            WaveformXAxis axis;
            return TryGetAxis(out axis);
        }

        protected override void InitializeManualRanges(ValueAxis axis, FloatRange manualRange, FloatRange fsdManualRange)
        {
            //for x axis, the manual range is shifted
            if (axis.ValueMode == ValueMode.EngineeringUnits && !Equals(SeriesDimensionType, SeriesDimensionType.Pole))
            {
                // Example: with a value range starting at 10, an axis manual range of 12 to 18 is
                // stored as 2 to 8, and the full-scale range is fixed to 0 to 100.
                var shift = PlotModel.GetValueRange(SeriesDimensionType, Unit, RectifierFamily, false);
                var newAxisManualRange = new FloatRange(axis.ManualRange.Min - shift.Min, axis.ManualRange.Max - shift.Min);
                manualRange.CopyFrom(newAxisManualRange);
                fsdManualRange.SetRange(0f, 100f, true);
            }
            else
            {
                base.InitializeManualRanges(axis, manualRange, fsdManualRange);
            }
        }

        protected override void ApplyValueAxisManualRange(ValueAxis valueAxis, FloatRange manualRange)
        {
            //for x axis, the manual range is shifted
            if (Equals(SeriesDimensionType, SeriesDimensionType.Pole))
            {
                base.ApplyValueAxisManualRange(valueAxis, manualRange);
            }
            else
            {
                // Reverses the shift from InitializeManualRanges: a stored 2 to 8 with a range
                // starting at 10 goes to the axis as 12 to 18. This runs for any non-Pole
                // dimension, whatever the ValueMode.
                var shift = PlotModel.GetValueRange(SeriesDimensionType, Unit, RectifierFamily, false);
                var newAxisManualRange = new FloatRange(manualRange.Min + shift.Min, manualRange.Max + shift.Min);
                valueAxis.SetManualRange(newAxisManualRange.Min, newAxisManualRange.Max);
            }
        }

        protected override void CopyFrom(AxisPropertiesItem axisPropertiesItem)
        {
            var item = axisPropertiesItem as WaveformXAxisPropertiesItem;
            if (item == null)
            {
                // The check comes before base.CopyFrom, so a wrong type leaves this item
                // unchanged.
                throw new InvalidOperationException(Resources.THE_AXIS_ITEMS_ARE_NOT_OF_THE_SAME_TYPE);
            }

            base.CopyFrom(axisPropertiesItem);
            m_eightRevolutionsRange = new FloatRange(item.EightRevolutionsRange.Min, item.EightRevolutionsRange.Max);
        }

        private bool TryGetAxis(out WaveformXAxis waveformXAxis)
        {
            var axes = PlotModel.GetAxes(SelectedYAxisMode, AxisPositionGroup).OfType<WaveformXAxis>();
            // The axis must carry every series of this item; none, or more than one match, gives
            // null.
            var matches = axes.Where(a => SeriesIds.All(id => a.Dimensions.Select(d => d.AxisSystemData.Series.Id).Contains(id))).Take(2).ToArray();
            waveformXAxis = matches.Length == 1 ? matches[0] : null;
            return waveformXAxis != null;
        }
    }
}
