using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery {
    /// <summary>
    ///     Inherited class of Shaft which any child object can inherit from.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public abstract class ShaftChild : MachineryConfigurationNode {
        /// <summary>
        /// Gets the configuration node type.
        /// </summary>
        /// <returns> NodeType of this configuration node. </returns>
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ShaftChild;

        /// <summary>
        /// protobuf-net does not serialize this back link, so after binary deserialization it is
        /// null until Shaft or Parent is set on the child.
        /// </summary>
        [ProtoIgnore] private Shaft m_shaft;

        /// <summary>
        ///     Gets or sets the m_shaft.
        /// </summary>
        /// <value>The m_shaft.</value>
        public Shaft Shaft {
            get => m_shaft;

            // The field is updated before ParentChanged runs, so overrides already see the new
            // shaft. The hook runs on every assignment, including null or the same shaft.
            set {
                m_shaft = value;
                ParentChanged(value);
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ShaftChild" /> class.
        /// </summary>
        /// <param name="idProvider">The component where the Id comes from.</param>
        protected ShaftChild(IIdProvider idProvider)
            : base(idProvider) {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ShaftChild" /> class.
        /// </summary>
        protected ShaftChild() {
        }


        /// <summary>
        ///     Initializes a new instance of the <see cref="ShaftChild" /> class.
        /// </summary>
        /// <param name="id"> Specifies the ID. </param>
        protected ShaftChild(Guid id)
            : base(id) {
        }

        /// <summary>
        /// This adds no persisted properties of its own and has no factory, because the class is
        /// abstract. Stored data comes from the MachineryConfigurationNode definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ShaftChild> PersistanceDefinition =
            new PersistedElementDefinition<ShaftChild>("ShaftChild",
                new IPropertyDefinition<ShaftChild>[] { }, MachineryConfigurationNode.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        ///     Parents the changed.
        /// </summary>
        /// <param name="value">The value.</param>
        protected virtual void ParentChanged(Shaft value) { }
    }
}
