/*
 * Abstract GOOSE register that carries a unit and a rectifier. It persists both on top of
 * GooseRegister's definition, maps Parent onto the GOOSE communication interface, and copies both
 * values when cloned. Subclasses decide how Unit and Rectifier are stored and supply the
 * configuration item.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers
{
    public abstract class GooseFloatRegister : GooseRegister
    {
        #region Serialization definition

        /// <summary>
        /// The property list adds only Unit and Rectifier; GooseRegister.PersistanceDefinition is
        /// passed as the parent definition. Unlike the concrete scalar-component register, no id
        /// factory is given, since this type is abstract.
        /// </summary>
        public static readonly PersistedElementDefinition<GooseFloatRegister>
            PersistanceDefinition =
                new PersistedElementDefinition<GooseFloatRegister>("GooseFloatRegister",
                    new IPropertyDefinition<GooseFloatRegister>[]
                    {
                        new ObjectDefinition<GooseFloatRegister, Unit>("Unit",
                            register => register.Unit,
                            (register, unit) => register.Unit = unit),
                        new ObjectDefinition<GooseFloatRegister, Rectifier>("Rectifier",
                            register => register.Rectifier,
                            (register, rectifier) => register.Rectifier = rectifier)
                    },
                    GooseRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        public override Common.Configuration.IConfigurationNode Parent
        {
            get { return CommunicationInterface; }
            // Assigning a node that is not a DmsXmsiGooseInterface throws InvalidCastException,
            // while null passes through the cast.
            set { CommunicationInterface = (DmsXmsiGooseInterface) value; }
        }

        /// <summary>
        /// GooseScalarComponentRegister overrides this to return its scalar component.
        /// </summary>
        public override object ConfigurationItem
        {
            get;
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public abstract Unit Unit { get; set; }

        public abstract Rectifier Rectifier { get; set; }

        #endregion

        #region constructors

        protected GooseFloatRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GooseFloatRegister"/> class.
        /// </summary>
        protected GooseFloatRegister()
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// base.CopyFrom runs first so the inherited state is in place before Unit and Rectifier
        /// are set.
        /// </summary>
        protected override void CopyFrom(Common.Configuration.ConfigurationNode source,
            Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(source, cloneManager);
            // With "as", a source of another type yields null, and only the base copy takes
            // effect.
            var floatReg = source as GooseFloatRegister;
            if (floatReg != null)
            {
                // The values come through the source's getters, so a subclass getter that filters
                // can return null. GooseScalarComponentRegister does this for a unit or rectifier
                // that does not match its scalar component, and then null is what gets copied.
                Unit = floatReg.Unit;
                Rectifier = floatReg.Rectifier;
            }
        }

        #endregion
    }
}
