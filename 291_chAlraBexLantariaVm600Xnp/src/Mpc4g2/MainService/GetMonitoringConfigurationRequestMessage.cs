using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Request message: GetMonitoringConfigurationRequestMessage
    /// Defines a GetMonitoringConfiguration Request XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetMonitoringConfigurationRequestMessage : XnpMessage
    {
        /// <summary>
        /// The request carries no sections; the command id 0x3100 is all the device needs.
        /// </summary>
        public GetMonitoringConfigurationRequestMessage()
        {
            CommandResponseId = 0x3100;
            StatusId = 0x0000;
        }
    }
}
