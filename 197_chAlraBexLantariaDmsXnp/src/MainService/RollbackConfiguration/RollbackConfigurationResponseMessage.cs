/*
 * Carries a RollbackConfiguration response fragment, storing its fragment flag, status and raw
 * sections without interpreting any payload. CreateMessage is a factory with the constructor's
 * signature that returns the fragment typed as XnpMessage.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.RollbackConfiguration
{
    internal class RollbackConfigurationResponseMessage : DmsMessage
    {
        public RollbackConfigurationResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            // The command id comes from the constant, not from the received data.
            CommandResponseId = (ushort)CommandId.RollbackConfiguration;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new RollbackConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
