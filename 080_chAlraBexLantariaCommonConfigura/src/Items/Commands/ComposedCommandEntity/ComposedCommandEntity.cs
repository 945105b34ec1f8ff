/*
 * Entity that builds composed command items from a channel id and a Boolean value, each new item
 * referencing this entity.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands.ComposedCommandEntity
{
	using System;
	public class ComposedCommandEntity : CommandEntity
	{
		public ComposedCommandEntity(IConfigurationNode configurationNode, ICommandDefinition definition)
			: base(configurationNode, definition)
		{
		}
		public ComposedCommandItem CreateCommand(Byte channelId, Boolean value)
		{
			return new ComposedCommandItem(this, channelId, value);
		}
	}
}
