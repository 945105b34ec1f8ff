/*
 * Descriptor that builds an XtranIpConfigurationAction for a selected node and gives its base a
 * text fetched by id from ProtectedStrings.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class XtranIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
    {
        /// <summary>
        /// The text is fetched once, when the descriptor is constructed.
        /// </summary>
        public XtranIpConfigurationActionDescriptor() : base(ProtectedStrings.Get(26043)) { }

        /// <summary>
        /// The cast throws if the node is not an XtranModuleNode.
        /// </summary>
        protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
        {
            return new XtranIpConfigurationAction((XtranModuleNode)node);
        }
    }
}
