using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicTimeoutMessage : MimicMessage
    {
        public MimicTimeoutMessage(IMimicComponent sender)
            : base(sender)
        {
        }
    }
}
