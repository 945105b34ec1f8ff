/*
 * Command item with no payload beyond the base entity and timestamp.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public class EmptyCommandItem : CommandItem
    {
        internal EmptyCommandItem(ICommandEntity entity)
            : base(entity)
        {
        }
    }
}
