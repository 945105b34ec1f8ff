/*
 * Abstract base for the Mpc4g2 boolean entities. These are leaf configuration nodes shown only in
 * the hardware view. They take their activity from the parent unless overridden and leave the type
 * name and device to subclasses. Its persistence definition adds no properties and chains to the
 * configuration node definition.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2BooleanEntity : ConfigurationNode, IBooleanEntity, IConfigurationSerializationReferenceable
	{
		/// <summary>
		/// Supplies no factory; subclass definitions chain to this one and provide their own
		/// factories.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2BooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2BooleanEntity>("Mpc4g2BooleanEntity", new IPropertyDefinition<Mpc4g2BooleanEntity>[0], global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.PersistanceDefinition, null);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BooleanEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Exposes the node Id unchanged as the definition identifier.
		/// </summary>
		public Guid DefinitionId => base.Id;

		public abstract string TypeName { get; }

        /// <summary>
        /// Reads the stored Parent value, and the attribute declares that this property depends on
        /// Parent.
        /// </summary>
        [DependsOnProperty("Parent")]
        public IConfigurationNode ConfigurationNode => GetValue<IConfigurationNode>("Parent");

        public override bool IsActive => base.Parent.IsActive;

        public abstract IDevice Device { get; }

        protected Mpc4g2BooleanEntity()
		{
		}

		internal Mpc4g2BooleanEntity(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Adds no children, so these entities end their branch of the configuration tree.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		/// <summary>
		/// Hidden from every view other than Hardware.
		/// </summary>
		protected override bool IsInView(ConfigurationView view)
		{
			return view.Equals(ConfigurationView.Hardware);
		}
	}
}
