using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Nodes.GraphNodes
{
    internal class OpcDeviceXmlGraphNode : ConfigurationNodeGraphNode<OpcDevice>
    {
        public OpcDeviceXmlGraphNode(OpcDevice opcDevice) : base(opcDevice)
        {
        }

        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<OpcDevice, bool>(this, nameof(ConfigurationNodeBase.IsDisabled),
                d => d.IsDisabled, (d, v) => d.IsDisabled = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.HostNameOrAddress),
                d => d.HostNameOrAddress, (d, v) => d.HostNameOrAddress = v));
            RegisterProperty(new GenericProperty<OpcDevice, bool>(this, nameof(OpcDevice.UseDefaultAuthentication),
                d => d.UseDefaultAuthentication, (d, v) => d.UseDefaultAuthentication = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.UserName),
                d => d.UserName, (d, v) => d.UserName = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.UserPassword),
                d => d.UserPassword, (d, v) => d.UserPassword = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.UserDomain),
                d => d.UserDomain, (d, v) => d.UserDomain = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.OpcServerName),
                d => d.OpcServerName, (d, v) => d.OpcServerName = v));
            RegisterProperty(new GenericProperty<OpcDevice, bool>(this, nameof(OpcDevice.UseOpcServerDefaultAuthentication),
                d => d.UseOpcServerDefaultAuthentication, (d, v) => d.UseOpcServerDefaultAuthentication = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.OpcServerUserName),
                d => d.OpcServerUserName, (d, v) => d.OpcServerUserName = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.OpcServerUserPassword),
                d => d.OpcServerUserPassword, (d, v) => d.OpcServerUserPassword = v));
            RegisterProperty(new GenericProperty<OpcDevice, string>(this, nameof(OpcDevice.OpcServerUserDomain),
                d => d.OpcServerUserDomain, (d, v) => d.OpcServerUserDomain = v));
        }
    }
}
