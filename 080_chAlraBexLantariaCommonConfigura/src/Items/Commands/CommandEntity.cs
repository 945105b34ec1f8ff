/*
 * Abstract base for a command entity tied to one configuration node and one command definition,
 * both required to be non-null at construction. Its identifier combines the node's id and revision
 * with the definition's id.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public abstract class CommandEntity : ICommandEntity
    {
        private ICommandEntityIdentifier m_identifier;

        public ICommandDefinition Definition { get; }
        public Guid DefinitionId => Definition.Identifier;
        /// <summary>
        /// Built lazily on first read and then cached, so it keeps the node's Id and Revision as
        /// they were at that moment; a later change on the node does not show up here.
        /// </summary>
        public ICommandEntityIdentifier Identifier => m_identifier ?? (m_identifier = new CommandEntityIdentifier(ConfigurationNode.Id, ConfigurationNode.Revision, DefinitionId));
        public IConfigurationNode ConfigurationNode { get; }

        protected CommandEntity(IConfigurationNode configurationNode, ICommandDefinition definition)
        {
            if (configurationNode == null)
                throw new ArgumentNullException(nameof(configurationNode));
            if (definition == null)
                throw new ArgumentNullException(nameof(definition));

            ConfigurationNode = configurationNode;
            Definition = definition;
        }
    }
}
