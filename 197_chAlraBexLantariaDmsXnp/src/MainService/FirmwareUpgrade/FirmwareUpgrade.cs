using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.FirmwareUpgrade
{
    public static class FirmwareUpgrade
    {
        public static void Execute(XnpTcpSocket tcpSocket, byte[] firmware)
        {
            var result =
                tcpSocket.ExecuteRequest<FirmwareUpgradeResponseMessage>(new FirmwareUpgradeRequestMessage(firmware));

            if (result.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown,
                    String.Format("Could not upgrade the firmware of the module. The last status received was {0}", result.StatusId));
            }
        }
    }
}
