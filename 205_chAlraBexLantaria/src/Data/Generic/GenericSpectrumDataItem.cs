/*
 * Holds a spectrum either as plain amplitudes or as polar values with phase, chosen by which
 * constructor runs. HasPhase then decides which array every count and axis calculation reads. The
 * third constructor stores neither array, which gives an item with no measurement. The frequency
 * axis puts line i at i times bandwidth divided by (lines - 1), so the first line sits at 0 and
 * the last at the bandwidth. With a speed available, the step can be converted between
 * fixed-frequency and order-tracked sampling.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;
using System;
using System.Linq;


namespace ch.AlraBex.Lantaria.Data.Generic
{
    public partial class GenericSpectrumDataItem : GenericDynamicDataItem, ILantariaSpectrumDataItem
    {
        /// <summary>
        /// Shared by the public Configuration property and the interface setter, so either one
        /// replaces the entity.
        /// </summary>
        private GenericSpectrumDataEntity _entity;
        private readonly float[] _amplitudeValues;
        private readonly LantariaPolarValue[] _polarValues;

        public override DataType DataType => DataType.Spectrum;

        public GenericSpectrumDataEntity Configuration
        {
            get => _entity;
            set => _entity = value;
        }

        ISpectrumDataEntity ILantariaSpectrumDataItem.Configuration
        {
            get => GetConfiguration<ISpectrumDataEntity>();
            set => SetConfiguration(value);
        }

        public bool HasPhase { get; }

        /// <summary>
        /// Only the array that matches HasPhase counts. The entity-only constructor leaves HasPhase
        /// false and both arrays null, so it reports no measurement.
        /// </summary>
        public override bool HasMeasurement => HasPhase && _polarValues != null || !HasPhase && _amplitudeValues != null;

        public int LinesCount => HasMeasurement ? HasPhase ? _polarValues.Length : _amplitudeValues.Length : 0;

        public int ConfiguredLinesCount => LinesCount - 1;

        public float[] AmplitudeValues => GetAmplitudeValues();

        public LantariaPolarValue[] PolarValues => _polarValues;

        public float[] FrequencyValues => GetFrequencyValuesInAcquisitionSamplingMode();

        public LantariaFrequencyLineValue[] Lines => GetFrequencyLineValues();

        public float[] PhaseValues => GetPhaseValues();

        public LantariaPhasorValue[] PhaseLines => GetPhasorValues();

        /// <summary>
        /// This item always reports false.
        /// </summary>
        public bool IsFullSpectrum => false;

        public GenericSpectrumDataItem(GenericSpectrumDataEntity entity, DateTime timeStamp, GenericDataFlags dataFlags,
            float[] amplitudeValues, StandardSamplingSettings samplingSettings, float? startSpeedValue = default,
            float? endSpeedValue = default) : base(entity.Identifier, timeStamp, dataFlags, samplingSettings, startSpeedValue,
            endSpeedValue)
        {
            _entity = entity;
            _amplitudeValues = amplitudeValues;
            HasPhase = false;
        }

        public GenericSpectrumDataItem(GenericSpectrumDataEntity entity, DateTime timeStamp, GenericDataFlags dataFlags,
            LantariaPolarValue[] polarValues, StandardSamplingSettings samplingSettings, float? startSpeedValue = default,
            float? endSpeedValue = default)
            : base(entity.Identifier, timeStamp, dataFlags, samplingSettings, startSpeedValue, endSpeedValue)
        {
            _entity = entity;
            _polarValues = polarValues;
            HasPhase = true;
        }

        public GenericSpectrumDataItem(GenericSpectrumDataEntity entity, DateTime timeStamp) : base(entity.Identifier,
            timeStamp)
        {
            _entity = entity;
        }


        /// <summary>
        /// Mirrors GetFrequencyValues. A conversion is offered only when the speed exists and is
        /// non-zero.
        /// </summary>
        public bool CanGetFrequencyValues(SamplingMode samplingMode) => HasMeasurement &&
                                                                        (SamplingSettings.Mode == samplingMode ||
                                                                        IsSpeedAvailable && !Speed.Equals(default));

        /// <summary>
        /// Returns null with no measurement and the plain axis in the acquisition mode. Otherwise
        /// it needs a speed and throws InvalidOperationException without one.
        /// </summary>
        public float[] GetFrequencyValues(SamplingMode samplingMode)
        {
            if (!HasMeasurement)
            {
                return null;
            }

            if (SamplingSettings.Mode == samplingMode)
            {
                return GetFrequencyValuesInAcquisitionSamplingMode();
            }

            if (!IsSpeedAvailable)
            {
                throw new InvalidOperationException("Speed is not available.");
            }

            // The mode here always differs from the acquisition mode, so the step comes from one
            // of the conversion cases.
            var frequencyStep = GetFrequencyStep(samplingMode);
            var amplitudeCount = HasPhase ? _polarValues.Length : _amplitudeValues.Length;
            var values = new float[amplitudeCount];
            for (var i = 0; i < values.Length; i++)
            {
                values[i] = i * frequencyStep;
            }

            return values;
        }

        public bool CanGetAmplitudeValues() => HasMeasurement;
        
        protected override T GetConfiguration<T>()
        {
            return _entity as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            _entity = configuration as GenericSpectrumDataEntity;
        }

        /// <summary>
        /// Gives the spacing between lines in the requested mode, rescaling the acquisition
        /// bandwidth by the speed when the modes differ.
        /// </summary>
        private float GetFrequencyStep(SamplingMode samplingMode)
        {
            if (SamplingSettings.Mode == samplingMode)
            {
                return SamplingSettings.Bandwidth / ConfiguredLinesCount;
            }
            if (!IsSpeedAvailable)
            {
                throw new InvalidOperationException("Speed is not available.");
            }

            var count = HasPhase ? _polarValues.Length : _amplitudeValues.Length;

            switch (SamplingSettings.Mode)
            {
                case SamplingMode.FixedFrequency:
                    if (samplingMode == SamplingMode.OrderTracked)
                    {
                        // Divides by speed. With bandwidth 1000, 401 lines and speed 50, the step
                        // is 1000 / (400 * 50) = 0.05, so the last line is at 20.
                        return SamplingSettings.Bandwidth / ((count - 1) * Speed);
                    }
                    break;
                case SamplingMode.OrderTracked:
                    if (samplingMode == SamplingMode.FixedFrequency)
                    {
                        // Multiplies by speed. With bandwidth 20, 401 lines and speed 50, the step
                        // is 20 * 50 / 400 = 2.5, so the last line is at 1000.
                        return SamplingSettings.Bandwidth * Speed / (count - 1);
                    }
                    break;
            }

            // Reached for any mode pair the switch does not handle.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Ignores speed and uses the bandwidth and line count as acquired. Returns null when there
        /// is no measurement.
        /// </summary>
        private float[] GetFrequencyValuesInAcquisitionSamplingMode()
        {
            if (!HasMeasurement)
            {
                return null;
            }

            var amplitudeCount = HasPhase ? _polarValues.Length : _amplitudeValues.Length;
            var frequencyStep = SamplingSettings.Bandwidth / ConfiguredLinesCount;
            var values = new float[amplitudeCount];
            for (var i = 0; i < amplitudeCount; i++)
            {
                values[i] = i * frequencyStep;
            }

            return values;
        }
    }
}
