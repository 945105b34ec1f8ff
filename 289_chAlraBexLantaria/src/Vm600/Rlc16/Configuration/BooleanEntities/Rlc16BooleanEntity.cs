/*
 * Abstract base for boolean entities that sit as leaves in the configuration tree and can be
 * referenced, for example as a relay input. A static constructor registers the persistence
 * definition on top of the base node's definition. At run time the entity reports its Id as
 * DefinitionId and its Parent as its configuration node. It takes its activity from that parent
 * and shows up only in the Hardware view. Subclasses supply TypeName and Device.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.BooleanEntities
{
    public abstract class Rlc16BooleanEntity : ConfigurationNode, IBooleanEntity, IConfigurationSerializationReferenceable
    {
        public static readonly PersistedElementDefinition<Rlc16BooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16BooleanEntity;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The persisted definition is created with the base node's definition as its parent and
        /// "Rlc16BooleanEntity" as its scope, so the base node's persisted data is kept.
        /// </summary>
        static Rlc16BooleanEntity()
        {
            const string scope = "Rlc16BooleanEntity";

            PersistanceDefinition = new PersistedElementDefinition<Rlc16BooleanEntity>(scope, Common.Configuration.ConfigurationNode.PersistanceDefinition);
        }

        public abstract string TypeName { get; }

        public Guid DefinitionId => Id;

        /// <summary>
        /// The attribute links this property to Parent, because it only returns Parent.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public IConfigurationNode ConfigurationNode => Parent;

        public abstract IDevice Device { get; }

        /// <summary>
        /// No null check is made, so the entity must have a parent before IsActive is read.
        /// </summary>
        public override bool IsActive => Parent.IsActive;

        protected Rlc16BooleanEntity()
        {
        }

        protected Rlc16BooleanEntity(System.Guid id) : base(id)
        {
        }

        /// <summary>
        /// Left empty on purpose: the entity is a leaf and adds no children.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <summary>
        /// Other views such as logical ones never show these entities.
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            return view.Equals(ConfigurationView.Hardware);
        }
    }
}
