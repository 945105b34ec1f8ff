/*
 * Builds the RollbackConfiguration request, which consists of only the command id and a zero
 * status.
 */
namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RollbackConfiguration
{
    internal class RollbackConfigurationRequestMessage : DmsMessage
    {
        public RollbackConfigurationRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.RollbackConfiguration;
            StatusId = 0;
        }
    }
}
