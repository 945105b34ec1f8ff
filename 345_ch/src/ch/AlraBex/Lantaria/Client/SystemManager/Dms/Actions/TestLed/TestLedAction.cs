/*
 * Starts the LED test on one module. Subclasses supply the main service end point and the message
 * factory, and ExecuteAction connects a socket to that end point and sends the TestLed request.
 */
using System.Net;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed
{
    internal abstract class TestLedAction
    {
        private readonly ISystemManagerNode m_device;

        protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

        protected abstract IXnpMessageFactory GetMessageFactory();

        protected TestLedAction(ISystemManagerNode device)
        {
            m_device = device;
        }

        public virtual void ExecuteAction(ISystemManagerNode node)
        {
            // The end point is resolved before any socket exists, so nothing is opened when no end
            // point responds.
            IPEndPoint endPoint = GetEndPoint(node);
            if (endPoint == null)
            {
                // TestLedActionDescriptor.Execute catches XnpException, so this case reaches the
                // user as an error box.
                throw new XnpException(XnpErrorCode.ConnectionRefused, "No responding end point found for " + node.Text + ".");
            }

            using (XnpTcpSocket socket = new XnpTcpSocket(GetMessageFactory()))
            {
                socket.Connect(endPoint);
                ch.AlraBex.Lantaria.Dms.Xnp.MainService.TestLed.TestLed.Execute(socket);
            }
        }
    }
}
