/*
 * Requests the module's time synchronization configuration and returns the parsed result when the
 * status is Ok; any other status raises XnpException with Unknown, and a parse failure surfaces
 * from the response's property getter.
 */
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetTimeSynchronizationConfiguration
{
    public static class GetTimeSynchronizationConfiguration
    {
        public static TimeSynchronizationConfiguration Execute(XnpTcpSocket tcpSocket)
        {
            var responseMessage =
                tcpSocket.ExecuteRequest<GetTimeSynchronizationConfigurationResponseMessage>(
                    new GetTimeSynchronizationConfigurationRequestMessage());

            if (responseMessage.StatusId == (ushort)DmsMessageStatus.Ok)
            {
                return responseMessage.TimeSynchronizationConfiguration;
            }

            throw new XnpException(XnpErrorCode.Unknown, "Unknown Error");
        }
    }
}
