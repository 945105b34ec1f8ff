using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.TestLed
{
    public static class TestLed
    {
        public static void Execute(XnpTcpSocket tcpSocket)
        {
            var result =
                tcpSocket.ExecuteRequest<TestLedResponseMessage>(new TestLedRequestMessage());

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not test the LEDs of the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
