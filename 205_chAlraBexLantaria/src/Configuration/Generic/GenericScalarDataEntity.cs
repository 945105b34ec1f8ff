namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>
    /// Represents a generic implementation of a static data entity (<see cref="IStaticDataEntity" />).
    /// </summary>
    public class GenericScalarDataEntity : GenericStaticDataEntity, IGenericChannelDataEntity
    {
        /// <summary>
        /// Gets the persistence definition of this class.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericScalarDataEntity> PersistanceDefinition;

        /// <summary>
        /// Gets the type of this node.
        /// </summary>
        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericScalarDataEntity;

        /// <summary>
        /// The persisted element definition for type <see cref="GenericScalarDataEntity"/>.
        /// </summary>
        /// <remarks>
        /// This property is required because it is declared in the interface <see cref="IPersistenceCapableConfigurationNode"/>.
        /// </remarks>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the <see cref="DataType"/> of this instance.
        /// </summary>
        /// <value>
        /// The <see cref="DataType"/> of this instance.
        /// </value>
        public override DataType DataType => DataType.Scalar;

        /// <summary>
        /// Gets the generic processing block this instance belongs to.
        /// </summary>
        [DependsOnProperty("Parent")]
        public GenericChannelProcessingBlock GenericChannelProcessingBlock => GetValue<GenericChannelProcessingBlock>();

        /// <summary>
        /// Gets the point.
        /// </summary>
        public override Common.Configuration.Machinery.IPoint Point => GenericChannelProcessingBlock;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericScalarDataEntity"/> class.
        /// </summary>
        public GenericScalarDataEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericScalarDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public GenericScalarDataEntity(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Safe casts the node's processing block.
        /// </summary>
        /// <returns>
        /// The node's processing block.
        /// </returns>
        protected override T GetProcessingBlock<T>() => GenericChannelProcessingBlock as T;

        #region initialization
        /// <summary>
        /// Runs once before first use of the type, so PersistanceDefinition is set before any
        /// instance can report it through ElementDefinition.
        /// </summary>
        static GenericScalarDataEntity()
        {
            // This class adds no persisted properties of its own; the empty array keeps the
            // definition valid while all stored values come from the base definition.
            var properties =
                new IPropertyDefinition<GenericScalarDataEntity>[0];

            // The factory rebuilds instances through the id constructor, and chaining to the base
            // definition keeps the inherited static-entity properties in the persisted element.
            PersistanceDefinition =
                new PersistedElementDefinition<GenericScalarDataEntity>(StringTable.Get(11548),
                    properties,
                    id => new GenericScalarDataEntity(id),
                    GenericStaticDataEntity.PersistanceDefinition);
        }
        #endregion
    }
}
