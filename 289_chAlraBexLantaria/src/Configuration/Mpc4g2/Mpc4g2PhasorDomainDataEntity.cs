/*
 * Describes a phasor data entity that extends the static-domain entity with a phase and a
 * frequency scalar component and a fixed-limits alarm for each. The persistence definition stores
 * those four child objects and chains to the base definition. The id-only constructor serves that
 * definition's factory during loading, and the domain-parameters constructor builds the two
 * components in code. Alarm lookup, the alarm list, id renewal and rectifier choice defer to the
 * base class and add the phase and frequency cases.
 */
#nullable enable
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;
[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities), "PhasorDataEntity_Name")]
public class Mpc4g2PhasorDomainDataEntity : Mpc4g2StaticDomainDataEntity, IMpc4g2PhasorDataEntity, IPhasorDataEntity, IVectorDataEntity, IStaticDataEntity, IDataEntity, ILantariaEntity, IAlarmsOwner, IConfigurationNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml.IConfigurationSerializationReferenceable, ISupportAutoNaming, ch.AlraBex.Lantaria.Model.IElementDescriptor, System.ComponentModel.INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, ch.AlraBex.Lantaria.Persistance.Definitions.IIdentifiableDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinedObject, ch.AlraBex.Lantaria.Persistance.Definitions.IDefinitionCapableObject, IRenewIdAble, IFrequencyLineDataEntity, IMpc4g2VectorDataEntity, IMpc4g2StaticDataEntity, IMpc4g2DataEntity, IAlarmStaticDataEntity, ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner.IAlarmStateEntityOwner, ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner.IStateEntitiesOwner, ch.AlraBex.Lantaria.Common.Configuration.DataEntities.INumberedStaticDataEntity, ch.AlraBex.Lantaria.Common.Configuration.DataEntities.ICustomFullDisplayRangeDataEntity, IMpc4g2FrequencyLineDataEntity, IMpc4g2PhaseExtractedDataOwnerDataEntity, IMpc4g2FrequencyExtractedDataOwnerDataEntity
{
	// Each of the four entries is marked mandatory and pairs a getter with a setter lambda.
	// Because the lambdas are inside the class, they can use the private setters of the scalar
	// components. The factory calls the internal id constructor, which skips
	// InitializeScalarComponents, so a loaded entity gets its components from stored data. The
	// base definition is passed as the parent. DoNotCopyProperties leaves the three named
	// properties out of copies.
	public static readonly ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<Mpc4g2PhasorDomainDataEntity> PersistanceDefinition = new ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<Mpc4g2PhasorDomainDataEntity>(EmbeddedStrings.GetString(29185), new IPropertyDefinition<Mpc4g2PhasorDomainDataEntity>[4]
	{
		new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Mpc4g2PhasorDomainDataEntity, Mpc4g2PhaseFixedLimitsAlarm>(EmbeddedStrings.GetString(29648), (Mpc4g2PhasorDomainDataEntity fixedLimitsAlarm) => fixedLimitsAlarm.PhaseFixedLimitsAlarm, delegate(Mpc4g2PhasorDomainDataEntity fixedLimitsAlarm, Mpc4g2PhaseFixedLimitsAlarm phaseFixedLimitsAlarm)
        {
            fixedLimitsAlarm.PhaseFixedLimitsAlarm = phaseFixedLimitsAlarm;
        }, isMandatory: true),
		new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Mpc4g2PhasorDomainDataEntity, Mpc4g2FrequencyFixedLimitsAlarm>(EmbeddedStrings.GetString(30616), (Mpc4g2PhasorDomainDataEntity fixedLimitsAlarm) => fixedLimitsAlarm.FrequencyFixedLimitsAlarm, delegate(Mpc4g2PhasorDomainDataEntity fixedLimitsAlarm, Mpc4g2FrequencyFixedLimitsAlarm frequencyFixedLimitsAlarm)
        {
            fixedLimitsAlarm.FrequencyFixedLimitsAlarm = frequencyFixedLimitsAlarm;
        }, isMandatory: true),
		new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Mpc4g2PhasorDomainDataEntity, Mpc4g2ScalarComponent>(EmbeddedStrings.GetString(30067), (Mpc4g2PhasorDomainDataEntity t) => t.FrequencyScalarComponent, delegate(Mpc4g2PhasorDomainDataEntity entity, Mpc4g2ScalarComponent scalarComponent)
        {
            entity.FrequencyScalarComponent = scalarComponent;
        }, isMandatory: true),
		new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<Mpc4g2PhasorDomainDataEntity, Mpc4g2ScalarComponent>(EmbeddedStrings.GetString(31472), (Mpc4g2PhasorDomainDataEntity t) => t.PhaseScalarComponent, delegate(Mpc4g2PhasorDomainDataEntity entity, Mpc4g2ScalarComponent scalarComponent)
        {
            entity.PhaseScalarComponent = scalarComponent;
        }, isMandatory: true)
	}, (Guid id) => new Mpc4g2PhasorDomainDataEntity(id), Mpc4g2StaticDomainDataEntity.PersistanceDefinition).DoNotCopyProperties(EmbeddedStrings.GetString(31816), EmbeddedStrings.GetString(32839), EmbeddedStrings.GetString(33959));

