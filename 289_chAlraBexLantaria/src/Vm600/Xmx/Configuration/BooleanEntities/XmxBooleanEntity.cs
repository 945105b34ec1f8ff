/*
 * Abstract base for boolean entities on XMX hardware, a leaf configuration node with no children
 * that only shows in the hardware view. Its persistence definition adds no properties of its own
 * and chains to ConfigurationNode's, and the derived entities chain their definitions to this one.
 * Activity follows the parent unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BooleanEntities
{
    public abstract class XmxBooleanEntity : ConfigurationNode, IBooleanEntity, IConfigurationSerializationReferenceable
    {
        public static readonly PersistedElementDefinition<XmxBooleanEntity> PersistanceDefinition;

        public abstract string TypeName { get; }

        public abstract IDevice Device { get; }

        protected override ConfigurationNodeType NodeType
        {
            get { return XmxConfigurationNodeTypeProvider.XmxBooleanEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Reuses the node's own Id, so the definition id and the node id are always the same.
        /// </summary>
        public Guid DefinitionId
        {
            get { return Id; }
        }

        [DependsOnProperty(nameof(Parent))]
        public IConfigurationNode ConfigurationNode
        {
            get { return GetValue<IConfigurationNode>(); }
        }

        /// <summary>
        /// Reads the parent directly, so a node with no parent throws here; the derived classes
        /// override this to follow the node they depend on.
        /// </summary>
        public override bool IsActive => Parent.IsActive;

        protected XmxBooleanEntity()
        {
        }

        internal XmxBooleanEntity(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Adds nothing, which keeps every XMX boolean entity a leaf in the configuration tree.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <summary>
        /// The node appears only in the hardware view and is hidden in every other view.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return view.Equals(ConfigurationView.Hardware);
        }

        static XmxBooleanEntity()
        {
            // The empty property array means only the inherited ConfigurationNode properties are
            // persisted.
            PersistanceDefinition = new PersistedElementDefinition<XmxBooleanEntity>(nameof(XmxBooleanEntity),
                new IPropertyDefinition<XmxBooleanEntity>[]
                {
                }, global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode.PersistanceDefinition);
        }
    }
}
