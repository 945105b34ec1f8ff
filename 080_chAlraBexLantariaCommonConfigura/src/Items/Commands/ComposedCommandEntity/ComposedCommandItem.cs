/*
 * Command item that carries a boolean value together with a byte channel id; only code inside this
 * assembly can construct it.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.ComposedCommandEntity
{
    public class ComposedCommandItem : CommandItem
    {
        public bool Value { get; private set; }
        public byte ChannelId { get; private set; }

        internal ComposedCommandItem(ICommandEntity entity, byte channelId, bool value)
            : base(entity)
        {
            ChannelId = channelId;
            Value = value;
        }
    }
}
