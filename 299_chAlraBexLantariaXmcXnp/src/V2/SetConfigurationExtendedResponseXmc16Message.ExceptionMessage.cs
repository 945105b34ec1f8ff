namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    public partial class SetConfigurationExtendedResponseXmc16Message
    {
        private const string ExceptionMessage = "SetConfigurationExtendedResponse_InvalidConfigurationMessageNotAvailable";
    }
}
