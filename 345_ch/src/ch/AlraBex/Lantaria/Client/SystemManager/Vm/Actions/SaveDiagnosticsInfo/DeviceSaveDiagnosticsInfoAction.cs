/*
 * Directs the shared diagnostics download at a XtranModuleNode's auxiliary TCP service and decodes
 * replies with the Xtran TcpSysConfigService response factory.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using TcpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.TcpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   internal class DeviceSaveDiagnosticsInfoAction : XnpSaveDiagnosticsInfoAction
   {
      public DeviceSaveDiagnosticsInfoAction(XtranModuleNode device) : base(device)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // The first responding end point is used; the base class throws InvalidOperationException
         // if this returns null.
         return ((XtranModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return TcpSysConfigService.MessageFactory.ResponseFactory;
      }
   }
}
