/*
 * Descriptor that turns a selected node into a RedboxIpConfigurationAction and hands its base a
 * text looked up by id in ProtectedStrings.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class RedboxIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
    {
        /// <summary>
        /// The lookup runs once, when the descriptor is constructed, not each time an action is
        /// created.
        /// </summary>
        public RedboxIpConfigurationActionDescriptor() : base(ProtectedStrings.Get(26388)) { }

        /// <summary>
        /// The cast throws if the node is not a RedboxModuleNode.
        /// </summary>
        protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
        {
            return new RedboxIpConfigurationAction((RedboxModuleNode)node);
        }
    }
}