	// The value is held in the base class's keyed store through GetValue and SetValue rather than
	// in a field.
	public Mpc4g2PhaseFixedLimitsAlarm PhaseFixedLimitsAlarm
	{
		get
		{
			return GetValue<Mpc4g2PhaseFixedLimitsAlarm>(EmbeddedStrings.GetString(26689));
		}
		set
		{
			SetValue(value, EmbeddedStrings.GetString(26657));
		}
	}

	public Mpc4g2FrequencyFixedLimitsAlarm FrequencyFixedLimitsAlarm
	{
		get
		{
			return GetValue<Mpc4g2FrequencyFixedLimitsAlarm>(EmbeddedStrings.GetString(27066));
		}
		set
		{
			SetValue(value, EmbeddedStrings.GetString(29342));
		}
	}

	// The private setter leaves this to InitializeScalarComponents and the persistence setter
	// lambda.
	public Mpc4g2ScalarComponent PhaseScalarComponent
	{
		get
		{
			return GetValue<Mpc4g2ScalarComponent>(EmbeddedStrings.GetString(29312));
		}
		private set
		{
			SetValue(value, EmbeddedStrings.GetString(29284));
		}
	}

	public Mpc4g2ScalarComponent FrequencyScalarComponent
	{
		get
		{
			return GetValue<Mpc4g2ScalarComponent>(EmbeddedStrings.GetString(29265));
		}
		private set
		{
			SetValue(value, EmbeddedStrings.GetString(29227));
		}
	}

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2PhasorDataEntity;

	public override DataType DataType => DataType.Phasor;

	protected override ScalarComponentDimension PrimaryScalarComponentDimension => ScalarComponentDimension.Amplitude;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override IEnumerable<IAlarm> SpecificAlarms
	{
		get
		{
			// The list starts with the base class's alarms, followed by amplitude, phase and
			// frequency in that order. DoIfNotNull adds only the alarms that are present, so a
			// missing alarm leaves no null entry.
			List<IAlarm> list = new List<IAlarm>(base.SpecificAlarms);
			AmplitudeFixedLimitsAlarm.DoIfNotNull(list.Add);
			PhaseFixedLimitsAlarm.DoIfNotNull(list.Add);
			FrequencyFixedLimitsAlarm.DoIfNotNull(list.Add);
			return list;
		}
	}

	#region IPhasorDataEntity Members

