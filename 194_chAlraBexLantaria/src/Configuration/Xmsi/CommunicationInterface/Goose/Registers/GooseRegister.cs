using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers
{

    /// <summary>
    /// Base class for all goose registers
    /// </summary>
    public abstract class GooseRegister : CommunicationInterfaceRegister
    {
        #region Serialization definition

        /// <summary>
        /// The persistance definition
        /// </summary>
        public static readonly PersistedElementDefinition<GooseRegister>
            PersistanceDefinition =
                new PersistedElementDefinition<GooseRegister>("GooseRegister",
                    new List<IPropertyDefinition<GooseRegister>>(),
                    CommunicationInterfaceRegister.PersistanceDefinition);

        /// <summary>
        /// Gets the definition of the element.
        /// </summary>
        /// <returns>Definition of the element.</returns>
        public override IElementDefinition ElementDefinition
        {
            // Each level returns its own definition, so the most derived override decides what
            // gets persisted.
            get { return PersistanceDefinition; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        public override Common.Configuration.IConfigurationNode Parent
        {
            get { return CommunicationInterface; }
            // Parent and CommunicationInterface share one backing value; assigning any other node
            // type throws InvalidCastException.
            set { CommunicationInterface = (DmsXmsiGooseInterface)value; }
        }

        /// <summary>
        /// Gets the parent communication interface
        /// </summary>
        public DmsXmsiGooseInterface CommunicationInterface { get; internal set; }
        #endregion

        #region constructors
        /// <summary>
        /// Protected constructor to use in subclasses serialization constructor creating a
        /// controlled id
        /// </summary>
        /// <param name="id">The id to set</param>
        protected GooseRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GooseRegister"/> class.
        /// </summary>
        protected GooseRegister()
        {
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// Appends after the base so the list runs from the outermost ancestor down to this
        /// register's own interface.
        /// </summary>
        protected override void GetParents(List<Common.Configuration.IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // Adds the interface even when it is null, so callers may get a null entry.
            parents.Add(CommunicationInterface);
        }

        /// <summary>
        /// Determines whether [is in view] [the specified view].
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>
        ///   <c>true</c> if [is in view] [the specified view]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsInView(Common.Configuration.ConfigurationView view)
        {
            // Hardware is added to the views allowed by the base; the base result is checked only
            // when the view is not Hardware.
            return Equals(view, Common.Configuration.ConfigurationView.Hardware) || base.IsInView(view);
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance is used on realtime network.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is used on realtime network; otherwise, <c>false</c>.
        /// </value>
        internal override bool IsUsedOnRealTimeNetwork(Dms.IDmsScalarComponent scalarComponent)
        {
            // Ignores the component: every GOOSE register counts as used on the real-time network.
            return true;
        }
    }
}
