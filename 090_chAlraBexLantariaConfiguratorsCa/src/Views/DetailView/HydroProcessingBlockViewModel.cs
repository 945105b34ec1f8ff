namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;

    using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
    using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
    using HydroProcessingBlockResources = ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProcessingBlock;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

    /// <summary>
    /// The model of a Hydro processing block.
    /// </summary>
    public partial class HydroProcessingBlockViewModel : LantariaViewModelWithTransactionDependency<HydroProcessingBlock>
    {
        private const string IS_AIR_GAP_PREFIX = "IsAirgap";
        private const string IS_FLUX_PREFIX = "IsFlux";
        private const string AIR_GAP_MEASUREMENT_PREFIX = "AirGapMeasurement_";
        private const string FLUX_MEASUREMENT_PREFIX = "FluxMeasurement_";

        /// <inheritdoc/>
        public sealed override HydroProcessingBlock Model
        {
            get
            {
                // The value is kept in the base class store under the model property name, so the
                // get and set paths stay consistent.
                return GetValue<HydroProcessingBlock>(ModelPropertyName);
            }

            set
            {
                // Storing through the base class lets it raise the change notification for the
                // model.
                SetValue<HydroProcessingBlock>(value, ModelPropertyName);
            }
        }
        
        /// <summary>
        /// Gets or sets the available pole counts
        /// </summary>
        public List<int> PoleCounts
        {
            get
            {
                // This list is read from the same store that the initializer fills at
                // construction.
                return GetValue<List<int>>(PoleCountsPropertyName);
            }
            set
            {
                SetValue<List<int>>(value, PoleCountsPropertyName);
            }
        }

        /// <summary>
        /// Gets whether any layers exist.
        /// </summary>
        public bool AreAirGapMeasurementsVisible
        {
            get
            {
                // This is recomputed from the model on every read. A block with no layers hides
                // the air gap measurements.
                return this.Model.Layers.Any();
            }
        }

        /// <summary>
        /// Gets an array of supported Frequency Span values.
        /// </summary>
        public PhysicalValue[] SupportedFrequencySpanValues
        {
            get
            {
                // This returns the model's shared array itself, not a copy, so a binding that
                // changed it would change it for every block.
                return HydroProcessingBlock.SUPPORTED_FREQUENCIES;
            }
        }

        /// <summary>
        /// Gets an array of supported Point count values.
        /// </summary>
        public int[] SupportedPointCountValues
        {
            get
            {
                // This returns the same array instance that the model holds. It is for display
                // only and must not be modified.
                return HydroProcessingBlock.SUPPORTED_POINT_COUNT_VALUES;
            }
        }

        /// <summary>
        /// Gets the set of supported monitoring update rates; i.e. supported server processing block update rates.
        /// </summary>
        public IEnumerable<TimeSpan> MonitoringUpdateRates
        {
            get
            {
                // The monitoring choices are limited to the update rates the server processing
                // block supports.
                return ServerProcessingBlock.SupportedUpdateRates;
            }
        }

        /// <summary>
        /// Gets the set of supported line frequency values
        /// </summary>
        public List<float> LineFrequencyValues
        {
            get
            {
                // This exposes the shared list of possible line frequencies. It is the set the
                // line frequency must be chosen from.
                return AirGapProcessingBlockConstants.LineFrequencyPossibleValues;
            }
        }

        /// <summary>
        /// Gets the supported directions to measure the phase angle.
        /// </summary>
        public IEnumerable<RotationDirection> NumberingDirections => HydroProcessingBlock.AVAILABLE_NUMEROTATION_DIRECTIONS;

        /// <summary>
        /// Gets the unit for nominal speed measurement.
        /// </summary>
        public Unit NominalSpeedUnit
        {
            get
            {
                // Nominal speed is always expressed in revolutions per minute.
                return SystemUnitsProvider.Units.RevolutionPerMinute;
            }
        }

        /// <summary>
        /// Gets the physical quantity for air gap.
        /// </summary>
        public PhysicalQuantity AirGaPhysicalQuantity
        {
            get
            {
                return SystemUnitsProvider.PhysicalQuantities.Airgap;
            }
        }

        /// <summary>
        /// Gets the physical quantity for angle measurement.
        /// </summary>
        public PhysicalQuantity AnglePhysicalQuantity
        {
            get
            {
                return SystemUnitsProvider.PhysicalQuantities.Angle;
            }
        }

        /// <summary>
        /// Gets the physical quantity for magnetic flux *density*.
        /// </summary>
        public PhysicalQuantity MagneticFluxPhysicalQuantity
        {
            get
            {
                return SystemUnitsProvider.PhysicalQuantities.MagneticFlux;
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to do gap per pole calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapGapPerPoleMeasurementEnabled))]
        public bool IsAirgapGapPerPoleMeasurementEnabled
        {
            get => Model.IsAirgapGapPerPoleMeasurementEnabled;
            set
            {
                // Measurement switches use a custom message rather than old and new values, so
                // undo history shows a readable on/off status with the measurement's display name.
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapGapPerPoleMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapGapPerPoleMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to do maximum gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapMaximumGapMeasurementEnabled))]
        public bool IsAirgapMaximumGapMeasurementEnabled
        {
            get => Model.IsAirgapMaximumGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapMaximumGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapMaximumGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to do average gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapAverageGapMeasurementEnabled))]
        public bool IsAirgapAverageGapMeasurementEnabled
        {
            get => Model.IsAirgapAverageGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapAverageGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapAverageGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to do minimim gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapMinimumGapMeasurementEnabled))]
        public bool IsAirgapMinimumGapMeasurementEnabled
        {
            get => Model.IsAirgapMinimumGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapMinimumGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapMinimumGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate rotor eccentricity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapRotorEccentricityMeasurementEnabled))]
        public bool IsAirgapRotorEccentricityMeasurementEnabled
        {
            get => Model.IsAirgapRotorEccentricityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapRotorEccentricityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapRotorEccentricityMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate rotor ellipticity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapRotorEllipticityMeasurementEnabled))]
        public bool IsAirgapRotorEllipticityMeasurementEnabled
        {
            get => Model.IsAirgapRotorEllipticityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapRotorEllipticityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapRotorEllipticityMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate rotor circularity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapRotorCircularityMeasurementEnabled))]
        public bool IsAirgapRotorCircularityMeasurementEnabled
        {
            get => Model.IsAirgapRotorCircularityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapRotorCircularityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapRotorCircularityMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate stator eccentricity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapStatorEccentricityMeasurementEnabled))]
        public bool IsAirgapStatorEccentricityMeasurementEnabled
        {
            get => Model.IsAirgapStatorEccentricityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapStatorEccentricityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapStatorEccentricityMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate stator ellipticity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapStatorEllipticityMeasurementEnabled))]
        public bool IsAirgapStatorEllipticityMeasurementEnabled
        {
            get => Model.IsAirgapStatorEllipticityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapStatorEllipticityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapStatorEllipticityMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the air gap measurement to calculate stator circularity is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsAirgapStatorCircularityMeasurementEnabled))]
        public bool IsAirgapStatorCircularityMeasurementEnabled
        {
            get => Model.IsAirgapStatorCircularityMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsAirgapStatorCircularityMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsAirgapStatorCircularityMeasurementEnabled), value));
            }
        }
        
        /// <summary>
        /// Gets or sets whether the flux measurement to do gap per pole calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxGapPerPoleMeasurementEnabled))]
        public bool IsFluxGapPerPoleMeasurementEnabled
        {
            get => Model.IsFluxGapPerPoleMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxGapPerPoleMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxGapPerPoleMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to do maximum gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxMaximumGapMeasurementEnabled))]
        public bool IsFluxMaximumGapMeasurementEnabled
        {
            get => Model.IsFluxMaximumGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxMaximumGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxMaximumGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to do average gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxAverageGapMeasurementEnabled))]
        public bool IsFluxAverageGapMeasurementEnabled
        {
            get => Model.IsFluxAverageGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxAverageGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxAverageGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to do minimim gap calculation is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxMinimumGapMeasurementEnabled))]
        public bool IsFluxMinimumGapMeasurementEnabled
        {
            get => Model.IsFluxMinimumGapMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxMinimumGapMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxMinimumGapMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to calculate the total harmonic disortion is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxTotalHarmonicDistortionMeasurementEnabled))]
        public bool IsFluxTotalHarmonicDistortionMeasurementEnabled
        {
            get => Model.IsFluxTotalHarmonicDistortionMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxTotalHarmonicDistortionMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxTotalHarmonicDistortionMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to calculate correlation factor is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxCorrelationCoefficientMeasurementEnabled))]
        public bool IsFluxCorrelationCoefficientMeasurementEnabled
        {
            get => Model.IsFluxCorrelationCoefficientMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxCorrelationCoefficientMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxCorrelationCoefficientMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets whether the flux measurement to calculate maximum correlation distance is enabled.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.IsFluxMaximumCorrelationDistanceMeasurementEnabled))]
        public bool IsFluxMaximumCorrelationDistanceMeasurementEnabled
        {
            get => Model.IsFluxMaximumCorrelationDistanceMeasurementEnabled;
            set
            {
                base.WrapChangeInTransactionWithCustomMessage(
                    () => Model.IsFluxMaximumCorrelationDistanceMeasurementEnabled = value,
                    GetMeasurementsPropertyTransactionMessage(nameof(HydroProcessingBlock.IsFluxMaximumCorrelationDistanceMeasurementEnabled), value));
            }
        }

        /// <summary>
        /// Gets or sets the line frequency.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.Frequency))]
        public float LineFrequency
        {
            get => Model.Frequency.Value;
            // Only the number comes from the view. The unit is taken from the current model value,
            // so changing the frequency never changes its unit.
            set => WrapChangeInTransaction(() => Model.Frequency = new PhysicalValue(value, Model.Frequency.Unit, true), Model.Frequency.Value, value);
        }

        /// <summary>
        /// Gets or sets the pole count.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.PoleCount))]
        public int PoleCount
        {
            get
            {
                return Model.PoleCount;
            }

            set
            {
                // The old value argument is read before the lambda runs, so the transaction
                // records the pole count from before the change.
                WrapChangeInTransaction(() => Model.PoleCount = value, Model.PoleCount, value);
            }
        }

        /// <summary>
        /// Gets or sets the bandwidth of the filters.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.Bandwidth))]
        public PhysicalValue Bandwidth
        {
            get
            {
                return Model.Bandwidth;
            }

            set
            {
                // The arguments are evaluated before the assignment inside the lambda, so the old
                // bandwidth passed here is the value from before the change.
                WrapChangeInTransaction(() => Model.Bandwidth = value, Model.Bandwidth, value);
            }
        }

         /// <summary>
        /// Gets or sets the point count.
        /// </summary>
        [DependsOnModelProperty(nameof(HydroProcessingBlock.PointCount))]
        public int PointCount
        {
            get
            {
                return Model.PointCount;
            }

            set
            {
                // The old point count is captured before the lambda assigns the new one, which
                // gives the transaction both ends of the change.
                WrapChangeInTransaction(() => Model.PointCount = value, Model.PointCount, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroProcessingBlockViewModel"/> class.
        /// </summary>
        /// <param name="processingBlock">The processing block.</param>
        /// <param name="undoRedoService">Service providing the undo redo viewmodel.</param>
        public HydroProcessingBlockViewModel(HydroProcessingBlock processingBlock, IUndoRedoService undoRedoService)
            : base(undoRedoService)
        {
            // The model has to be assigned before anything else. Every measurement and settings
            // property reads straight from it.
            Model = processingBlock;
            InitializePoleCounts();
        }

        private void InitializePoleCounts()
        {
            // A fresh list replaces any previous one, so repeated calls never add duplicates.
            PoleCounts = new List<int>();
            // Only even counts are offered, from 2 up to 136 inclusive, which gives 68 choices.
            for (int i = 2; i <= 136; i = i + 2)
            {         
                // 2, 4, 6, 8, ..., 136
                PoleCounts.Add(i);
            }
        }
        
        /// <summary>
        /// Builds the undo message for a measurement switch. The localized display name of the
        /// model property is put into the measurements format string, then combined with the new
        /// on/off state.
        /// </summary>
        private string GetMeasurementsPropertyTransactionMessage(string modelPropertyName, bool newValue)
        {
            // The display name is looked up on the runtime type of the model, so a subclass of the
            // block can supply its own property names. The name passed in must be a property of
            // that type.
            var measurementName = LantariaLocalizationHelper.GetPropertyDisplayName(Model.GetType(), modelPropertyName);

            return LocalizationHelper.GetStatusChangedTransactionMessage(
                string.Format(HydroProcessingBlockResources.TransactionMessage_Measurements, measurementName),
                newValue,
                false);
        }

        private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(HydroProcessingBlockResources));
    }
}
