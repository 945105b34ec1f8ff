using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetNtpConfiguration
{
    public static class GetNtpConfiguration
    {
        public static NtpConfiguration Execute(XnpTcpSocket tcpSocket)
        {
            var result =
                tcpSocket.ExecuteRequest<GetNtpConfigurationResponseMessage>(new GetNtpConfigurationRequestMessage());
            return result.NtpConfiguration;
        }
    }
}
