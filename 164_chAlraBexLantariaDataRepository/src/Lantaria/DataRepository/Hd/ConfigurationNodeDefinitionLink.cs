/*
 * Represents a link between one revision of a configuration node and a definition, identified by
 * two Guids and a revision number. Equality compares all three values. The static constructor
 * builds one shared persistence definition, which maps each property through getter and setter
 * lambdas and creates empty instances through the private constructor. ElementDefinition hands
 * that shared definition to callers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace Lantaria.DataRepository.Hd
{
    internal class ConfigurationNodeDefinitionLink : IDefinedObject, IDefinitionCapableObject, IEquatable<ConfigurationNodeDefinitionLink>
    {
        /// <summary>
        /// Assigned only in the static constructor and shared by every instance through
        /// ElementDefinition.
        /// </summary>
        public static PersistedElementDefinition<ConfigurationNodeDefinitionLink> PersistanceDefinition;

        public static Version CurrentVersion;


        public Guid ConfigurationNodeId { get; private set; }

        public int ConfigurationNodeRevision { get; private set; }

        public Guid DefinitionId { get; private set; }

        public IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }


        /// <summary>
        /// Only the creator lambda in the static constructor uses this, so persistence can build an
        /// empty link and then fill it through the property setters.
        /// </summary>
        private ConfigurationNodeDefinitionLink()
        {
        }

        public ConfigurationNodeDefinitionLink(Guid configurationNodeId, int configurationNodeRevision, Guid definitionId)
        {
            ConfigurationNodeId = configurationNodeId;
            ConfigurationNodeRevision = configurationNodeRevision;
            DefinitionId = definitionId;
        }


        public bool Equals(ConfigurationNodeDefinitionLink other)
        {
            // The result is true only when the node id, revision and definition id all match. A
            // null argument gives false, and so does a non-link passed to the object overload.
            return other != null &&
                   (ConfigurationNodeId == other.ConfigurationNodeId && ConfigurationNodeRevision == other.ConfigurationNodeRevision && DefinitionId == other.DefinitionId);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ConfigurationNodeDefinitionLink);
        }

        public override int GetHashCode()
        {
            // XOR combines the same three fields that Equals compares, so equal links always get
            // equal hashes.
            return ConfigurationNodeId.GetHashCode() ^ ConfigurationNodeRevision ^ DefinitionId.GetHashCode();
        }


        static ConfigurationNodeDefinitionLink()
        {
            string id = global::StringTable.Get(56300);
            // Each entry pairs a name looked up from the string table with a getter and a setter
            // for one of the three properties.
            IPropertyDefinition<ConfigurationNodeDefinitionLink>[] propertyList = new IPropertyDefinition<ConfigurationNodeDefinitionLink>[]
            {
                new ObjectDefinition<ConfigurationNodeDefinitionLink, Guid>(global::StringTable.Get(56167), (m) => m.ConfigurationNodeId, (m, v) => m.ConfigurationNodeId = v, true),
                new ObjectDefinition<ConfigurationNodeDefinitionLink, int>(global::StringTable.Get(56075), (m) => m.ConfigurationNodeRevision, (m, v) => m.ConfigurationNodeRevision = v, true),
                new ObjectDefinition<ConfigurationNodeDefinitionLink, Guid>(global::StringTable.Get(55973), (m) => m.DefinitionId, (m, v) => m.DefinitionId = v, true),
            };
            Func<ConfigurationNodeDefinitionLink> creator = () => new ConfigurationNodeDefinitionLink();

            PersistanceDefinition = new PersistedElementDefinition<ConfigurationNodeDefinitionLink>(id, propertyList, creator, null, null);
            // Marks this persistence layout as version 1.0.
            CurrentVersion = new Version(1, 0);
        }
    }
}
