using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ValueType = ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector.ValueType;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicSelectValueTypeMessage : MimicMessage
    {
        public ValueType ValueType { get; }

        public MimicSelectValueTypeMessage(IMimicComponent sender, ValueType valueType)
            : base(sender)
        {
            ValueType = valueType;
        }
    }
}
