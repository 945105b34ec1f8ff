/*
 * Descriptor that creates an XtranCompatibleIpConfigurationAction for a selected node, passing its
 * base a text looked up by id in ProtectedStrings.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class XtranCompatibleIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
    {
        /// <summary>
        /// The lookup happens once, at construction, not per created action.
        /// </summary>
        public XtranCompatibleIpConfigurationActionDescriptor() : base(ProtectedStrings.Get(25603)) { }

        /// <summary>
        /// The cast throws if the node is not an XstatModuleNode.
        /// </summary>
        protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
        {
            return new XtranCompatibleIpConfigurationAction((XstatModuleNode)node);
        }
    }
}
