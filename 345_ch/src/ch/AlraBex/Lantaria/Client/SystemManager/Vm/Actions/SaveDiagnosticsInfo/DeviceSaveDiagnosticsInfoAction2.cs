using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using TcpSysConfigService = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.TcpSysConfigService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   /// <summary>
   /// Same Xtran protocol as the Device action, but the node is a XstatModuleNode, so the casts
   /// differ.
   /// </summary>
   internal class DeviceSaveDiagnosticsInfoAction2 : XnpSaveDiagnosticsInfoAction
   {
      public DeviceSaveDiagnosticsInfoAction2(XstatModuleNode device) : base(device)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // A cast that does not match the node type throws before anything is sent.
         return ((XstatModuleNode)node).NetworkNode.AuxilaryTcpService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return TcpSysConfigService.MessageFactory.ResponseFactory;
      }
   }
}
