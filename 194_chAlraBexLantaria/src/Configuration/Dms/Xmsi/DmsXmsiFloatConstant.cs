/*
 * Holds a DMS constant whose value is a physical value, together with the physical quantity it
 * belongs to and a preferred rectifier. New instances default to acceleration, zero in that
 * quantity's default unit, and the RMS rectifier. The id constructor used when loading sets none
 * of these and relies on the persistence setters to fill all three. The same three properties are
 * serialized and copied when cloning. Unlike the boolean constant, it does not provide boolean
 * entities.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a constant with a float as value.
    /// </summary>
    public class DmsXmsiFloatConstant : DmsXmsiConstant
    {
        #region constructors

        /// <summary>
        /// Used for new constants only; loaded constants take their values from the persisted data
        /// instead.
        /// </summary>
        public DmsXmsiFloatConstant()
        {
            // Must come first, because the next line takes the default unit from this quantity.
            PhysicalQuantity=SystemUnitsProvider.PhysicalQuantities.Acceleration;
            // Starts at zero expressed in the default unit of acceleration.
            Value = new PhysicalValue(0f,PhysicalQuantity.DefaultUnit,true);
            PreferredRectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms;
        }

        /// <summary>
        /// Leaves Value, PreferredRectifier and PhysicalQuantity at null until the persistence
        /// definition sets them.
        /// </summary>
        internal DmsXmsiFloatConstant(Guid id) : base(id)
        {
        }

        #endregion constructors

        #region public properties

        /// <summary>
        /// Each of the three properties has its own getter/setter pair, all serializable; loading
        /// goes through the id constructor and then these setters.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiFloatConstant> PersistanceDefinition =
            new PersistedElementDefinition<DmsXmsiFloatConstant>(DmsConstants.DmsConfigurationDataTypeTags.XmsiFloatConstant,
                                                                 new IPropertyDefinition<DmsXmsiFloatConstant>[]
                                                                     {
                                                                         new ObjectDefinition<DmsXmsiFloatConstant,PhysicalValue>
                                                                             (nameof(Value),
                                                                              constant => constant.Value,
                                                                              (constant, value) => constant.Value = value,
                                                                              isSerializable: true),
                                                                         new ObjectDefinition<DmsXmsiFloatConstant, Rectifier>
                                                                             (nameof(PreferredRectifier),
                                                                              constant => constant.PreferredRectifier,
                                                                              (constant, value) => constant.PreferredRectifier = value,
                                                                              isSerializable: true),
                                                                         new ObjectDefinition<DmsXmsiFloatConstant, PhysicalQuantity>
                                                                             (nameof(PhysicalQuantity),
                                                                              constant => constant.PhysicalQuantity,
                                                                              (constant, value) => constant.PhysicalQuantity = value,
                                                                              isSerializable: true),
                                                                     },
                                                                 id => new DmsXmsiFloatConstant(id),
                                                                 DmsXmsiConstant.PersistanceDefinition);
        #endregion

        #region public Properties

        /// <summary>
        /// Each property is set on its own; nothing here ties the unit of Value to
        /// PhysicalQuantity.
        /// </summary>
        public PhysicalValue Value { get; set; }
        public Rectifier PreferredRectifier { get; set; }
        public PhysicalQuantity PhysicalQuantity { get; set; }

        #endregion

        #region override Methods

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another type copies only the base fields and leaves all three properties
            // as they were.
            var dmsXmsiFloatConstantSource = sourceNode as DmsXmsiFloatConstant;
            if (dmsXmsiFloatConstantSource != null)
            {
                // Assigns the source's property values to this constant.
                Value = dmsXmsiFloatConstantSource.Value;
                PreferredRectifier = dmsXmsiFloatConstantSource.PreferredRectifier;
                PhysicalQuantity = dmsXmsiFloatConstantSource.PhysicalQuantity;
            }
        }

        #endregion override methods

        #region override public Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                // Tells the configuration tree to treat this node as a float constant.
                return DmsConfigurationNodeTypeProvider.DmsXmsiFloatConstant;
            }
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion override public Properties
    }
}
