/*
 * Key for a command entity, made of a configuration node id, that node's revision and a definition
 * id.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public class CommandEntityIdentifier : ICommandEntityIdentifier
    {
        public Guid ConfigurationNodeId { get;}
        public int ConfigurationNodeRevision { get; }
        public Guid DefinitionId { get; }

        public CommandEntityIdentifier(Guid configurationNodeId, int configurationNodeRevision, Guid definitionId)
        {
            ConfigurationNodeId = configurationNodeId;
            ConfigurationNodeRevision = configurationNodeRevision;
            DefinitionId = definitionId;
        }

        /// <summary>
        /// Equal only when all three parts match, so the same node and definition at two different
        /// revisions give two different identifiers; null never equals.
        /// </summary>
        public bool Equals(ICommandEntityIdentifier other)
        {
            return other != null &&
                   other.ConfigurationNodeId == ConfigurationNodeId &&
                   other.ConfigurationNodeRevision == ConfigurationNodeRevision &&
                   other.DefinitionId.Equals(DefinitionId);
        }
    }
}
