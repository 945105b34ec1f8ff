/*
 * Abstract base for static data entities that holds the minimum and maximum display values and a
 * frequency band, and persists them on top of GenericDataEntity. Both constructors set the display
 * range to 0 to 1 in the entity's Unit. BandStart and BandStop get no default and stay null until
 * assigned. The display limits are stored as given and read back through GetFullDisplayValueSafe.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    public abstract class GenericStaticDataEntity : GenericDataEntity, IStaticDataEntity
    {
        #region Private Fields

        /// <summary>
        /// Only the MaxFullDisplayValue and MinFullDisplayValue properties below read or write
        /// these backing fields.
        /// </summary>
        private PhysicalValue _maxFullDisplayValue;
        private PhysicalValue _minFullDisplayValue;

        #endregion Private Fields

        #region ProtectedProperties

        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericStaticDataEntity;

        #endregion ProtectedProperties

        #region Public Properties

        /// <summary>
        /// Gets the element persistence definition.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the maximum full display value.
        /// Is the max desired value to be displayed on the ui.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue
        {
            get => GetFullDisplayValueSafe(_maxFullDisplayValue);
            set => _maxFullDisplayValue = value;
        }

        /// <summary>
        /// Gets the minimum full display value.
        /// Is the min desired value to be displayed on the ui.
        /// </summary>
        public PhysicalValue MinFullDisplayValue
        {
            get => GetFullDisplayValueSafe(_minFullDisplayValue); 
            set => _minFullDisplayValue = value;
        }

        /// <summary>
        /// This is always null, so this entity exposes no scalar components.
        /// </summary>
        public IEnumerable<IScalarComponent> ScalarComponents => null;

        // Frequency band of interest
        public PhysicalValue BandStart { get; set; }

        /// <summary>
        /// Nothing here checks BandStop against BandStart, so no order between the two is enforced.
        /// </summary>
        public PhysicalValue BandStop { get; set; }

        #endregion Public Properties

        #region Constructors

        protected GenericStaticDataEntity()
        {
            SetDefaultValues();
        }

        protected GenericStaticDataEntity(System.Guid id) : base(id)
        {
            SetDefaultValues();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Both constructors call this, so every derived entity starts with the range 0 to 1 in
        /// whatever Unit returns during construction.
        /// </summary>
        private void SetDefaultValues()
        {
            MaxFullDisplayValue = new PhysicalValue(1f, Unit, true);
            MinFullDisplayValue = new PhysicalValue(0f, Unit, true);
        }

        #endregion Private Methods

        #region Serialization
        /// <summary>
        /// The new modifier hides the inherited static PersistanceDefinition. No factory is passed,
        /// since the abstract class cannot be instantiated. The base entries come from
        /// GenericDataEntity.PersistanceDefinition, and all four display and band values are listed
        /// for persistence.
        /// </summary>
        public static new readonly PersistedElementDefinition<GenericStaticDataEntity> PersistanceDefinition = new PersistedElementDefinition<GenericStaticDataEntity>(nameof(GenericStaticDataEntity), 
        new IPropertyDefinition<GenericStaticDataEntity>[]
        {
            new ObjectDefinition<GenericStaticDataEntity, PhysicalValue>(nameof(MaxFullDisplayValue),  entity => entity.MaxFullDisplayValue, (entity, v) => entity.MaxFullDisplayValue = v, true),
            new ObjectDefinition<GenericStaticDataEntity, PhysicalValue>(nameof(MinFullDisplayValue),  entity => entity.MinFullDisplayValue, (entity, v) => entity.MinFullDisplayValue = v, true),
            new ObjectDefinition<GenericStaticDataEntity, PhysicalValue>(nameof(BandStart),  entity => entity.BandStart, (entity, v) => entity.BandStart = v, true),
            new ObjectDefinition<GenericStaticDataEntity, PhysicalValue>(nameof(BandStop), entity => entity.BandStop, (entity, v) => entity.BandStop = v, true)
        },
        GenericDataEntity.PersistanceDefinition);

        #endregion Serialization
    }
}
