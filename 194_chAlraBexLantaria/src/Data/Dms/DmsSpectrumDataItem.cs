/*
 * A spectrum DMS item whose lines are stored as polar values, together with the size of the source
 * waveform; the primary dynamic base supplies sampling settings, speed and window values. On the
 * frequency axis, line i lies at i times a step. In the native sampling mode the step is bandwidth
 * divided by the line count. Converting between FixedFrequency and OrderTracked scales the step by
 * the mean speed and needs speed to be available. A null raw array means there is no measurement,
 * and every count, size and axis result then falls back to 0 or null.
 */
using System;
using ProtoBuf;
using System.Linq;
using static ch.AlraBex.Lantaria.Utils;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	[ProtoContract]
	public sealed partial class DmsSpectrumDataItem : DmsPrimaryDynamicDataItem, Common.Configuration.Items.Data.ILantariaSpectrumDataItem
	{
		#region Consts ................................................................................

		/// <summary>
		/// Full turn in radians as a float, used by CalculatePhase to wrap phases back into range.
		/// </summary>
		private const float TWO_PI = 2 * (float)Math.PI;

		#endregion

		#region Fields ................................................................................

		#region _rawValue
		
		/// <summary>
		/// Null when there is no measurement; its length is the number of spectral lines.
		/// </summary>
		[ProtoMember(1)]
		private readonly LantariaPolarValue[] _rawValue;

		#endregion

		#region _sourceWaveformSize

		[ProtoMember(2)]
		private readonly int _sourceWaveformSize;

		#endregion

		#region _configuration

		[ProtoIgnore]
		private Configuration.Dms.IDmsSpectrumDataEntity _configuration;

		#endregion

		#endregion

        #region Properties ............................................................................

        public LantariaPhasorValue[] PhaseLines
        {
            get { return this.GetPhasorValue(); }
        }

        public LantariaFrequencyLineValue[] Lines
        {
            get { return this.GetFrequencyLineValue(); }
        }

        public LantariaPolarValue[] Value
		{
			get { return this.GetPolarValue(); }
		}

        public LantariaPolarValue[] PolarValues
        {
            get { return this.GetPolarValue(); }
        }

        public LantariaPolarValue[] RawValue
		{
			// Returns the stored array itself, unlike Value and PolarValues, which go through
			// GetPolarValue.
			get { return this._rawValue; }
		}

		public float[] AmplitudeValues
		{
            get { return this.GetAmplitudeValues(); }
		}

		public float[] FrequencyValues
		{
            get { return this.GetFrequencyValues(); }
		}

		public float[] PhaseValues
		{
            get { return this.GetPhaseValues(); }
		}

		public int LinesCount
		{
			// Gives 0 without a measurement, so any step computed from it has a zero divisor.
			get { return (this.HasMeasurement ? this.RawValue.Length : default(int)); }
		}

		public int ConfiguredLinesCount
		{
			// Equals the measured line count, so the native step depends on the length of the raw
			// array.
			get { return this.LinesCount; }
		}

		public int SourceWaveformSize
		{
			get { return this._sourceWaveformSize; }
		}

		public PhysicalValue Resolution
		{
			get
			{
				// The null-conditional operator turns missing settings into a null mode, which
				// reaches the default branch and returns null.
				switch (this.SamplingSettings?.Mode)
				{
                    case Common.Configuration.SamplingMode.FixedFrequency:
						// For example, a bandwidth of 1000 Hz over 400 lines gives a 2.5 Hz
						// resolution. Zero lines returns null instead of dividing by zero.
						return ((this.ConfiguredLinesCount == 0) ? null :
                            new PhysicalValue(this.GetFrequencyStep(), SystemUnitsProvider.Units.Hertz, true).Normalize());
					case Common.Configuration.SamplingMode.OrderTracked:
						// Same formula, but the bandwidth is expressed in orders, so the result
						// carries the Orders unit.
						return ((this.ConfiguredLinesCount == 0) ? null :
                            new PhysicalValue(this.GetFrequencyStep(), SystemUnitsProvider.Units.Orders, true).Normalize());
                    default:
						return null;
				}
			}
		}

        public ISpectrumDataEntity Configuration
        {
            get { return this.GetConfiguration<ISpectrumDataEntity>(); }
            set { this.SetConfiguration(value); }
        }

		public override Common.Configuration.DataType DataType
		{
			get { return Common.Configuration.DataType.Spectrum; }
		}

		public override bool HasMeasurement
		{
			get { return this.RawValue != null; }
		}

		public override long DataSize
		{
			// Each line counts as two 4-byte floats, so 400 lines give 3200 bytes.
			get { return (this.HasMeasurement ? this.RawValue.Length * 2 * 4 : 0L); }
		}

		public bool HasPhase
		{
			// Always true, because every line is stored as a polar value that carries a phase.
			get { return true; }
		}

		public bool IsFullSpectrum
		{
			get { return false; }
		}

		#endregion

		#region Constructors ..........................................................................

		public DmsSpectrumDataItem(Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue[] value, int sourceWaveformSize, DmsSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, DmsDataFlags flags, int pointCountPerRotation)
			: base(identifier, timeStamp, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
		{
			this._rawValue = value;
			this._sourceWaveformSize = sourceWaveformSize;
		}

		public DmsSpectrumDataItem(Configuration.Dms.IDmsSpectrumDataEntity entity, DateTime timeStamp, LantariaPolarValue[] value, int sourceWaveformSize, DmsSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, DmsDataFlags flags, int pointCountPerRotation)
			: this(entity.Identifier, timeStamp, value, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, flags, pointCountPerRotation)
		{
			this._configuration = entity;
		}

        /// <summary>
        /// Builds an empty item with null lines and null sampling settings and both sampling
        /// frequencies set to 1. HasMeasurement is therefore false, and Resolution returns null.
        /// </summary>
        public DmsSpectrumDataItem(Configuration.Dms.IDmsSpectrumDataEntity entity, DateTime timeStamp)
            : this(entity, timeStamp, null, default(int), null, default(bool), default(float), default(float), default(TimeSpan), default(TimeSpan), 1.0f, 1.0f, default(float), default(float), default(float), default(float), DmsDataFlags.None, default(int))
        { }

		#endregion

		#region Constructors required for Xml Serialization ..........................................

		public DmsSpectrumDataItem()
		{
		}

		#endregion

        #region Methods ...............................................................................

        public float[] GetFrequencyValues(Common.Configuration.SamplingMode samplingMode)
        {
            // No lines means no axis; this check comes before the settings are read.
            if (this.RawValue == null)
            {
                return null;
            }

            // Requesting the item's own mode needs no speed and uses the native step.
            if (this.SamplingSettings.Mode == samplingMode)
            {
                return this.GetFrequencyValues();
            }

            // Converting between modes is impossible without speed, so this throws instead of
            // returning a wrong axis.
            if (this.IsSpeedAvailable == false)
            {
                throw new InvalidOperationException(Properties.Resources.FailedOrderToFrequencyConversionBecauseNoSpeed);
            }

            var step = this.GetFrequencyStep(samplingMode);

            var result = new float[this.RawValue.Length];

            for (var i = 0; i < result.Length; i++)
            {
                result[i] = i * step;
            }

            return result;
        }

        public bool CanGetFrequencyValues(Common.Configuration.SamplingMode samplingMode)
        {
            // Stricter than GetFrequencyValues: a cross-mode request also requires a nonzero
            // speed, whereas the conversion itself checks only that speed is available.
            return (this.HasMeasurement == true)
                && ((this.SamplingSettings.Mode == samplingMode)
                    || ((this.IsSpeedAvailable == true) && (this.Speed.Equals(default(float)) == false)));
        }

        public bool CanGetAmplitudeValues()
        {
            // CanCalculateIntegratedAmplitudes always returns true, so this reduces to
            // HasMeasurement.
            return (this.HasMeasurement == true)
                && (this.CanCalculateIntegratedAmplitudes() == true);
        }

        #endregion

        #region Methods implementing abstract behaviour ...............................................

        protected override T GetConfiguration<T>()
		{
			return this._configuration as T;
		}

		protected override void SetConfiguration<T>(T configuration)
		{
			// Casts with as, so an entity of another type clears the configuration to null.
			this._configuration = configuration as IDmsSpectrumDataEntity;
		}

		#endregion

		#region Helper methods ........................................................................

        private float GetFrequencyStep(Common.Configuration.SamplingMode samplingMode)
        {
            if (this.SamplingSettings.Mode == samplingMode)
            {
                // Native step: a bandwidth of 1000 over 400 lines gives 2.5.
                return this.SamplingSettings.Bandwidth / this.ConfiguredLinesCount;
            }

            if (this.IsSpeedAvailable == false)
            {
                throw new InvalidOperationException(Properties.Resources.FailedOrderToFrequencyConversionBecauseNoSpeed);
            }

            if (this.SamplingSettings.Mode == Common.Configuration.SamplingMode.FixedFrequency && samplingMode == Common.Configuration.SamplingMode.OrderTracked)
            {
                // FixedFrequency to orders: a bandwidth of 1000 with 401 lines and speed 25 gives
                // 1000 / (400 × 25) = 0.1 per line. This path divides by the line count minus one.
                return this.SamplingSettings.Bandwidth / ((this.RawValue.Length - 1) * this.Speed);
            }
            if (this.SamplingSettings.Mode == Common.Configuration.SamplingMode.OrderTracked && samplingMode == Common.Configuration.SamplingMode.FixedFrequency)
            {
                // Orders to FixedFrequency: a bandwidth of 40 with speed 25 and 401 lines gives 40
                // × 25 / 400 = 2.5 per line.
                return this.SamplingSettings.Bandwidth * this.Speed / (this.RawValue.Length - 1);
            }

            // Any other pair of modes has no conversion and throws.
            throw new NotSupportedException();
        }

        private float GetFrequencyStep()
        {
            return this.GetFrequencyStep(this.SamplingSettings.Mode);
        }

        private float[] GetFrequencyValues()
        {
            if (this.HasMeasurement == false)
            {
                return null;
            }

            // Always the native step; the mode-specific overload handles conversions.
            var step = this.SamplingSettings.Bandwidth / this.ConfiguredLinesCount;

            var linesCount = this.RawValue.Length;
            var result = new float[linesCount];

            for (int i = 0; i < linesCount; i++)
            {
                result[i] = i * step;
            }

            return result;
        }

        private bool CanCalculateIntegratedAmplitudes()
        {
            return true;
        }

        #endregion

        #region Calculation Methods

        /// <summary>
        /// Adds the offset and subtracts one full turn if the sum goes past 2π; for example, 6.0 +
        /// 1.0 = 7.0 becomes about 0.717. A sum of exactly 2π, a negative sum, or a sum still above
        /// 2π after one subtraction is returned unwrapped.
        /// </summary>
        private static float CalculatePhase(float phase, float offset)
		{
			phase += offset;

			if (phase > TWO_PI)
			{
				phase -= TWO_PI;
			}

			return phase;
		}

        #endregion
    }
}
