/*
 * Plugs XmsiModuleNode devices into the shared diagnostics download under the "DN2SSM-Redboxes"
 * identifier. The descriptor casts the node and builds the action. The action points
 * SaveDiagnosticsInfoComponentsAction at the first responding end point of the auxiliary TCP
 * service and at the response message factory. Results are offered as .log files.
 */
using System.Net;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.AuxiliaryService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.SaveDiagnosticsInfo
{
    internal class SaveDiagnosticsInfoRedboxAction : SaveDiagnosticsInfoComponentsAction
    {
        public SaveDiagnosticsInfoRedboxAction(XmsiModuleNode device)
            : base(device)
        { }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is an XmsiModuleNode. A null endpoint
            // is reported by the base class.
            return ((XmsiModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // This is the same factory as in the DMS and spectrum measurement variants; only the
            // node type and the file type differ.
            return MessageFactory.ResponseFactory;
        }
    }

    internal class SaveDiagnosticsInfoRedboxActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        protected override string FileExtension
        {
            get { return ".log"; }
        }

        protected override string FileFilter
        {
            get { return "Captures (*.log)|*.log"; }
        }

        public SaveDiagnosticsInfoRedboxActionDescriptor()
            : base("DN2SSM-Redboxes")
        { }

        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            // This must cast to the same type as GetEndPoint, which casts the node again later.
            return new SaveDiagnosticsInfoRedboxAction((XmsiModuleNode)node);
        }
    }
}
