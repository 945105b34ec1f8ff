using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing
{
	public abstract class XmxDynamicProcessing : XmxStaticDataEntityMonitoringConfigurationSection, IXmxMonitoringWaveformDataEntityOwner, IXmxMonitoringSpectrumDataEntityOwner, IDataEntityFrequencyDomainOwner, IDataEntityTimeDomainOwner, IXmxSpeedReferenceOwner
	{
		public new static readonly PersistedElementDefinition<XmxDynamicProcessing> PersistanceDefinition;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDynamicProcessing;

		public abstract XmxMeasurementMode MeasurementMode { get; }

		public virtual IEnumerable<DataEntityDomain> Domains
		{
			get
			{
				yield return DataEntityDomain.TimeDomain;
				yield return DataEntityDomain.FrequencyDomain;
				if (this is IDataEntityDcDomainOwner)
				{
					yield return DataEntityDomain.DcDomain;
				}
			}
		}

		public XmxDynamicProcessingBlockMonitoringSection MonitoringSection => Parent as XmxDynamicProcessingBlockMonitoringSection;

		public IXmxScalarDataEntity SpeedReference => MonitoringSection?.SpeedReference;

		public XmxSamplingSettings Sampling => MonitoringSection?.Sampling;

		ISamplingSettings ISamplingSettingsOwner.Sampling => Sampling;

		public MonitoringFrequencySpanParameters FrequencySpanParameters => MonitoringSection?.FrequencySpanParameters;

		public IMonitoringFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues => MonitoringSection?.FrequencySpanParametersValidationValues;

		public XmxWaveformDataEntity Waveform
		{
			get => GetValue<XmxWaveformDataEntity>(nameof(Waveform));
			private set => SetValue(value, nameof(Waveform));
		}

		public XmxSpectrumDataEntity Spectrum
		{
			get => GetValue<XmxSpectrumDataEntity>(nameof(Spectrum));
			private set => SetValue(value, nameof(Spectrum));
		}

		IXmxSpectrumDataEntity IXmxSpectrumDataEntityOwner.Spectrum => Spectrum;

		IXmxSpectrumDataEntity IXmxMonitoringSpectrumDataEntityOwner.Spectrum => Spectrum;

		ISpectrumDataEntity IMonitoringSpectrumDataEntityOwner.Spectrum => Spectrum;

		[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Samples))]
		public int PointCount
		{
			get => GetValue<int>(nameof(PointCount));
			set => SetValue(value, nameof(PointCount));
		}

		[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Lines))]
		public int LineCount
		{
			get => GetValue<int>(nameof(LineCount));
			set => SetValue(value, nameof(LineCount));
		}

		[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.DataEntities), nameof(Lantaria.Localization.Packages.Vm600.DataEntities.WindowType))]
		public XmxWindowType WindowType
		{
			get => GetValue<XmxWindowType>(nameof(WindowType));
			set => SetValue(value, nameof(WindowType));
		}

		public bool LineCountAvailable => true;

		public bool WindowTypeAvailable => true;

		public PhysicalQuantity PhysicalQuantity => InputChannel?.PhysicalQuantity;

		public virtual PhysicalQuantity TimeDomainPhysicalQuantity => PhysicalQuantity;

		public virtual PhysicalQuantity FrequencyDomainPhysicalQuantity => PhysicalQuantity;

		public virtual int IntegrationCount => 0;

		public override PhysicalValue HighPassCutOffFrequency => FrequencySpanParameters?.HighPassCutOffFrequency;

		public IEnumerable<IDomainStaticDataEntity> DomainStaticDataEntities => StaticDataEntities.OfType<IDomainStaticDataEntity>();

		public IEnumerable<IDomainStaticDataEntity> TimeDomainDataEntities => DomainStaticDataEntities.Where(e => e.DataEntityDomain == DataEntityDomain.TimeDomain);

		public IEnumerable<IDomainStaticDataEntity> FrequencyDomainDataEntities => DomainStaticDataEntities.Where(e => e.DataEntityDomain == DataEntityDomain.FrequencyDomain);

		public IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities => DomainStaticDataEntities.Where(e => e.DataEntityDomain == DataEntityDomain.DcDomain);

		protected XmxDynamicProcessing(Rectifier spectrumDefaultPreferredRectifier)
		{
			Initialize();
			Waveform = new XmxWaveformDataEntity { IsAutoNaming = true };
			Spectrum = new XmxSpectrumDataEntity(spectrumDefaultPreferredRectifier) { IsAutoNaming = true };
		}

		protected XmxDynamicProcessing(Guid id)
			: base(id)
		{
			Initialize();
		}

		private void Initialize()
		{
			WindowType = XmxWindowType.Hanning;
			DataEntities.AddCollection(StaticDataEntities);
		}

		public virtual bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType)
		{
			switch (domain)
			{
				case DataEntityDomain.TimeDomain:
				case DataEntityDomain.FrequencyDomain:
				case DataEntityDomain.DcDomain:
					outputType = DataAndOutputType.ScalarAmplitude;
					return true;
				default:
					outputType = DataAndOutputType.ScalarAmplitude;
					return false;
			}
		}

		public virtual FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod)
		{
			switch (calculationMethod)
			{
				case FrequencyDomainCalculationMethod.SingleFrequency:
					return new FrequencyDomainFrequencyParameters(SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak)
					{
						Averaging = new Averaging()
					};
				case FrequencyDomainCalculationMethod.Band:
					return new FrequencyDomainBandsParameters(calculationMethod, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak, FrequencySpanParameters.HighPassCutOffFrequency, FrequencySpanParameters.Bandwidth)
					{
						Averaging = new Averaging()
					};
				default:
					throw new ArgumentOutOfRangeException(nameof(calculationMethod), calculationMethod, null);
			}
		}

		public virtual TimeDomainParameters GetDefaultTimeDomainParameters()
		{
			return new TimeDomainParameters
			{
				Averaging = new Averaging(),
				Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms
			};
		}

		public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			if (InputChannel is not IDynamicInputChannel dynamicInputChannel)
			{
				return null;
			}
			return dynamicInputChannel.GetMaxFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
		{
			if (InputChannel is not IDynamicInputChannel dynamicInputChannel)
			{
				return null;
			}
			return dynamicInputChannel.GetMinFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
		}

		public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
		{
			return PhysicalQuantity;
		}

		public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
		{
		}

		public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
		{
			if (Waveform is TEntity waveform)
			{
				entities[waveform.Id] = waveform;
			}
			if (Spectrum is TEntity spectrum)
			{
				entities[spectrum.Id] = spectrum;
			}
			base.GetEntities(entities);
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (Waveform != null)
			{
				children.Add(Waveform);
			}
			if (Spectrum != null)
			{
				children.Add(Spectrum);
			}
			base.GetChildren(children);
		}

		static XmxDynamicProcessing()
		{
			PersistanceDefinition = new PersistedElementDefinition<XmxDynamicProcessing>(nameof(XmxDynamicProcessing), new IPropertyDefinition<XmxDynamicProcessing>[]
			{
				new ObjectDefinition<XmxDynamicProcessing, XmxWaveformDataEntity>(nameof(Waveform), p => p.Waveform, (p, w) => p.Waveform = w),
				new ObjectDefinition<XmxDynamicProcessing, XmxSpectrumDataEntity>(nameof(Spectrum), p => p.Spectrum, (p, s) => p.Spectrum = s),
				new ObjectDefinition<XmxDynamicProcessing, XmxWindowType>(nameof(WindowType), p => p.WindowType, (p, w) => p.WindowType = w),
				new ObjectDefinition<XmxDynamicProcessing, int>(nameof(PointCount), p => p.PointCount, (p, c) => p.PointCount = c),
				new ObjectDefinition<XmxDynamicProcessing, int>(nameof(LineCount), p => p.LineCount, (p, c) => p.LineCount = c)
			}, XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);
		}
	}
}
