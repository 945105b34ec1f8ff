/*
 * Describes a demodulation spectrum whose frequency range, line count, sampling and default
 * display limits are derived on demand from the source waveform of the parent demodulation
 * provider. Window type and preferred rectifier are the only values stored through
 * GetValue/SetValue, and the static constructor registers them in a persistence definition chained
 * to DemodulationDataEntity's. HandleParentChainChanged keeps a subscription to the current source
 * waveform so that a change on it is re-raised as a change on this entity. The phase members
 * always return null or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Demodulation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public class DemodulationSpectrumDataEntity : DemodulationDataEntity, IDemodulationSpectrumDataEntity
	{
		private IWaveformDataEntity _sourceWaveformDataEntity;

		public static readonly PersistedElementDefinition<DemodulationSpectrumDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationSpectrumDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Spectrum;

		/// <summary>
		/// Measured data is always reported with the band RMS scaled-peak rectifier, whatever
		/// PreferredRectifier holds.
		/// </summary>
		public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

		[LocalizedDisplayName(typeof(Measurements), "Qualifier")]
		public sealed override Rectifier PreferredRectifier
		{
			get
			{
				return GetValue<Rectifier>(StringTable.Get(258927));
			}
			set
			{
				SetValue(value, StringTable.Get(258829));
			}
		}

		public ISamplingSettings Sampling => DemodulationProvider?.SourceWaveform?.Sampling;

		public bool IsFullSpectrum => false;

		public bool HasPhase => false;

		[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation), "WindowType")]
		public DemodulationWindowType WindowType
		{
			get
			{
				return GetValue<DemodulationWindowType>(StringTable.Get(258866));
			}
			set
			{
				SetValue(value, StringTable.Get(258879));
			}
		}

		public string WindowTypeInfo => LantariaLocalizationHelper.ConvertEnumValueToDisplayName(WindowType);

		public Rectifier PhasePreferredRectifier => null;

		public Rectifier PhaseMeasuredDataRectifier => null;

		public PhysicalValue PhaseMaxFullDisplayValue => null;

		public PhysicalValue PhaseMinFullDisplayValue => null;

		public int LineCount
		{
			get
			{
				// The line count is the source waveform's point count divided by 2.56, truncated
				// toward zero: 1024 points give 400 lines and 1000 points give 390 (1000 / 2.56 =
				// 390.6). Without a provider or source waveform it falls back to 1.
				if (DemodulationProvider?.SourceWaveform != null)
				{
					return (int)(DemodulationProvider.SourceWaveform.PointCount / 2.56f);
				}
				return 1;
			}
		}

		public override PhysicalValue DefaultMaxFullDisplayValue => DemodulationProvider?.SourceWaveform?.DefaultMaxFullDisplayValue;

		public override PhysicalValue DefaultMinFullDisplayValue
		{
			get
			{
				// The minimum is zero in the same unit as the derived maximum, or null when there
				// is no maximum.
				if (!(DefaultMaxFullDisplayValue != null))
				{
					return null;
				}
				return new PhysicalValue(0f, DefaultMaxFullDisplayValue.Unit, true);
			}
		}

		public PhysicalValue FrequencyMaxFullDisplayValue => DemodulationProvider?.SourceWaveform?.Sampling?.BandwidthPhysicalValue;

		public PhysicalValue FrequencyMinFullDisplayValue
		{
			get
			{
				// The lower frequency bound is zero Hertz for fixed-frequency sampling and zero
				// orders for order-tracked sampling. Any other mode throws NotSupportedException,
				// and null is returned when there are no sampling settings to inspect.
				if (DemodulationProvider?.SourceWaveform?.Sampling != null)
				{
					return DemodulationProvider.SourceWaveform.Sampling.Mode switch
					{
						SamplingMode.FixedFrequency => new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true), 
						SamplingMode.OrderTracked => new PhysicalValue(0f, SystemUnitsProvider.Units.Orders, true), 
						_ => throw new NotSupportedException(), 
					};
				}
				return null;
			}
		}

		/// <summary>
		/// The array always has one element, and that element is null when no provider or source
		/// waveform is present.
		/// </summary>
		public override IEnumerable<ILantariaEntity> SourceEntities => new IWaveformDataEntity[1] { DemodulationProvider?.SourceWaveform };

		public override string GetDefaultName()
		{
			return ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation.DefaultName_Spectrum;
		}

		public DemodulationSpectrumDataEntity(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Only newly created entities get auto-naming, a Hanning window and the band RMS
		/// rectifier. The Guid constructor, which the persistence factory uses, leaves these values
		/// to be loaded.
		/// </summary>
		public DemodulationSpectrumDataEntity()
		{
			base.IsAutoNaming = true;
			WindowType = DemodulationWindowType.Hanning;
			PreferredRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.Rms;
		}

		public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
		{
			return samplingMode switch
			{
				SamplingMode.FixedFrequency => SystemUnitsProvider.PhysicalQuantities.Frequency, 
				SamplingMode.OrderTracked => SystemUnitsProvider.PhysicalQuantities.TrackedFrequency, 
				_ => throw new NotSupportedException(), 
			};
		}

		public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();
			// The old subscription is removed before the parent is read again, so a moved entity
			// stops getting events from its former source waveform and is never subscribed twice.
			if (_sourceWaveformDataEntity != null)
			{
				_sourceWaveformDataEntity.PropertyChanged -= OnDemodulationSourceWaveformPropertyChanged;
			}
			_sourceWaveformDataEntity = (Parent as IDemodulationProvider)?.SourceWaveform;
			if (_sourceWaveformDataEntity != null)
			{
				_sourceWaveformDataEntity.PropertyChanged += OnDemodulationSourceWaveformPropertyChanged;
			}
		}

		private void OnDemodulationSourceWaveformPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == StringTable.Get(258802))
			{
				RaisePropertyChanged(StringTable.Get(258823));
			}
		}

		static DemodulationSpectrumDataEntity()
		{
			IPropertyDefinition<DemodulationSpectrumDataEntity>[] properties = new IPropertyDefinition<DemodulationSpectrumDataEntity>[2]
			{
				new ObjectDefinition<DemodulationSpectrumDataEntity, DemodulationWindowType>(StringTable.Get(258775), (DemodulationSpectrumDataEntity dataEntity) => dataEntity.WindowType, delegate(DemodulationSpectrumDataEntity dataEntity, DemodulationWindowType windowType)
				{
					dataEntity.WindowType = windowType;
				}, readOnly: true),
				new ObjectDefinition<DemodulationSpectrumDataEntity, Rectifier>(StringTable.Get(258780), (DemodulationSpectrumDataEntity dataEntity) => dataEntity.PreferredRectifier, delegate(DemodulationSpectrumDataEntity dataEntity, Rectifier preferredRectifier)
				{
					dataEntity.PreferredRectifier = preferredRectifier;
				}, readOnly: true)
			};
			// Instances are recreated through the Guid constructor, so loading does not apply the
			// defaults set by the parameterless constructor.
			PersistanceDefinition = new PersistedElementDefinition<DemodulationSpectrumDataEntity>(StringTable.Get(258727), properties, (Guid id) => new DemodulationSpectrumDataEntity(id), DemodulationDataEntity.PersistanceDefinition);
		}
	}
}
