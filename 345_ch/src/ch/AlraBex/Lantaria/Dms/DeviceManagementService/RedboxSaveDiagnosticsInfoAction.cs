/*
 * Supplies the Redbox variants of the diagnostics-saving action and its descriptor. The action
 * reaches the module through the first responding endpoint of its auxiliary TCP service and builds
 * messages with the response factory. The descriptor supplies the file extension, file filter and
 * base text, all fetched from ProtectedStrings, and creates the action for a selected node.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.AuxiliaryService;
using ch.AlraBex.Lantaria.Xnp;
using System.Net;
using System.Threading;

namespace ch.AlraBex.Lantaria.Dms.DeviceManagementService
{
    internal class RedboxSaveDiagnosticsInfoAction : XnpSaveDiagnosticsInfoAction
    {
        public RedboxSaveDiagnosticsInfoAction(RedboxModuleNode device) : base(device) { }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Null is passed as the first argument, and CancellationToken.None means this probe
            // cannot be cancelled from here. The cast throws unless the node is a
            // RedboxModuleNode.
            return ((RedboxModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint(null, CancellationToken.None);
        }
        protected override IXnpMessageFactory GetMessageFactory()
        {
            return MessageFactory.ResponseFactory;
        }
    }

    internal class RedboxSaveDiagnosticsInfoActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        protected override string FileExtension => ProtectedStrings.Get(25184);
        protected override string FileFilter => ProtectedStrings.Get(25699);

        public RedboxSaveDiagnosticsInfoActionDescriptor() : base(ProtectedStrings.Get(25751)) { }

        /// <summary>
        /// The cast throws if the node is not a RedboxModuleNode.
        /// </summary>
        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            return new RedboxSaveDiagnosticsInfoAction((RedboxModuleNode)node);
        }
    }
}
