/*
 * Downloads a node's diagnostics as a byte array over TCP: the subclass gives the end point and
 * message factory, and a single GetDebugInfo command returns the data.
 */
using System;
using System.Net;

using ch.AlraBex.Lantaria.Xnp;

using GetDebugInfo = ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo.GetDebugInfo;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
   internal abstract class XnpSaveDiagnosticsInfoAction : SaveDiagnosticsInfoAction
   {
      protected XnpSaveDiagnosticsInfoAction(ISystemManagerNode device) : base(device)
      {
      }

      protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

      protected abstract IXnpMessageFactory GetMessageFactory();

      protected override byte[] GetDiagnosticsInformation(ISystemManagerNode node)
      {
         using (var socket = new XnpTcpSocket(GetMessageFactory()))
         {
            var endPoint = GetEndPoint(node);
            // A null end point is rejected with InvalidOperationException naming the node before
            // Connect; the socket already created is still disposed by the using block.
            if (endPoint == null)
            {
               throw new InvalidOperationException("Cannot communicate with " + node.Text + ".");
            }
            socket.Connect(endPoint);
            return GetDebugInfo.Execute(socket);
         }
      }
   }
}
