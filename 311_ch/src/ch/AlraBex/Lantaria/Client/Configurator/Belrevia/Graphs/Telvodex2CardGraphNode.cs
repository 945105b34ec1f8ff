/*
 * Wraps a Telvodex2Card as a graph node whose settings can be reached by name. Each nested
 * property class pairs one binding name with a getter and a setter on the card, and
 * RegisterProperties adds one instance of each after the base class's own. The public constants
 * give callers the same names, but the property constructors repeat them as string literals, so a
 * name must be changed in both places to stay in step. No value is checked or converted in this
 * file.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Belrevia;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Graphs
{
    /// <summary>
    /// Exposes the Telvodex2Card settings as bindable properties, keyed by the name constants below.
    /// </summary>
    internal class Telvodex2CardGraphNode : ConfigurationNodeGraphNode<Telvodex2Card>
    {
        /// <summary>
        /// Binding name for Telvodex2Card.IsDisabled, equal to the literal passed in
        /// IsDisabledProperty's constructor.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled";

        public const string SERIAL_NUMBER = "SerialNumber";

        /// <summary>
        /// The binding name "Slot" maps to Telvodex2Card.SlotNumber, not to a member called Slot.
        /// </summary>
        public const string SLOT = "Slot";

        public const string CONNECTION_MODE = "ConnectionMode";

        public const string HOST_NAME_OR_ADDRESS = "HostNameOrAddress";

        public const string FIELDBUS = "Fieldbus";

        /// <summary>
        /// Binding name for the card's AllowDirectConnectionToManagedCards flag, which
        /// AllowDirectConnectionProperty registers.
        /// </summary>
        public const string ALLOW_DIRECT_CONNECTION_TO_MANAGED_CARDS = "AllowDirectConnectionToManagedCards";

        /// <summary>
        /// Each nested property maps one binding name straight to one Telvodex2Card member. These
        /// getters and setters add no checks, so ranges and empty or null strings are whatever
        /// Telvodex2Card accepts.
        /// </summary>
        private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, bool>
        {
            /// <summary>
            /// The string passed to the base must equal IS_DISABLED, because callers name this
            /// property through that constant.
            /// </summary>
            public IsDisabledProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "IsDisabled")
            {
            }

            /// <summary>
            /// Reads from the card handed in as the node argument, not from a stored copy, so it
            /// returns the card's value at the moment of the call.
            /// </summary>
            protected override bool GetValue(Telvodex2Card node)
            {
                return node.IsDisabled;
            }

            /// <summary>
            /// Writes straight to the card, so any handling of the value is left to the card's own
            /// setter.
            /// </summary>
            protected override void SetValue(Telvodex2Card node, bool value)
            {
                node.IsDisabled = value;
            }
        }

        private class SerialNumberProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public SerialNumberProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "SerialNumber")
            {
            }

            protected override string GetValue(Telvodex2Card node)
            {
                return node.SerialNumber;
            }

            protected override void SetValue(Telvodex2Card node, string value)
            {
                node.SerialNumber = value;
            }
        }

        /// <summary>
        /// Carries the slot as an int with no range check here, so a value such as -1 or 0 reaches
        /// SlotNumber unchanged.
        /// </summary>
        private class SlotProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, int>
        {
            public SlotProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "Slot")
            {
            }

            protected override int GetValue(Telvodex2Card node)
            {
                return node.SlotNumber;
            }

            protected override void SetValue(Telvodex2Card node, int value)
            {
                node.SlotNumber = value;
            }
        }

        /// <summary>
        /// Exposes the card's ConnectionMode enum value as it is, in both directions.
        /// </summary>
        private class ConnectionModeProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, ConnectionMode>
        {
            public ConnectionModeProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "ConnectionMode")
            {
            }

            protected override ConnectionMode GetValue(Telvodex2Card node)
            {
                return node.ConnectionMode;
            }

            protected override void SetValue(Telvodex2Card node, ConnectionMode value)
            {
                node.ConnectionMode = value;
            }
        }

        private class HostNameOrAddressProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public HostNameOrAddressProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "HostNameOrAddress")
            {
            }

            protected override string GetValue(Telvodex2Card node)
            {
                return node.HostNameOrAddress;
            }

            protected override void SetValue(Telvodex2Card node, string value)
            {
                node.HostNameOrAddress = value;
            }
        }

        private class FieldbusProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, string>
        {
            public FieldbusProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "Fieldbus")
            {
            }

            protected override string GetValue(Telvodex2Card node)
            {
                return node.Fieldbus;
            }

            protected override void SetValue(Telvodex2Card node, string value)
            {
                node.Fieldbus = value;
            }
        }

        /// <summary>
        /// The class name is shorter than the binding name, so lookups must use
        /// ALLOW_DIRECT_CONNECTION_TO_MANAGED_CARDS and not the class name.
        /// </summary>
        private class AllowDirectConnectionProperty : ConfiguratorGraphNodeBindableProperty<Telvodex2Card, bool>
        {
            public AllowDirectConnectionProperty(BaseConfiguratorGraphNode<Telvodex2Card> graphNode)
                : base(graphNode, "AllowDirectConnectionToManagedCards")
            {
            }

            protected override bool GetValue(Telvodex2Card node)
            {
                return node.AllowDirectConnectionToManagedCards;
            }

            protected override void SetValue(Telvodex2Card node, bool value)
            {
                node.AllowDirectConnectionToManagedCards = value;
            }
        }

        /// <summary>
        /// Passes the card to the base, and the nested properties get it back as the node argument
        /// of GetValue and SetValue.
        /// </summary>
        public Telvodex2CardGraphNode(Telvodex2Card card)
            : base(card)
        {
        }

        protected override void RegisterProperties()
        {
            // The base registrations run first, and the seven card properties are then added in
            // the same order as the constants.
            base.RegisterProperties();
            RegisterProperty(new IsDisabledProperty(this));
            RegisterProperty(new SerialNumberProperty(this));
            RegisterProperty(new SlotProperty(this));
            RegisterProperty(new ConnectionModeProperty(this));
            RegisterProperty(new HostNameOrAddressProperty(this));
            RegisterProperty(new FieldbusProperty(this));
            RegisterProperty(new AllowDirectConnectionProperty(this));
        }

        /// <summary>
        /// Adds no dependencies of its own beyond those the base registers, so nothing here ties a
        /// change to one of these properties to another.
        /// </summary>
        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
        }
    }
}
