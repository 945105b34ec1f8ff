/*
 * Supplies the end point and message factory that the shared diagnostics download needs for a
 * RedboxModuleNode.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using TcpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Redbox.TcpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   /// <summary>
   /// RedboxModuleNode diagnostics use the Redbox system configuration factory over the auxiliary TCP
   /// service.
   /// </summary>
   internal class OmnitorSaveDiagnosticsInfoAction : XnpSaveDiagnosticsInfoAction
   {
      public OmnitorSaveDiagnosticsInfoAction(RedboxModuleNode device) : base(device)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // The first responding end point is chosen. A null result makes the base class throw
         // InvalidOperationException before any connection, and a node of another type makes this
         // cast throw InvalidCastException.
         return ((RedboxModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return TcpSysConfigService.MessageFactory.ResponseFactory;
      }
   }
}
