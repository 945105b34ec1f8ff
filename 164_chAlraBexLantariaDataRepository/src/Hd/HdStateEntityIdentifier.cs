/*
 * Identifies an HD state entity by configuration node id and revision, and compares instances by
 * value. The static constructor builds one shared persistence definition that reads and writes
 * both properties through lambdas. That definition creates empty instances with the private
 * constructor and fills them through the private setters.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    [SuppressMessage("Microsoft.Style", "CA1725:ParameterNamesShouldMatchBaseDeclaration", Justification = "The interface contains the same parameters with the same names")]
    public class HdStateEntityIdentifier : IDefinedObject, IEquatable<HdStateEntityIdentifier>
    {
        /// <summary>
        /// Set once by the static constructor and returned by every instance's ElementDefinition.
        /// </summary>
        public static PersistedElementDefinition<HdStateEntityIdentifier> PersistanceDefinition;

        public static Version CurrentVersion;
        public Guid ConfigurationNodeId { get; private set; }

        public int ConfigurationNodeRevision { get; private set; }

        /// <summary>
        /// Runs before the type is first used, so PersistanceDefinition and CurrentVersion are
        /// populated before any instance exists.
        /// </summary>
        static HdStateEntityIdentifier()
        {
            var id = "HDStateEntityIdentifier";
            IPropertyDefinition<HdStateEntityIdentifier>[] properties = new IPropertyDefinition<HdStateEntityIdentifier>[]{   new ObjectDefinition<HdStateEntityIdentifier, Guid>(nameof(ConfigurationNodeId),
                                                m => m.ConfigurationNodeId,
                                                (m, v) => m.ConfigurationNodeId = v,
                                                true),new ObjectDefinition<HdStateEntityIdentifier, int>(nameof(ConfigurationNodeRevision),
                                                m => m.ConfigurationNodeRevision,
                                                (m, v) => m.ConfigurationNodeRevision = v,
                                                true)};
            // The factory lambda uses the private constructor, giving a blank identifier whose
            // properties are then set through the definitions above.
            PersistanceDefinition = new PersistedElementDefinition<HdStateEntityIdentifier>(id, properties, () => new HdStateEntityIdentifier());
            CurrentVersion = new Version(1, 0);
        }

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        private HdStateEntityIdentifier() { }

        public HdStateEntityIdentifier(Guid configurationNodeId, int configurationNodeRevision)
        {
            ConfigurationNodeId = configurationNodeId;
            ConfigurationNodeRevision = configurationNodeRevision;
        }

        /// <summary>
        /// Both the node id and the revision must match, so the same node at revision 3 and at
        /// revision 4 are different identifiers.
        /// </summary>
        public bool Equals(HdStateEntityIdentifier? other)
        {
            return other != null &&
                   ConfigurationNodeId == other.ConfigurationNodeId &&
                   ConfigurationNodeRevision == other.ConfigurationNodeRevision;
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as HdStateEntityIdentifier);
        }

        public override int GetHashCode()
        {
            // XOR of the Guid hash and the raw revision; equal identifiers always give equal
            // hashes because both parts come from the compared fields.
            return
                ConfigurationNodeId.GetHashCode() ^
                ConfigurationNodeRevision;
        }
    }
}
