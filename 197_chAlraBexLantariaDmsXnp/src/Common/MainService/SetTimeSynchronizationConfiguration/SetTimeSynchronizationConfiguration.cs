using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.SetTimeSynchronizationConfiguration
{
    public static class SetTimeSynchronizationConfiguration
    {
        public static void Execute(XnpTcpSocket tcpSocket, TimeSynchronizationConfiguration configuration)
        {
            var responseMessage =
                tcpSocket.ExecuteRequest<SetTimeSynchronizationConfigurationResponseMessage>(
                    new SetTimeSynchronizationConfigurationRequestMessage(configuration));

            if (responseMessage.StatusId != (ushort)DmsMessageStatus.Ok)
            {
                throw new XnpException(XnpErrorCode.Unknown, "Unknown Error");
            }
        }
    }
}
