/*
 * Identifies a command definition by a Guid.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public class CommandDefinition : ICommandDefinition
    {
        public Guid Identifier { get; }

        public CommandDefinition(Guid identifier)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// Two definitions are equal when their Guids match; null never equals.
        /// </summary>
        public bool Equals(ICommandDefinition other)
        {
            return other != null && other.Identifier.Equals(Identifier);
        }
    }
}
