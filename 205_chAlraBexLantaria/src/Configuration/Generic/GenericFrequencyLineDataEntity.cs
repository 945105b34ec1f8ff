namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using global::ch.AlraBex.Lantaria.Common.Configuration;
    using global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using global::ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using global::ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>The generic frequency line data entity.</summary>
    public class GenericFrequencyLineDataEntity : GenericStaticDataEntity, IFrequencyLineDataEntity, IGenericChannelDataEntity
    {
        #region Static Fields

        /// <summary>
        /// The persistance description.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericFrequencyLineDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<GenericFrequencyLineDataEntity>(
                nameof(GenericFrequencyLineDataEntity),
                new IPropertyDefinition<GenericFrequencyLineDataEntity>[]
                    {
                        new ObjectDefinition<GenericFrequencyLineDataEntity, PhysicalValue>(
                            nameof(FrequencyMaxFullDisplayValue),
                            entity => entity.FrequencyMaxFullDisplayValue,
                            (entity, v) => entity.FrequencyMaxFullDisplayValue = v),
                        new ObjectDefinition<GenericFrequencyLineDataEntity, PhysicalValue>(
                            nameof(FrequencyMinFullDisplayValue),
                            entity => entity.FrequencyMinFullDisplayValue,
                            (entity, v) => entity.FrequencyMinFullDisplayValue = v)
                    },
                id => new GenericFrequencyLineDataEntity(id),
                GenericStaticDataEntity.PersistanceDefinition);

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericFrequencyLineDataEntity"/> class.
        /// </summary>
        public GenericFrequencyLineDataEntity()
        {
            // A new entity starts with a 0 Hz to 1000 Hz display range.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericFrequencyLineDataEntity"/> class.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public GenericFrequencyLineDataEntity(Guid id)
            : base(id)
        {
            // Defaults are set before persisted values are applied, so a stored range replaces
            // them and an element without one keeps 0 Hz to 1000 Hz.
            this.SetDefaultValues();
        }

        #endregion

        #region Properties

        /// <summary>Gets the element definition.</summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public override DataType DataType => DataType.FrequencyLine;

        /// <summary>Gets the generic channel processing block.</summary>
        [DependsOnProperty(nameof(Parent))]
        public GenericChannelProcessingBlock GenericChannelProcessingBlock =>
            this.GetValue<GenericChannelProcessingBlock>();

        /// <summary>
        ///     Gets the point with all sensor and mounting direction information to get measurement location and direction.
        /// </summary>
        public override IPoint Point => this.GenericChannelProcessingBlock;

        /// <summary>
        /// Gets or sets the frequency max full display value.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue { get; set; }

        /// <summary>
        /// Gets or sets the frequency min full display value.
        /// </summary>
        public PhysicalValue FrequencyMinFullDisplayValue { get; set; }

        /// <summary>
        /// Gets the frequency <see cref="PhysicalQuantity" />.
        /// </summary>
        public PhysicalQuantity FrequencyPhysicalQuantity { get; } =
            SystemUnitsProvider.PhysicalQuantities.Frequency;

        /// <summary>Gets the node type.</summary>
        protected override ConfigurationNodeType NodeType =>
            GenericConfigurationNodeTypeProvider.GenericFrequencyLineDataEntity;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The set default values.
        /// </summary>
        private void SetDefaultValues()
        {
            // The defaults are in hertz, matching FrequencyPhysicalQuantity.
            FrequencyMinFullDisplayValue = new PhysicalValue(0, SystemUnitsProvider.Units.Hertz);
            FrequencyMaxFullDisplayValue = new PhysicalValue(1000, SystemUnitsProvider.Units.Hertz);
        }

        /// <summary>
        /// This returns null when the channel block is not of type T, rather than throwing.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return this.GenericChannelProcessingBlock as T;
        }

        #endregion
    }
}
