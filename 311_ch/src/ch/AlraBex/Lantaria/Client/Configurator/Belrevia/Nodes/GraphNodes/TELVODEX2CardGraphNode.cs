/*
 * Exposes the members of a Telvodex2Card to the configurator as named, bindable properties. The
 * node wraps one card passed to its constructor. RegisterProperties adds one nested property
 * object for each of seven card members, and each object forwards reads and writes straight to
 * that card through GetValue and SetValue. RegisterDependencies adds a single link between two
 * binding names that the base node supplies. No value is checked or converted here, so whatever
 * the editor writes reaches the card as given.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Belrevia;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Nodes.GraphNodes
{
    /// <summary>
    /// Editor node for one Telvodex2Card; each nested property reads and writes one card member under
    /// one of the binding names below.
    /// </summary>
    class TELVODEX2CardGraphNode : ConfigurationNodeGraphNode<Telvodex2Card>
    {
        /// <summary>
        /// Each string is passed to one nested property's base constructor as its binding name.
        /// SLOT is the one key whose text differs from the card member it maps to, which is
        /// SlotNumber.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled";
        public const string SERIAL_NUMBER = "SerialNumber";
        public const string SLOT = "Slot";
        public const string CONNECTION_MODE = "ConnectionMode";
        public const string HOST_NAME_OR_ADDRESS = "HostNameOrAddress";
        public const string FIELDBUS = "Fieldbus";
        public const string ALLOW_DIRECT_CONNECTION_TO_MANAGED_CARDS = "AllowDirectConnectionToManagedCards";

        /// <summary>
        /// The card goes to the base constructor, and this class keeps no other state of its own.
        /// </summary>
        public TELVODEX2CardGraphNode(Telvodex2Card card) : base(card) { }

        protected override void RegisterProperties()
        {
            // The base registrations run first, then the seven card properties are added in the
            // same order as the constants above.
            base.RegisterProperties();

            RegisterProperty(new IsDisabledOrphanProperty(this));
            RegisterProperty(new SerialNumberProperty(this));
            RegisterProperty(new SlotProperty(this));
            RegisterProperty(new ConnectionModeProperty(this));
            RegisterProperty(new HostNameOrAddressProperty(this));
            RegisterProperty(new FieldbusProperty(this));
            RegisterProperty(new AllowDirectConnectionToManagedCardsProperty(this));
        }

        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();


            // MODEL and NUMBER_OF_CHANNELS are not declared in this class, so they are inherited
            // from the base node. This is the only dependency added beyond those the base
            // registers.
            RegisterDependency(MODEL, NUMBER_OF_CHANNELS);
        }

        private class IsDisabledOrphanProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, bool>
        {
            public IsDisabledOrphanProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, IS_DISABLED) { }

            /// <summary>
            /// The binding name is IS_DISABLED, and the property reads and writes the card's
            /// IsDisabled flag directly.
            /// </summary>
            protected override bool GetValue(Telvodex2Card node) => node.IsDisabled;
            protected override void SetValue(Telvodex2Card node, bool value) => node.IsDisabled = value;
        }

        private class SerialNumberProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public SerialNumberProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, SERIAL_NUMBER) { }

            /// <summary>
            /// Values pass to the card unchanged, including null or empty strings; any check lies
            /// with Telvodex2Card.
            /// </summary>
            protected override string GetValue(Telvodex2Card node) => node.SerialNumber;
            protected override void SetValue(Telvodex2Card node, string value) => node.SerialNumber = value;
        }

        private class SlotProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, int>
        {
            public SlotProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, SLOT) { }

            /// <summary>
            /// Any int passes through, including zero or negative numbers, because no range is
            /// enforced in this node.
            /// </summary>
            protected override int GetValue(Telvodex2Card node) => node.SlotNumber;
            protected override void SetValue(Telvodex2Card node, int value) => node.SlotNumber = value;
        }

        private class ConnectionModeProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, ConnectionMode>
        {
            public ConnectionModeProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, CONNECTION_MODE) { }

            /// <summary>
            /// The enum value is copied to and from the card as is, with no mapping between modes.
            /// </summary>
            protected override ConnectionMode GetValue(Telvodex2Card node) => node.ConnectionMode;
            protected override void SetValue(Telvodex2Card node, ConnectionMode value) => node.ConnectionMode = value;
        }

        private class HostNameOrAddressProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public HostNameOrAddressProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, HOST_NAME_OR_ADDRESS) { }

            /// <summary>
            /// As with the serial number, the host text is stored as given and is not parsed or
            /// resolved here.
            /// </summary>
            protected override string GetValue(Telvodex2Card node) => node.HostNameOrAddress;
            protected override void SetValue(Telvodex2Card node, string value) => node.HostNameOrAddress = value;
        }

        private class FieldbusProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public FieldbusProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, FIELDBUS) { }

            /// <summary>
            /// Fieldbus is handled as a plain string rather than a typed value, so nothing in this
            /// node checks its content.
            /// </summary>
            protected override string GetValue(Telvodex2Card node) => node.Fieldbus;
            protected override void SetValue(Telvodex2Card node, string value) => node.Fieldbus = value;
        }

        private class AllowDirectConnectionToManagedCardsProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, bool>
        {
            public AllowDirectConnectionToManagedCardsProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode) : base(graphNode, ALLOW_DIRECT_CONNECTION_TO_MANAGED_CARDS) { }

            /// <summary>
            /// This flag is read and written on its own, and this node does not tie it to
            /// ConnectionMode.
            /// </summary>
            protected override bool GetValue(Telvodex2Card node) => node.AllowDirectConnectionToManagedCards;
            protected override void SetValue(Telvodex2Card node, bool value) => node.AllowDirectConnectionToManagedCards = value;
        }
    }
}
