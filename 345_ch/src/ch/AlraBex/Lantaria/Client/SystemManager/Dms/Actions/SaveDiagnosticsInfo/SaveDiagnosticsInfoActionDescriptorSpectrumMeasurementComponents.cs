/*
 * Plugs XstatModuleNode devices into the shared diagnostics download under "SPM-Components". The
 * descriptor creates the action for a selected node. The action tells
 * SaveDiagnosticsInfoComponentsAction which end point to connect to, namely the first responding
 * one of the auxiliary TCP service, and which response factory parses the replies. Files are
 * offered as .log captures.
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
    /// <summary>
    /// Diagnostics for the "SPM-Components" descriptor. Its casts expect XstatModuleNode
    /// instances.
    /// </summary>
    internal class SaveDiagnosticsInfoSpectrumMeasurementAction : SaveDiagnosticsInfoComponentsAction
    {
        public SaveDiagnosticsInfoSpectrumMeasurementAction(XstatModuleNode device)
            : base(device)
        { }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException for any node that is not a XstatModuleNode.
            return ((XstatModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // The socket built in GetDiagnosticsInformation decodes the module's replies with this
            // factory.
            return MessageFactory.ResponseFactory;
        }
    }

    internal class SaveDiagnosticsInfoSpectrumMeasurementActionDescriptor : SaveDiagnosticsInfoActionDescriptor
    {
        protected override string FileExtension
        {
            get { return ".log"; }
        }

        protected override string FileFilter
        {
            // The filter is in WinForms dialog form (label, pipe, pattern), and its pattern
            // matches the .log extension above.
            get { return "Captures (*.log)|*.log"; }
        }

        /// <summary>
        /// The same identifier is used by the spectrum measurement descriptors of the LED test and
        /// time synchronization actions.
        /// </summary>
        public SaveDiagnosticsInfoSpectrumMeasurementActionDescriptor()
            : base("SPM-Components")
        { }

        protected override SaveDiagnosticsInfoAction CreateAction(ISystemManagerNode node)
        {
            // The cast must agree with the cast in GetEndPoint, because both assume
            // XstatModuleNode.
            return new SaveDiagnosticsInfoSpectrumMeasurementAction((XstatModuleNode)node);
        }
    }
}
