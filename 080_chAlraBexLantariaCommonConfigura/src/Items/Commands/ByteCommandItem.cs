/*
 * Command item carrying a single byte value; unlike the boolean variant, its constructor is
 * public.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public class ByteCommandItem : CommandItem
    {
        public byte Value { get; }

        public ByteCommandItem(ICommandEntity entity, byte value)
            : base(entity)
        { Value = value; }
    }
}
