/*
 * Represents a device's card-locked signal as a boolean entity that is always accepted as a
 * logical function or relay input. It stores no properties and takes its device and activity
 * straight from its parent. It uses the localized type name both as its name and as the suffix of
 * its hardware-path serialization identifier.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2CardLockedBooleanEntity : Mpc4g2BooleanEntity, ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ILogicalFunctionInput, IRelayInput
	{
		/// <summary>
		/// Adds no properties; the factory recreates the entity from its Guid through the internal
		/// constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2CardLockedBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CardLockedBooleanEntity>("Mpc4g2CardLockedBooleanEntity", new IPropertyDefinition<Mpc4g2CardLockedBooleanEntity>[0], (Guid id) => new Mpc4g2CardLockedBooleanEntity(id), Mpc4g2BooleanEntity.PersistanceDefinition);

		protected override Common.Configuration.ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CardLockedBooleanEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string TypeName => Lantaria.Vm600.Properties.Resources.Mpc4g2CardLockedBooleanEntity_TypeName;

		public override string Name => TypeName;

		public override string SerializationDisplayedIdentifier => Device.GetStringHierarchy(Common.Configuration.ConfigurationView.Hardware, true, false, false, out _) + "/" + TypeName;

		public override bool IsActive => Parent.IsActive;

		/// <summary>
		/// The parent itself is cast to the device, so this entity is expected to sit directly
		/// under its device.
		/// </summary>
		public override IDevice Device => Parent as IDevice;

		/// <summary>
		/// Unconditional: unlike the measurement-input entities, neither this entity's nor the
		/// device's disabled state is consulted.
		/// </summary>
		public bool IsSupportedForLogicalFunctionInput => true;

		public bool IsSupportedForRelayInput => true;

		public Mpc4g2CardLockedBooleanEntity()
		{
		}

		internal Mpc4g2CardLockedBooleanEntity(Guid id)
			: base(id)
		{
		}
	}
}