	// Yields null when EntityOwner is null.
	public PhysicalQuantity? PhasePhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Phase, this);

	// Uses the same rectifier that GetMeasuredDataRectifier returns for Phase.
	public Rectifier PhasePreferredRectifier => PhaseMeasuredDataRectifier;

	public PhysicalValue? PhaseMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Phase);

	public PhysicalValue? PhaseMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Phase);

	public PhysicalValue? XMaxFullDisplayValue => MaxFullDisplayValue;

	// Mirrors the maximum around zero, so both axes get a symmetric range. For example, a
	// MaxFullDisplayValue of 10 gives a minimum of -10, and a null maximum stays null.
	public PhysicalValue? XMinFullDisplayValue => MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f;

	public PhysicalValue? YMaxFullDisplayValue => MaxFullDisplayValue;

	public PhysicalValue? YMinFullDisplayValue => MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1f;

	#endregion

	#region IFrequencyLineDataEntity Members

	public PhysicalQuantity? FrequencyPhysicalQuantity => EntityOwner?.GetDefaultPhysicalQuantity(ScalarComponentDimension.Frequency, this);

	public PhysicalValue? FrequencyMaxFullDisplayValue => GetDefaultMaxFullDisplayValue(ScalarComponentDimension.Frequency);

	public PhysicalValue? FrequencyMinFullDisplayValue => GetDefaultMinFullDisplayValue(ScalarComponentDimension.Frequency);

	#endregion

	// Builds a new array on each read, in the order amplitude, phase, frequency. An entry is null
	// if its component has not been set.
	public override IEnumerable<Mpc4g2ScalarComponent> ScalarComponents => new Mpc4g2ScalarComponent[3] { AmplitudeScalarComponent, PhaseScalarComponent, FrequencyScalarComponent };

	// Set once when the object is created and not part of the persistence definition.
	public Rectifier PhaseMeasuredDataRectifier { get; } = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

	// The getter always returns VectorAmplitudePhase, and assigning a value does not change it.
	public override DataAndOutputType OutputType
	{
		get
		{
			return DataAndOutputType.VectorAmplitudePhase;
		}
		set
		{
		}
	}

	// Used by the persistence factory. No scalar components are created here, because loading sets
	// them through the definition's setters.
	internal Mpc4g2PhasorDomainDataEntity(Guid id)
		: base(id)
	{
	}

	// Builds an entity in code and creates its phase and frequency components right away.
	public Mpc4g2PhasorDomainDataEntity(IDomainParameters domainParameters)
		: base(domainParameters)
	{
		InitializeScalarComponents();
	}

	public override bool TryGetAlarm(ScalarComponentDimension dimension, out Mpc4g2FixedLimitsAlarm alarm)
	{
		// The base class answers first for the dimensions it owns. Only when it reports no alarm
		// are Phase and Frequency checked here.
		if (base.TryGetAlarm(dimension, out alarm))
		{
			return true;
		}
		switch (dimension)
		{
		case ScalarComponentDimension.Phase:
			alarm = PhaseFixedLimitsAlarm;
			// Returns false when the alarm slot is empty, even though the dimension matched.
			return alarm != null;
		case ScalarComponentDimension.Frequency:
			alarm = FrequencyFixedLimitsAlarm;
			return alarm != null;
		default:
			// Any other dimension clears the out value so the caller never sees a leftover alarm.
			alarm = null;
			return false;
		}
	}

	public override void RenewIds()
	{
		// The base class's ids are renewed first, then each present child alarm renews its own.
		base.RenewIds();
		this.PhaseFixedLimitsAlarm.DoIfNotNull(delegate(Mpc4g2PhaseFixedLimitsAlarm a)
		{
            a.RenewIds();
		});
		this.FrequencyFixedLimitsAlarm.DoIfNotNull(delegate(Mpc4g2FrequencyFixedLimitsAlarm a)
		{
            a.RenewIds();
		});
	}

	internal override Rectifier GetMeasuredDataRectifier(ScalarComponentDimension dimension)
	{
		switch (dimension)
		{
		case ScalarComponentDimension.Phase:
		// Orientation falls through to Phase and shares the phase rectifier. Every other dimension
		// uses the base class's choice.
		case ScalarComponentDimension.Orientation:
			return PhaseMeasuredDataRectifier;
		default:
			return base.GetMeasuredDataRectifier(dimension);
		}
	}

	private void InitializeScalarComponents()
	{
		// Called only from the public constructor.
		PhaseScalarComponent = new Mpc4g2ScalarComponent(1, ScalarComponentDimension.Phase);
		FrequencyScalarComponent = new Mpc4g2ScalarComponent(2, ScalarComponentDimension.Frequency);
	}
}
