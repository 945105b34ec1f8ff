/*
 * Stores only amplitude values and computes the frequency axis on demand from the sampling
 * settings' bandwidth and the line count. When a caller asks for a sampling mode other than the
 * acquisition mode, the frequency step is converted between fixed-frequency and order-tracked
 * using the average speed from the dynamic base. Phase and polar data are never provided, and the
 * configuration entity is not serialized.
 */
using System;
using System.Linq;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	[ProtoContract]
	public partial class DemodulationSpectrumDataItem : DemodulationDynamicDataItem, ILantariaSpectrumDataItem
	{
		#region Fields

		[ProtoMember(1)] private readonly float[] _amplitudeValues;
		[ProtoIgnore] private IDemodulationSpectrumDataEntity _dataEntity;

		#endregion

		#region DataItem overrides

		public override DataType DataType
		{
			get { return DataType.Spectrum; }
		}

		#endregion

		public ISpectrumDataEntity Configuration
		{
			get { return GetConfiguration<ISpectrumDataEntity>(); }
			set { SetConfiguration(value); }
		}

		#region Interface ILantariaSpectrumDataItem

		#region Properties

		public bool HasPhase
		{
			get { return false; }
		}

		public bool IsFullSpectrum
		{
			get { return false; }
		}

		public override bool HasMeasurement
		{
			get { return _amplitudeValues != null; }
		}

		public int LinesCount
		{
			get { return HasMeasurement ? _amplitudeValues.Length : 0; }
		}

		/// <summary>
		/// One less than the number of amplitude values, because the axis runs from 0 up to the
		/// full bandwidth inclusive: 501 values give 500 lines.
		/// </summary>
		public int ConfiguredLinesCount
		{
			get
			{
				return LinesCount - 1;
			}
		}

		public float[] AmplitudeValues
		{
			get { return _amplitudeValues; }
		}

		public float[] FrequencyValues
		{
			get { return GetFrequencyValuesInAcquisitionSamplingMode(); }
		}

		public LantariaFrequencyLineValue[] Lines
		{
			get { return GetFrequencyLineValues(); }
		}

		public LantariaPolarValue[] PolarValues
		{
			get { return null; }
		}

		public LantariaPhasorValue[] PhaseLines
		{
			get { return null; }
		}

		public float[] PhaseValues
		{
			get { return null; }
		}

		#endregion

		#endregion

		#region Constructors

		public DemodulationSpectrumDataItem(IDemodulationSpectrumDataEntity dataEntity, DateTime timeStamp, DemodulationDataFlags dataFlags, float[] amplitudeValues, ISamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue)
			: base(dataEntity.Identifier, timeStamp, dataFlags, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue)
		{
			_dataEntity = dataEntity;
			_amplitudeValues = amplitudeValues;
		}

		public DemodulationSpectrumDataItem()
		{
		}

		#endregion

		#region Implementation of ILantariaSpectrumDataItem

		public bool CanGetAmplitudeValues()
		{
			return HasMeasurement;
		}

		/// <summary>
		/// Speed matters only for converting between modes, so a request in the acquisition mode
		/// needs nothing more.
		/// </summary>
		public bool CanGetFrequencyValues(SamplingMode samplingMode)
		{
			// Requires a measurement and either the same mode or a non-zero speed available.
			return HasMeasurement && (SamplingSettings.Mode == samplingMode || IsSpeedAvailable && !Speed.Equals(0));
		}

		/// <summary>
		/// Returns one frequency per amplitude, starting at 0. A different mode goes through
		/// GetFrequencyStep, which throws InvalidOperationException without speed and
		/// NotSupportedException for a mode pair it does not convert, so check
		/// CanGetFrequencyValues first.
		/// </summary>
		public float[] GetFrequencyValues(SamplingMode samplingMode)
		{
			if (!HasMeasurement) return null;
			if (SamplingSettings.Mode == samplingMode)
			{
				return GetFrequencyValuesInAcquisitionSamplingMode();
			}
			float frequencyStep = GetFrequencyStep(samplingMode);
			var samples = _amplitudeValues.Length;
			var frequencyValues = new float[samples];
			for (var sample = 0; sample < samples; sample++)
			{
				frequencyValues[sample] = sample * frequencyStep;
			}
			return frequencyValues;
		}

		#endregion Implementation

		#region private protected methods

		protected override T GetConfiguration<T>()
		{
			return _dataEntity as T ;
		}

		protected override void SetConfiguration<T>(T configuration)
		{
			_dataEntity = configuration as IDemodulationSpectrumDataEntity;
		}

		#endregion

		/// <summary>
		/// Bandwidth 1000 with 501 values gives a line size of 1000 / 500 = 2, so the frequencies
		/// are 0, 2, 4 … 1000.
		/// </summary>
		private float[] GetFrequencyValuesInAcquisitionSamplingMode()
		{
			if (!HasMeasurement) return null;
			var samples = _amplitudeValues.Length;
			var lineSize = SamplingSettings.Bandwidth / ConfiguredLinesCount;
			var frequencyValues = new float[samples];
			for (var sample = 0; sample < samples; sample++)
				frequencyValues[sample] = sample * lineSize;
			return frequencyValues;
		}

		private float GetFrequencyStep(SamplingMode samplingMode)
		{
			if(SamplingSettings.Mode == samplingMode)
			   return SamplingSettings.Bandwidth/ConfiguredLinesCount;
			if(!IsSpeedAvailable)
				throw new InvalidOperationException("Unable to calculate frequency values without speed.");
			var numberSamples = _amplitudeValues.Length;
			// Going from fixed-frequency to order-tracked divides by speed: bandwidth 1000, 501
			// samples and speed 25 give 1000 / (500 × 25) = 0.08. The reverse multiplies:
			// bandwidth 10, speed 25 and 501 samples give 10 × 25 / 500 = 0.5.
			switch (SamplingSettings.Mode)
			{
				case SamplingMode.FixedFrequency:
					if (samplingMode == SamplingMode.OrderTracked)
						return SamplingSettings.Bandwidth / ((numberSamples - 1) * Speed);
					break;
				case SamplingMode.OrderTracked:
					if (samplingMode == SamplingMode.FixedFrequency)
						return SamplingSettings.Bandwidth * Speed / (numberSamples - 1);
					break;
			}
			// Reached when the acquisition mode is neither of the two handled or the requested
			// mode has no conversion from it.
			throw new NotSupportedException();
		}
	}
}
