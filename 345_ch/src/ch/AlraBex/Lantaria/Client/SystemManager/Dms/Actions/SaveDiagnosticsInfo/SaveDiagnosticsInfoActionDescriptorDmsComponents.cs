/*
 * Plugs XtranModuleNode devices into the shared diagnostics download under the "DMS" identifier.
 * The descriptor builds an action for the chosen node. The action supplies the first responding
 * end point of the auxiliary TCP service and the response message factory, which
 * SaveDiagnosticsInfoComponentsAction uses to fetch the debug bytes. Downloads are offered as .zip
 * files.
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
    internal class SaveDiagnosticsInfoDmsAction : SaveDiagnosticsInfoComponentsAction
    {
        public SaveDiagnosticsInfoDmsAction(XtranModuleNode device)
            : base(device)
        { }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is an XtranModuleNode. A null result is
            // handled by the base class.
            return ((XtranModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            return MessageFactory.ResponseFactory;
        }
    }

    internal class SaveDiagnosticsInfoDmsActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        protected override string FileExtension
        {
            get { return ".zip"; }
        }

        protected override string FileFilter
        {
            // The filter uses the WinForms dialog format: display text, a pipe, then the file
            // pattern.
            get { return "Captures to zip (*.zip)|*.zip"; }
        }

        public SaveDiagnosticsInfoDmsActionDescriptor()
            : base("DMS")
        { }

        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            // The cast throws InvalidCastException for nodes of any other type, before any
            // connection is tried.
            return new SaveDiagnosticsInfoDmsAction((XtranModuleNode)node);
        }
    }

}
