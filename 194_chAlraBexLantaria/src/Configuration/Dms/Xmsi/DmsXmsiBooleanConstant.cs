/*
 * Holds a single boolean value as a DMS constant and also acts as its own boolean entity provider,
 * exposing exactly one DmsXmsiConstantBooleanEntity that points back to this node. Both
 * constructors call Initialize, so the entity exists whether the constant is created new or
 * rebuilt by the persistence factory through the id constructor. Only Value is persisted; the
 * entity is recreated rather than stored. Cloning runs the base copy first and then takes over
 * Value from a source of the same type.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a constant with a boolean as value.
    /// 
    /// Does not implement <see cref="IPublishableHardwareElement"/> because access to the constant is only
    /// allowed within the DMS.
    /// </summary>
    public class DmsXmsiBooleanConstant : DmsXmsiConstant, IBooleanEntityProvider
    {
        #region constructors

        /// <summary>
        /// Used for new constants; Value starts at the bool default of false.
        /// </summary>
        public DmsXmsiBooleanConstant()
        {
            Initialize();
        }

        /// <summary>
        /// Called by the persistence factory with the stored id; Initialize runs here too, so a
        /// loaded constant gets a fresh entity of its own.
        /// </summary>
        internal DmsXmsiBooleanConstant(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion constructors

        /// <summary>
        /// Created once in Initialize and not reassigned afterwards, so every call to
        /// BooleanEntities yields this same entity.
        /// </summary>
        private DmsXmsiConstantBooleanEntity _booleanEntity;

        #region public properties

        public static readonly PersistedElementDefinition<DmsXmsiBooleanConstant> PersistanceDefinition =
            new PersistedElementDefinition<DmsXmsiBooleanConstant>(DmsConstants.DmsConfigurationDataTypeTags.XmsiBooleanConstant,
                                                   new IPropertyDefinition<DmsXmsiBooleanConstant>[]
                                                   {
                                                       new ObjectDefinition<DmsXmsiBooleanConstant, bool>
                                                           (nameof(Value),
                                                            constant => constant.Value,
                                                            (constant, value) => constant.Value = value,
                                                            isSerializable: true),
                                                   },
                                                   id => new DmsXmsiBooleanConstant(id),
                                                   DmsXmsiConstant.PersistanceDefinition);

        #endregion public properties

        #region public Properties

        public bool Value { get; set; }

        #endregion

        #region IBooleanEntityProvider implementation

        public IEnumerable<IBooleanEntity> BooleanEntities
        {
            // Builds a new one-element array on each call; callers get the entity, not a shared
            // collection.
            get { return new[] { _booleanEntity }; }
        }

        public string TypeName
        {
            get { return Properties.Resources.DmsXmsiConstantBooleanEntity_TypeName; }
        }

        public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
            where TBooleanEntity : IBooleanEntity
        {
            // Appends to the caller's list without clearing it; a null filter accepts every
            // entity. Asking for DmsXmsiConstantBooleanEntity adds one item, while asking for an
            // unrelated entity type adds nothing.
            list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
        }

        #endregion IBooleanEntityProvider implementation

        #region override public Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiBooleanConstant;
            }
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion override public Properties

        #region override Methods

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another type is not an error: only the base fields are copied and Value
            // keeps its current setting. The entity is not copied, since the clone already made
            // its own.
            var dmsXmsiBooleanConstantSource = sourceNode as DmsXmsiBooleanConstant;
            if (dmsXmsiBooleanConstantSource != null)
            {
                Value = dmsXmsiBooleanConstantSource.Value;
            }
        }

        #endregion override methods

        #region private methods

        private void Initialize()
        {
            _booleanEntity = new DmsXmsiConstantBooleanEntity(this);
        }

        #endregion private methods
    }
}
