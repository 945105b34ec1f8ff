/*
 * Entity that builds command items that carry no value, each new item referencing only this
 * entity.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
	public class EmptyCommandEntity : CommandEntity
	{
		public EmptyCommandEntity(IConfigurationNode configurationNode, ICommandDefinition definition)
			: base(configurationNode, definition)
		{
		}

		public EmptyCommandItem CreateCommand()
		{
			return new EmptyCommandItem(this);
		}
	}
}
