using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public abstract class MimicMessage
    {
        public IMimicComponent Sender { get; }

        protected MimicMessage(IMimicComponent sender)
        {
            Sender = sender;
        }
    }
}
