/*
 * Represents one shared device-level signal, chosen by a persisted Mpc4g2CommonBooleanEntityType,
 * as a boolean entity directly under an Mpc4g2Device. The type value, localized, supplies both the
 * type name and the name, and it takes part in equality. Activity follows the device. The entity
 * is always accepted as a logical function or relay input.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2CommonBooleanEntity : Mpc4g2BooleanEntity, ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ILogicalFunctionInput, IRelayInput
	{
		/// <summary>
		/// CommonBooleanEntityType is the single persisted property and counts for equality, so
		/// entities of different types under one device compare as different.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2CommonBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2CommonBooleanEntity>("Mpc4g2CommonBooleanEntity", new IPropertyDefinition<Mpc4g2CommonBooleanEntity>[1]
		{
			new ObjectDefinition<Mpc4g2CommonBooleanEntity, Mpc4g2CommonBooleanEntityType>("CommonBooleanEntityType", (Mpc4g2CommonBooleanEntity e) => e.CommonBooleanEntityType, delegate(Mpc4g2CommonBooleanEntity e, Mpc4g2CommonBooleanEntityType commonBooleanEntityType)
			{
				e.CommonBooleanEntityType = commonBooleanEntityType;
			}, isRequiredForEquality: true)
		}, (Guid id) => new Mpc4g2CommonBooleanEntity(id), Mpc4g2BooleanEntity.PersistanceDefinition);

		protected override Common.Configuration.ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2CommonBooleanEntity;

		public Mpc4g2CommonBooleanEntityType CommonBooleanEntityType { get; set; }

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// IsActive and SerializationDisplayedIdentifier dereference Device, so the parent must be
		/// an Mpc4g2Device; any other parent type makes the cast yield null.
		/// </summary>
		public override IDevice Device => Parent as Mpc4g2Device;

		public override bool IsActive => Device.IsActive;

		/// <summary>
		/// Derived from the enum value, so the type name varies per instance rather than per class.
		/// </summary>
		public override string TypeName => CommonBooleanEntityType.GetLocalizedString();

		public override string Name => TypeName;

		public override string SerializationDisplayedIdentifier => Device.GetStringHierarchy(Common.Configuration.ConfigurationView.Hardware, true, false, false, out _) + "/" + TypeName;

		public bool IsSupportedForLogicalFunctionInput => true;

		public bool IsSupportedForRelayInput => true;

		/// <summary>
		/// Creation with a chosen type is internal to the assembly. The Guid constructor below
		/// serves the persistence factory and leaves the type at its default until the public
		/// setter assigns it.
		/// </summary>
		internal Mpc4g2CommonBooleanEntity(Mpc4g2CommonBooleanEntityType commonBooleanEntityType)
		{
			CommonBooleanEntityType = commonBooleanEntityType;
		}

		internal Mpc4g2CommonBooleanEntity(Guid id)
			: base(id)
		{
		}
	}
}
