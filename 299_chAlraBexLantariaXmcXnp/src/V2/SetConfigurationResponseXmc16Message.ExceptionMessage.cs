namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    public partial class SetConfigurationResponseXmc16Message
    {
        private const string MessageException = "SetConfigurationResponse_InvalidConfigurationMessageNotAvailable";
    }
}
