using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Request message: GetNtpConfigurationRequestMessage
    /// Defines a GetNtpConfigurationRequestMessage XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetNtpConfigurationRequestMessage : XnpMessage
    {
        /// <summary>
        /// The request carries no sections; the command id 0x6001 selects the time-server
        /// configuration.
        /// </summary>
        public GetNtpConfigurationRequestMessage()
        {
            CommandResponseId = 0x6001;
            StatusId = 0x0000;
        }
    }
}
