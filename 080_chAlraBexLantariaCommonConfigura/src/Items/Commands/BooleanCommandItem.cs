/*
 * Command item carrying a single boolean value for a command entity; only code inside this
 * assembly can construct it.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public class BooleanCommandItem : CommandItem
    {
        public bool Value { get; private set; }

        internal BooleanCommandItem(ICommandEntity entity, bool value)
            : base(entity)
        {
            Value = value;
        }
    }
}
