using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicNavigationMessage : MimicMessage
    {
        public IMimicNavigationTarget Target { get; }

        public MimicNavigationMessage(IMimicComponent sender, IMimicNavigationTarget target)
            : base(sender)
        {
            Target = target;
        }
    }
}
