/*
 * Builds the GetTimeSynchronizationConfiguration request, which carries only the command id and a
 * zero status and adds no sections.
 */
namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetTimeSynchronizationConfiguration
{
    internal class GetTimeSynchronizationConfigurationRequestMessage : DmsMessage
    {
        public GetTimeSynchronizationConfigurationRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.GetTimeSynchronizationConfiguration;
            StatusId = 0;
        }
    }
}
