using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection, IMpc4g2SpeedReferenceOwner, ISpeedReferenceOwner
{
	public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection>(nameof(Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection), new IPropertyDefinition<Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection>[]
	{
		new ObjectDefinition<Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection, Mpc4g2DualSensorNokCheckBooleanEntity>(nameof(SensorNotOkCheckBooleanEntity), s => s.SensorNotOkCheckBooleanEntity, (s, e) => s.SensorNotOkCheckBooleanEntity = e)
	}, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override string Name
	{
		get => Lantaria.Localization.Packages.Common.Base.ProtectionSection;
		set
		{
		}
	}

	public Mpc4g2DualSensorNokCheckBooleanEntity SensorNotOkCheckBooleanEntity
	{
		get => GetValue<Mpc4g2DualSensorNokCheckBooleanEntity>(nameof(SensorNotOkCheckBooleanEntity));
		set => SetValue(value, nameof(SensorNotOkCheckBooleanEntity));
	}

	public Mpc4g2ShaftRelativeProcessingBlock XProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2ShaftRelativeProcessingBlock;

	public Mpc4g2BearingAbsoluteVibrationProcessingBlock YProcessingBlock => (ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock as Mpc4g2BearingAbsoluteVibrationProcessingBlock;

	public IMpc4g2ScalarDataEntity SpeedReference => XProcessingBlock?.Protection?.SpeedReference ?? YProcessingBlock?.Protection?.SpeedReference;

	public IEnumerable<DataEntityDomain> Domains => XProcessingBlock?.Protection?.Domains ?? Enumerable.Empty<DataEntityDomain>();

	public override LantariaObservableCollection<IDataEntity> StaticDataEntities
	{
		get => new LantariaObservableCollection<IDataEntity>();
		set
		{
		}
	}

	protected Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection()
	{
		SensorNotOkCheckBooleanEntity = new Mpc4g2DualSensorNokCheckBooleanEntity();
	}

	protected Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}

	public void SetFrequencySpanParametersToSingleChannels(Common.Configuration.FrequencySpan.FrequencySpanParameters frequencySpanParameters)
	{
		XProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
		YProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
	}

	public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		return dimension == ScalarComponentDimension.Y ? YProcessingBlock?.PhysicalQuantity : XProcessingBlock?.PhysicalQuantity;
	}

	public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
	{
		if (SensorNotOkCheckBooleanEntity is TEntity entity)
		{
			entities[entity.Id] = entity;
		}
	}

	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return XProcessingBlock?.Protection?.GetMaxFullDisplayValue(dataEntity, useAcMeasurementRange, convertToEngineeringUnit);
	}

	public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		return XProcessingBlock?.Protection?.GetMinFullDisplayValue(dataEntity, rectifier, useAcMeasurementRange, convertToEngineeringUnit);
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		SensorNotOkCheckBooleanEntity.DoIfNotNull(children.Add);
	}
}
