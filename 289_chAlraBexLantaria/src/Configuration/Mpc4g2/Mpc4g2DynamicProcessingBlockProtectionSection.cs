using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using FrequencySpanParameters = ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.FrequencySpanParameters;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DynamicProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection, IMpc4g2SpeedReferenceOwner, ISamplingSettingsOwner, global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global.IMpc4g2OrderTrackedSamplingSettingsOwner
{
	private static readonly PhysicalValue _defaultHighPassFrequency = new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz, true);

	private static readonly PhysicalValue _defaultLowPassFrequency = new PhysicalValue(10000f, SystemUnitsProvider.Units.Hertz, true);

	public static readonly PersistedElementDefinition<Mpc4g2DynamicProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DynamicProcessingBlockProtectionSection>(nameof(Mpc4g2DynamicProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2DynamicProcessingBlockProtectionSection>[]
	{
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, Mpc4g2ScalarDomainDataEntity>(nameof(DataEntity), s => s.DataEntity, (s, e) => s.DataEntity = e),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, Mpc4g2SpectrumDataEntity>(nameof(Spectrum), s => s.Spectrum, (s, e) => s.Spectrum = e),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, FrequencySpanParameters>(nameof(FrequencySpanParameters), s => s.FrequencySpanParameters, (s, p) => s.FrequencySpanParameters = p),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, Mpc4g2SamplingSettings>(nameof(Sampling), s => s.Sampling, (s, p) => s.Sampling = p),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, IMpc4g2ScalarDataEntity>(nameof(SpeedReference), s => s.SpeedReference, (s, r) => s.SpeedReference = r, false),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, Mpc4g2WindowType>(nameof(WindowType), s => s.WindowType, (s, w) => s.WindowType = w),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, int>(nameof(LineCount), s => s.LineCount, (s, c) => s.LineCount = c),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, int>(nameof(WaveformAverageNumber), s => s.WaveformAverageNumber, (s, n) => s.WaveformAverageNumber = n, true),
		new ObjectDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, PhysicalValueRange>(nameof(SpeedLimit), s => s.SpeedLimit, (s, l) => s.SpeedLimit = l, true),
		new CollectionDefinition<Mpc4g2DynamicProcessingBlockProtectionSection, IDataEntity>(nameof(StaticDataEntities), s => s.StaticDataEntities, (s, e) => s.StaticDataEntities.Add(e), (s, e) => s.StaticDataEntities.Remove(e))
	}, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

	private LantariaObservableCollection<IDataEntity> _staticDataEntities = new LantariaObservableCollection<IDataEntity>();

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override string Name
	{
		get => Lantaria.Localization.Packages.Common.Base.ProtectionSection;
		set
		{
		}
	}

	public override LantariaObservableCollection<IDataEntity> StaticDataEntities
	{
		get => _staticDataEntities;
		set
		{
			_staticDataEntities = value ?? new LantariaObservableCollection<IDataEntity>();
			RaisePropertyChanged(nameof(StaticDataEntities));
		}
	}

	public Mpc4g2ScalarDomainDataEntity DataEntity
	{
		get => GetValue<Mpc4g2ScalarDomainDataEntity>(nameof(DataEntity));
		set => SetValue(value, nameof(DataEntity));
	}

	public Mpc4g2SpectrumDataEntity Spectrum
	{
		get => GetValue<Mpc4g2SpectrumDataEntity>(nameof(Spectrum));
		private set => SetValue(value, nameof(Spectrum));
	}

	public FrequencySpanParameters FrequencySpanParameters
	{
		get => GetValue<FrequencySpanParameters>(nameof(FrequencySpanParameters));
		set => SetValue(value, nameof(FrequencySpanParameters));
	}

	public Mpc4g2SamplingSettings Sampling
	{
		get => GetValue<Mpc4g2SamplingSettings>(nameof(Sampling));
		set => SetValue(value, nameof(Sampling));
	}

	ISamplingSettings ISamplingSettingsOwner.Sampling => Sampling;

	[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks), nameof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ReferenceSpeed))]
	public IMpc4g2ScalarDataEntity SpeedReference
	{
		get => GetValue<IMpc4g2ScalarDataEntity>(nameof(SpeedReference));
		set => SetValue(value, nameof(SpeedReference));
	}

	[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.DataEntities), nameof(Lantaria.Localization.Packages.Vm600.DataEntities.WindowType))]
	public Mpc4g2WindowType WindowType
	{
		get => GetValue<Mpc4g2WindowType>(nameof(WindowType));
		set => SetValue(value, nameof(WindowType));
	}

	[LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Common.Base), nameof(Lantaria.Localization.Packages.Common.Base.Lines))]
	public int LineCount
	{
		get => GetValue<int>(nameof(LineCount));
		set => SetValue(value, nameof(LineCount));
	}

	public PhysicalValueRange SpeedLimit
	{
		get => GetValue<PhysicalValueRange>(nameof(SpeedLimit));
		set => SetValue(value, nameof(SpeedLimit));
	}

	public PhysicalQuantity SpeedLimitPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

	public int PointsPerRotation => (int)Math.Round(Sampling.Rate);

	public int WaveformAverageNumber
	{
		get => GetValue<int>(nameof(WaveformAverageNumber));
		set => SetValue(value, nameof(WaveformAverageNumber));
	}

	public virtual IEnumerable<DataEntityDomain> Domains => new[] { DataEntityDomain.TimeDomain, DataEntityDomain.FrequencyDomain };

	public virtual bool FrequencySpanIso2954CompatibleAvailable => false;

	public virtual bool FrequencySpanNotchFilterAvailable => false;

	public virtual bool FrequencySpanHighPassAvailable => true;

	public IEnumerable<float> OrderTrackedAvailablePointsPerRotationValues => Mpc4g2SamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES;

	public override PhysicalValue HighPassCutOffFrequency => FrequencySpanParameters != null && FrequencySpanParameters.HighPassEnabled ? FrequencySpanParameters.HighPassCutOffFrequency : null;

	protected Mpc4g2DynamicProcessingBlockProtectionSection(Rectifier spectrumDefaultPreferredRectifier)
	{
		Initialize();
		WindowType = Mpc4g2WindowType.Hanning;
		FrequencySpanParameters = new Mpc4g2FrequencySpanParameters(true, _defaultHighPassFrequency, true, _defaultLowPassFrequency, Mpc4g2BandFiltering.DefaultFilterSlope, Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation.FirstOrDefault(), null);
		Sampling = new Mpc4g2SamplingSettings(SamplingMode.LowPass, _defaultLowPassFrequency.Value);
		SpeedLimit = new PhysicalValueRange(300f, 6000f, SystemUnitsProvider.Units.RevolutionPerMinute).ConvertTo(SpeedLimitPhysicalQuantity.DefaultUnit);
		WaveformAverageNumber = 3;
		DataEntity = new Mpc4g2ScalarDomainDataEntity(new TimeDomainParameters { Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms })
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 0
		};
		Spectrum = new Mpc4g2SpectrumDataEntity(spectrumDefaultPreferredRectifier)
		{
			IsAutoNaming = true
		};
	}

	protected Mpc4g2DynamicProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
		Initialize();
	}

	private void Initialize()
	{
		DataEntities.AddCollection(StaticDataEntities);
	}

	public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		return PhysicalQuantity;
	}

	public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
	{
		foreach (TEntity entity in GetDataEntities().OfType<TEntity>())
		{
			entities[entity.Id] = entity;
		}
	}

	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return (InputChannel as IDynamicInputChannel)?.GetMaxFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return (InputChannel as IDynamicInputChannel)?.GetMinFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		DataEntity.DoIfNotNull(children.Add);
		Spectrum.DoIfNotNull(children.Add);
		children.AddRange(StaticDataEntities.OfType<IConfigurationNode>());
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		if (propertyName == nameof(DataEntity) || propertyName == nameof(Spectrum))
		{
			if (previousValue is IDataEntity previousEntity)
			{
				DataEntities.RemoveItem(previousEntity);
			}
			if (newValue is IDataEntity newEntity)
			{
				DataEntities.AddItem(newEntity);
			}
		}
	}
}
