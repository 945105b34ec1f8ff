using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicSelectVariableMessage : MimicMessage
    {
        public string Variable { get; }

        public MimicSelectVariableMessage(IMimicComponent sender, string variable)
            : base(sender)
        {
            Variable = variable;
        }
    }
}
