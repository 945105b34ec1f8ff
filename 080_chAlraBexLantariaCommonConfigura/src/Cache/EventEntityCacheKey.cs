/*
 * Composite dictionary key that pairs a configuration node id with a definition id and compares by
 * value on both Guids.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Cache
{
    public class EventEntityCacheKey
    {
        public Guid ConfigurationNodeId { get; }
        public Guid DefinitionId { get; }

        public EventEntityCacheKey(Guid configurationNodeId, Guid definitionId)
        {
            ConfigurationNodeId = configurationNodeId;
            DefinitionId = definitionId;
        }
       
        public override bool Equals(object obj)
        {
            // A null or differently typed argument fails the pattern test and returns false.
            return obj is EventEntityCacheKey eventEntityCacheKey && ConfigurationNodeId == eventEntityCacheKey.ConfigurationNodeId &&
                   DefinitionId.Equals(eventEntityCacheKey.DefinitionId);
        }

        public override int GetHashCode()
        {
            // XOR ignores order, so keys with the two ids swapped hash the same but compare
            // unequal; when both ids are the same Guid the hash is 0.
            return ConfigurationNodeId.GetHashCode() ^ DefinitionId.GetHashCode();
        }

        public override string ToString()
        {
            return $"(ConfigurationNodeId:{ConfigurationNodeId}, DefinitionId: {DefinitionId})";
        }
    }
}
