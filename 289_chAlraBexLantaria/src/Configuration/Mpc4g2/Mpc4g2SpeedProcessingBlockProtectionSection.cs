using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract partial class Mpc4g2SpeedProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection
{
	public new static readonly PersistedElementDefinition<Mpc4g2SpeedProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SpeedProcessingBlockProtectionSection>(nameof(Mpc4g2SpeedProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2SpeedProcessingBlockProtectionSection>[]
	{
		new ObjectDefinition<Mpc4g2SpeedProcessingBlockProtectionSection, Mpc4g2ScalarDomainDataEntity>(nameof(DataEntity), s => s.DataEntity, (s, e) => s.DataEntity = e),
		new CollectionDefinition<Mpc4g2SpeedProcessingBlockProtectionSection, Mpc4g2GearRatio>(nameof(GearRatios), s => s.GearRatios, (s, r) => s.GearRatios.Add(r), (s, r) => s.GearRatios.Remove(r))
	}, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SpeedProcessingBlockProtectionSection;

	public override string Name
	{
		get => Lantaria.Localization.Packages.Common.Base.ProtectionSection;
		set
		{
		}
	}

	public Mpc4g2ScalarDomainDataEntity DataEntity
	{
		get => GetValue<Mpc4g2ScalarDomainDataEntity>(nameof(DataEntity));
		set => SetValue(value, nameof(DataEntity));
	}

	public override LantariaObservableCollection<IDataEntity> StaticDataEntities
	{
		get => new LantariaObservableCollection<IDataEntity>(new IDataEntity[] { DataEntity }.Where(e => e != null));
		set => DataEntity = value?.OfType<Mpc4g2ScalarDomainDataEntity>().FirstOrDefault();
	}

	protected Mpc4g2SpeedProcessingBlockProtectionSection()
	{
		DataEntity = new Mpc4g2ScalarDomainDataEntity(new DcDomainParameters(SystemUnitsProvider.PhysicalQuantities.RotationSpeed))
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 0
		};
	}

	protected Mpc4g2SpeedProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}

	public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		return SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
	}

	public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
	{
		if (DataEntity is TEntity entity)
		{
			entities[entity.Id] = entity;
		}
	}

	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return null;
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return null;
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		DataEntity.DoIfNotNull(children.Add);
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		if (propertyName == nameof(DataEntity))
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
