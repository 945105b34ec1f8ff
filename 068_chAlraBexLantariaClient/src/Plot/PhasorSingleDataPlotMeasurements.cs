/*
 * Holds the amplitude, phase and frequency values of a phasor series at one display position, with
 * each value read through its own measurement dimension. The constructor checks and stores the
 * three dimensions and subscribes the same set of handlers to each. Only then does it call
 * Initialize, so the dimensions are in place before anything runs. HandleValueChanged fills all
 * three values for a given index, and GetValue and TryGetValueInfos hand them out by
 * MeasurementDataType. A settings change on any dimension calls RefreshValues before a matching
 * notification is forwarded, and Dispose detaches the handlers after the base cleanup.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PhasorSingleDataPlotMeasurements : SingleDataPlotMeasurements
    {
        public float PhaseValue { get; private set; }
        public SingleDataPlotMeasurementDimension PhaseDimension { get; }

        public float AmplitudeValue { get; private set; }
        public SingleDataPlotMeasurementDimension AmplitudeDimension { get; }

        public float FrequencyValue { get; private set; }
        public SingleDataPlotMeasurementDimension FrequencyDimension { get; }

        /// <summary>
        /// A new array is built on every read, ordered amplitude, phase, frequency; enumerating
        /// twice gives two arrays holding the same three dimension objects.
        /// </summary>
        public override IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions =>
            new[] {AmplitudeDimension, PhaseDimension, FrequencyDimension};

        public PhasorSingleDataPlotMeasurements(IPhasorSeries phasorSeries,
            SingleDataPlotMeasurementDimension amplitudeMeasurementDimension,
            SingleDataPlotMeasurementDimension phaseMeasurementDimension,
            SingleDataPlotMeasurementDimension frequencyMeasurementDimension, DateTime? currentDisplayDateTime) :
            base(phasorSeries, currentDisplayDateTime)
        {
            // All three dimensions are required because HandleValueChanged, TryGetValueInfos and
            // the register and unregister methods dereference them without null checks. A missing
            // one fails here with the parameter's name rather than later with a
            // NullReferenceException.
            if (amplitudeMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(amplitudeMeasurementDimension));
            }

            if (phaseMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(phaseMeasurementDimension));
            }

            if (frequencyMeasurementDimension == null)
            {
                throw new ArgumentNullException(nameof(frequencyMeasurementDimension));
            }

            AmplitudeDimension = amplitudeMeasurementDimension;
            PhaseDimension = phaseMeasurementDimension;
            FrequencyDimension = frequencyMeasurementDimension;

            // Registration must follow the assignments above, since each Register method
            // subscribes on the stored property and would dereference null if called earlier.
            RegisterAmplitudeMeasurementDimensionEvents();
            RegisterPhaseMeasurementDimensionEvents();
            RegisterFrequencyMeasurementDimensionEvents();

            // Initialize comes last so that whatever it triggers in the base class finds all three
            // dimensions assigned and subscribed.
            Initialize();
        }

        /// <summary>
        /// Unlike TryGetValueInfos, an unsupported MeasurementDataType throws NotSupportedException
        /// here, so callers that cannot rule out other types should use the Try variant.
        /// </summary>
        public override float GetValue(MeasurementDataType measurementDataType)
        {
            switch (measurementDataType)
            {
                case MeasurementDataType.Amplitude:
                    return AmplitudeValue;
                case MeasurementDataType.Phase:
                    return PhaseValue;
                case MeasurementDataType.Frequency:
                    return FrequencyValue;
                default:
                    throw new NotSupportedException($"'{measurementDataType}' is not supported.");
            }
        }

        public override bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value,
            out PhysicalQuantityInfo physicalQuantityInfo)
        {
            // The out parameters must be assigned on every path. For any type other than
            // Amplitude, Phase or Frequency, the caller gets false, float.MinValue and a null
            // info.
            value = float.MinValue;
            physicalQuantityInfo = null;

            switch (measurementDataType)
            {
                case MeasurementDataType.Amplitude:
                    value = AmplitudeValue;
                    physicalQuantityInfo = AmplitudeDimension.PhysicalQuantityInfo;
                    return true;
                case MeasurementDataType.Phase:
                    value = PhaseValue;
                    physicalQuantityInfo = PhaseDimension.PhysicalQuantityInfo;
                    return true;
                case MeasurementDataType.Frequency:
                    value = FrequencyValue;
                    physicalQuantityInfo = FrequencyDimension.PhysicalQuantityInfo;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Base cleanup runs first. The handlers are then removed from every dimension using the
        /// same method groups that were added, so the dimensions stop calling into this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            UnregisterAmplitudeMeasurementDimensionEvents();
            UnregisterPhaseMeasurementDimensionEvents();
            UnregisterFrequencyMeasurementDimensionEvents();
        }

        /// <summary>
        /// Recomputes all three values for the same index, each with its own dimension and that
        /// dimension's IsInFullDisplayRange setting. The final argument is true for all three,
        /// whereas the scalar variant passes false.
        /// </summary>
        protected override void HandleValueChanged(double index)
        {
            AmplitudeValue = GetValue(AmplitudeDimension, AmplitudeDimension.PhysicalQuantityInfo.IsInFullDisplayRange,
                index, true);
            PhaseValue = GetValue(PhaseDimension, PhaseDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, true);
            FrequencyValue = GetValue(FrequencyDimension, FrequencyDimension.PhysicalQuantityInfo.IsInFullDisplayRange,
                index, true);
        }

        /// <summary>
        /// The same five handlers go onto each of the three dimensions, so a change on any one of
        /// them refreshes all three values. The matching Unregister method must remove exactly this
        /// set to keep subscriptions balanced.
        /// </summary>
        private void RegisterAmplitudeMeasurementDimensionEvents()
        {
            AmplitudeDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            AmplitudeDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            AmplitudeDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            AmplitudeDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
            AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged +=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void UnregisterAmplitudeMeasurementDimensionEvents()
        {
            AmplitudeDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            AmplitudeDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            AmplitudeDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            AmplitudeDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void RegisterPhaseMeasurementDimensionEvents()
        {
            PhaseDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            PhaseDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            PhaseDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            PhaseDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
            PhaseDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged +=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void UnregisterPhaseMeasurementDimensionEvents()
        {
            PhaseDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            PhaseDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            PhaseDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            PhaseDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            PhaseDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void RegisterFrequencyMeasurementDimensionEvents()
        {
            FrequencyDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
            FrequencyDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
            FrequencyDimension.BaseLineModeChanged += OnBaseLineModeChanged;
            FrequencyDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
            FrequencyDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged +=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        private void UnregisterFrequencyMeasurementDimensionEvents()
        {
            FrequencyDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
            FrequencyDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
            FrequencyDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
            FrequencyDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
            FrequencyDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -=
                OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
        }

        /// <summary>
        /// Values are refreshed before the notification so listeners already read the updated
        /// numbers. The raising dimension is passed on unchanged so listeners can tell which of the
        /// three changed.
        /// </summary>
        private void OnMeasurementDimensionUnitChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension,
            EventArgs eventArgs)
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

        /// <summary>
        /// Baseline and slow-roll changes only refresh the values and forward no notification of
        /// their own.
        /// </summary>
        private void OnBaseLineModeChanged(object sender, EventArgs e)
        {
            RefreshValues();
        }

        private void OnApplySlowRollCompensationChanged(object sender, EventArgs e)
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
