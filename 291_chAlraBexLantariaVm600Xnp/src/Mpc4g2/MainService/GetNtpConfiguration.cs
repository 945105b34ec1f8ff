/*
 * Requests the NTP configuration in a single exchange and returns it on plain success; any other
 * status throws XnpException, and an unparsable configuration throws InvalidOperationException
 * from the response property.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class GetNtpConfiguration
    {
        public static NtpConfiguration Execute(IXnpSocket xnpSocket)
        {
            var response = xnpSocket.ExecuteRequest<GetNtpConfigurationResponseMessage>(new GetNtpConfigurationRequestMessage());
            return response.StatusId == (int)XnpStatusCode.CommandSuccesfullyExecuted
                ? response.NtpConfiguration
                : throw new XnpException(XnpErrorCode.Unknown, "Command was not successfully executed");
        }
    }
}
