/*
 * Fetches the debug information of one module over TCP for the save diagnostics actions.
 * Subclasses choose the end point and the message factory. GetDiagnosticsInformation opens a
 * socket with that factory, resolves the end point and connects, then returns the byte array that
 * GetDebugInfo.Execute reads from the socket.
 */
using System;
using System.Net;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.SaveDiagnosticsInfo
{
    internal abstract class SaveDiagnosticsInfoComponentsAction : SaveDiagnosticsInfoAction
    {
        protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

        protected abstract IXnpMessageFactory GetMessageFactory();

        protected SaveDiagnosticsInfoComponentsAction(ISystemManagerNode device)
            : base(device)
        { }

        protected override byte[] GetDiagnosticsInformation(ISystemManagerNode node)
        {
            using (XnpTcpSocket socket = new XnpTcpSocket(GetMessageFactory()))
            {
                IPEndPoint endPoint = GetEndPoint(node);
                if (endPoint == null)
                {
                    // The using block still disposes the socket when this throws. With a node
                    // whose Text is "Module 1", the message reads "No responding end point found
                    // for Module 1.".
                    throw new InvalidOperationException("No responding end point found for " + node.Text + ".");
                }

                socket.Connect(endPoint);
                return GetDebugInfo.Execute(socket);
            }
        }
    }
}
