/*
 * Directs the shared diagnostics download at a XmsiModuleNode's auxiliary TCP service through the
 * Xmsi TcpSysConfigService response factory.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using TcpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.TcpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   /// <summary>
   /// XmsiModuleNode diagnostics use the Xmsi system configuration factory rather than the Xtran one.
   /// </summary>
   internal class MainUnitSaveDiagnosticsInfoAction : XnpSaveDiagnosticsInfoAction
   {
      public MainUnitSaveDiagnosticsInfoAction(XmsiModuleNode device) : base(device)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // The first end point that responds is taken. If this returns null, the base class throws
         // InvalidOperationException before connecting, and a node that is not a XmsiModuleNode
         // makes the cast throw.
         return ((XmsiModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return TcpSysConfigService.MessageFactory.ResponseFactory;
      }
   }
}
