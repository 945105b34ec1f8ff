/*
 * Entity that builds Byte command items, each holding the given byte and a reference back to this
 * entity.
 */
using System;
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
	public class ByteCommandEntity : CommandEntity
	{
		public ByteCommandEntity(IConfigurationNode configurationNode, ICommandDefinition definition)
			: base(configurationNode, definition)
		{
		}

		public ByteCommandItem CreateCommand(Byte value)
		{
			return new ByteCommandItem(this, value);
		}
	}
}
