/*
 * Models one limit of its parent Mpc4g2 alarm as a boolean entity. It persists only that limit and
 * takes its device, scalar component, activity and hardware path from the parent alarm. Its
 * persistence definition chains to the measurement-input base definition and rebuilds instances
 * through the Guid constructor. Whether it may feed logical functions or relays depends on its own
 * disabled flag, the alarm's disabled flag, and whether the alarm has this limit disabled.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2AlarmBooleanEntity : Mpc4g2MeasurementInputBooleanEntity
	{
		/// <summary>
		/// Limit is the only property this definition adds, and it counts for equality, so entities
		/// that differ only in their limit compare as different. The setter delegate can assign
		/// Limit despite its private setter because it is declared inside the class.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2AlarmBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AlarmBooleanEntity>("Mpc4g2AlarmBooleanEntity", new IPropertyDefinition<Mpc4g2AlarmBooleanEntity>[1]
		{
			new ObjectDefinition<Mpc4g2AlarmBooleanEntity, AlarmBooleanEntityLimit>("Limit", (Mpc4g2AlarmBooleanEntity e) => e.Limit, delegate(Mpc4g2AlarmBooleanEntity e, AlarmBooleanEntityLimit limit)
			{
				e.Limit = limit;
			}, isRequiredForEquality: true)
		}, (Guid id) => new Mpc4g2AlarmBooleanEntity(id), Mpc4g2MeasurementInputBooleanEntity.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AlarmBooleanEntity;

		/// <summary>
		/// Null when the parent is not an IMpc4g2Alarm; every member below except ScalarComponent
		/// dereferences it without a check, so the entity expects to sit under an alarm.
		/// </summary>
		public IMpc4g2Alarm Alarm => base.Parent as IMpc4g2Alarm;

		public AlarmBooleanEntityLimit Limit { get; private set; }

		/// <summary>
		/// Three checks in order: this entity disabled, the alarm disabled, then this limit
		/// disabled on the alarm; any one makes the result false. Example: entity and alarm both
		/// enabled, but the alarm reports Limit disabled, so the result is false.
		/// </summary>
		private bool IsSupportedForInput
		{
			get
			{
				if (base.IsDisabled)
				{
					return false;
				}
				if (Alarm.IsDisabled)
				{
					return false;
				}
				if (Alarm.IsLimitDisabled(Limit))
				{
					return false;
				}
				return true;
			}
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override Mpc4g2ScalarComponent ScalarComponent => Alarm?.ScalarComponent;

		public override string TypeName => Lantaria.Vm600.Properties.Resources.Mpc4g2AlarmBooleanEntity_TypeName;

		public override string Name => Limit.GetLocalizedString();

		public override string SerializationDisplayedIdentifier => Alarm.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _) + "/" + Limit.GetLocalizedString();

		/// <summary>
		/// Unlike IsSupportedForInput, this ignores the entity's own disabled flag: it is true only
		/// when the alarm is active and has not disabled this limit.
		/// </summary>
		public override bool IsActive
		{
			get
			{
				if (Alarm.IsActive)
				{
					return !Alarm.IsLimitDisabled(Limit);
				}
				return false;
			}
		}

		public override IDevice Device => Alarm.DataEntity.ProcessingBlock.Device;

		public override bool IsSupportedForLogicalFunctionInput => IsSupportedForInput;

		public override bool IsSupportedForRelayInput => IsSupportedForInput;

		/// <summary>
		/// Leaves Limit at its default; only the public constructor sets it directly.
		/// </summary>
		internal Mpc4g2AlarmBooleanEntity()
		{
		}

		public Mpc4g2AlarmBooleanEntity(AlarmBooleanEntityLimit limit)
		{
			Limit = limit;
		}

		/// <summary>
		/// The persistence factory calls this constructor.
		/// </summary>
		internal Mpc4g2AlarmBooleanEntity(Guid id)
			: base(id)
		{
		}
	}
}
