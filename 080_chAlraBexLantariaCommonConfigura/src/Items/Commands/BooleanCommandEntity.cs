/*
 * Entity that builds Boolean command items, each holding the given value and a reference back to
 * this entity.
 */
using System;
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
	public class BooleanCommandEntity : CommandEntity
	{
		public BooleanCommandEntity(IConfigurationNode configurationNode, ICommandDefinition definition)
			: base(configurationNode, definition)
		{
		}

		public BooleanCommandItem CreateCommand(Boolean value)
		{
			return new BooleanCommandItem(this, value);
		}
	}
}
