using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.TestLed
{
    internal class TestLedRequestMessage : DmsMessage
    {
        public TestLedRequestMessage()
        {
            CommandResponseId = (ushort)CommandId.TestLed;
            StatusId = 0;
        }
    }
}
