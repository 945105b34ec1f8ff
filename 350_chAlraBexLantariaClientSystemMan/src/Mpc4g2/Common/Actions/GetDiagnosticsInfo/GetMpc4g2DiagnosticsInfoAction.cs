/*
 * Fetches a device's diagnostics as raw bytes for the save-diagnostics action. Subclasses supply
 * the message factory and the device endpoint. GetDiagnosticsInformation opens an XNP TCP socket,
 * connects it and runs the auxiliary GetDebugInfo request.
 */
using System;
using System.Net;
using System.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.GetDiagnosticsInfo
{
    internal abstract class GetMpc4g2DiagnosticsInfoAction : SaveDiagnosticsInfoAction
    {
        #region Abstract Methods

        protected abstract IPEndPoint GetEndPoint(IMpc4g2DeviceNode node);

        protected abstract IXnpMessageFactory GetMessageFactory();

        #endregion

        protected GetMpc4g2DiagnosticsInfoAction(ISystemManagerNode device)
            : base(device)
        {
        }

        #region SaveDiagnosticsInfoAction Members

        protected override byte[] GetDiagnosticsInformation(ISystemManagerNode node)
        {
            using (var xnpSocket = new XnpTcpSocket(GetMessageFactory()))
            {
                // The cast throws InvalidCastException if the node is not an IMpc4g2DeviceNode;
                // the using block still disposes the socket on that exit and on every later one.
                IPEndPoint endPoint = GetEndPoint((IMpc4g2DeviceNode)node);
                if (endPoint == null)
                {
                    throw new InvalidOperationException("Unable to obtain diagnostics from " + node.Text +
                                                        " due to invalid endpoint");
                }

                // A default CancellationToken can never be cancelled, so nothing here can abort
                // the connect.
                xnpSocket.Connect(endPoint, new CancellationToken());

                return global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.AuxiliaryService.GetDebugInfo.Execute(xnpSocket);
            }
        }

        #endregion
    }
}
