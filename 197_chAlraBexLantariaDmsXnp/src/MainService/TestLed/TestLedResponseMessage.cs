using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.TestLed
{
    internal class TestLedResponseMessage : DmsMessage
    {
        public TestLedResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.TestLed;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new TestLedResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
