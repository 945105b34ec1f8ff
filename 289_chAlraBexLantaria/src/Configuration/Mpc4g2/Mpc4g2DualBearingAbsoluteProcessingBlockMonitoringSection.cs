using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection : Mpc4g2StaticDataEntityMonitoringConfigurationSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection>(nameof(Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection), new IPropertyDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection>[]
	{
		new CollectionDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection, IDataEntity>(nameof(StaticDataEntities), s => s.StaticDataEntities, (s, e) => s.StaticDataEntities.Add(e), (s, e) => s.StaticDataEntities.Remove(e))
	}, Mpc4g2StaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection;

	public override string Name
	{
		get => Lantaria.Localization.Packages.Common.Base.MonitoringSection;
		set
		{
		}
	}

	public Mpc4g2ProcessingBlock XProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock;

	public Mpc4g2ProcessingBlock YProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock;

	protected Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection()
	{
		Initialize();
	}

	protected Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection(Guid id)
		: base(id)
	{
		Initialize();
	}

	private void Initialize()
	{
		StaticDataEntities = [];
		DataEntities.AddCollection(StaticDataEntities);
	}

	public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		return dimension == ScalarComponentDimension.Y ? YProcessingBlock?.InputChannel?.PhysicalQuantity : XProcessingBlock?.InputChannel?.PhysicalQuantity;
	}

	public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
	{
		foreach (TEntity entity in StaticDataEntities.OfType<TEntity>())
		{
			entities[entity.Id] = entity;
		}
	}

	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return (XProcessingBlock?.InputChannel as IDynamicInputChannel)?.GetMaxFullDisplayValue(0, HighPassCutOffFrequency, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return (XProcessingBlock?.InputChannel as IDynamicInputChannel)?.GetMinFullDisplayValue(0, HighPassCutOffFrequency, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		children.AddRange(StaticDataEntities.OfType<IConfigurationNode>());
	}
}
