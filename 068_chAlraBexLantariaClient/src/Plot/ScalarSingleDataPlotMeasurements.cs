/*
 * Holds the single amplitude value of a scalar series at one display position, read through one
 * measurement dimension. The constructor checks and stores that dimension, subscribes its change
 * handlers and then calls Initialize. HandleValueChanged computes the value for an index, and
 * GetValue and TryGetValueInfos expose it only for the Amplitude type. Dimension changes call
 * RefreshValues and, for unit, rectifier and full-range changes, also forward a notification.
 * Dispose removes the handlers after the base cleanup.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ScalarSingleDataPlotMeasurements : SingleDataPlotMeasurements
    {
        public float AmplitudeValue { get; private set; }
        public SingleDataPlotMeasurementDimension AmplitudeDimension { get; }

        public override IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions =>
            new[] { AmplitudeDimension };

        public ScalarSingleDataPlotMeasurements(IScalarSeries scalarSeries,
            SingleDataPlotMeasurementDimension amplitudeMeasurementDimension, DateTime? currentDisplayDateTime) :
            base(scalarSeries, currentDisplayDateTime)
        {
            if (amplitudeMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(amplitudeMeasurementDimension));
            }
            // Assigned before registration and Initialize, because both use the stored dimension.
            AmplitudeDimension = amplitudeMeasurementDimension;

            RegisterAmplitudeMeasurementDimensionEvents();

            Initialize();
        }

        /// <summary>
        /// Any type other than Amplitude, such as Phase, throws here, while TryGetValueInfos
        /// returns false for the same input.
        /// </summary>
        public override float GetValue(MeasurementDataType measurementDataType)
        {
            if (measurementDataType == MeasurementDataType.Amplitude)
            {
                return AmplitudeValue;
            }
            else
            {
                throw new NotSupportedException($"'{measurementDataType}' is not supported.");
            }
        }

        public override bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value,
            out PhysicalQuantityInfo physicalQuantityInfo)
        {
            // These are the results on the false path: float.MinValue and a null info.
            value = float.MinValue;
            physicalQuantityInfo = null;

            if (measurementDataType == MeasurementDataType.Amplitude)
            {
                value = AmplitudeValue;
                physicalQuantityInfo = AmplitudeDimension.PhysicalQuantityInfo;
                return true;
            }

            return false;
        }

        public override void Dispose()
        {
            base.Dispose();

            UnregisterAmplitudeMeasurementDimensionEvents();
        }

        /// <summary>
        /// The final argument is false here, while the phasor variant passes true for each of its
        /// three values.
        /// </summary>
        protected override void HandleValueChanged(double index)
        {
            AmplitudeValue = GetValue(AmplitudeDimension, AmplitudeDimension.PhysicalQuantityInfo.IsInFullDisplayRange,
                index, false);
        }

        /// <summary>
        /// Unlike the phasor variant, no ApplySlowRollCompensationChanged handler is attached, so
        /// that setting does not refresh this value. The Unregister method must mirror this list.
        /// </summary>
        private void RegisterAmplitudeMeasurementDimensionEvents()
        {

            AmplitudeDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            AmplitudeDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            AmplitudeDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged +=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void UnregisterAmplitudeMeasurementDimensionEvents()
        {

            AmplitudeDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            AmplitudeDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            AmplitudeDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        /// <summary>
        /// Refreshes before notifying so listeners read the recomputed amplitude.
        /// </summary>
        private void OnMeasurementDimensionUnitChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();

            NotifyPlotMeasurementDimensionUnitChanged(singleDataPlotMeasurementDimension, eventArgs);
        }

        private void OnMeasurementDimensionRectifierChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();

            NotifyPlotMeasurementDimensionRectifierChanged(singleDataPlotMeasurementDimension, eventArgs);
        }

        private void OnBaseLineModeChanged(object sender, EventArgs e)
        {
            RefreshValues();
        }

        private void OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(
            SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
        {
            RefreshValues();

            NotifyPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(
                singleDataPlotMeasurementDimension, eventArgs);
        }
    }
}
