/*
 * Descriptor that builds an XmsiIpConfigurationAction for a selected node, giving its base a text
 * fetched by id from ProtectedStrings.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class XmsiIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
    {
        /// <summary>
        /// The text is fetched once, when the descriptor is built.
        /// </summary>
        public XmsiIpConfigurationActionDescriptor() : base(ProtectedStrings.Get(25656)) { }

        /// <summary>
        /// The cast throws if the node is not an XmsiModuleNode.
        /// </summary>
        protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
        {
            return new XmsiIpConfigurationAction((XmsiModuleNode)node);
        }
    }
}
