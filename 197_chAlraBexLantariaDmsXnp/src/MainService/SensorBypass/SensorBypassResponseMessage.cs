/*
 * Carries one sensor bypass response fragment without parsing any payload. The class is public
 * because the public SensorBypass.Execute returns it, while its constructor stays internal and
 * CreateMessage remains the public way to build one as an XnpMessage.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.SensorBypass
{
    public class SensorBypassResponseMessage : DmsMessage
    {
        internal SensorBypassResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.SensorBypass;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new SensorBypassResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
