/*
 * Identifies a configuration by a Guid and a gateway flag and supports two storage paths: protobuf
 * members 1 and 2, and a persisted element definition that reads and writes only the Guid through
 * lambdas. Equality and hashing use only the Guid, so instances that differ only in the flag act
 * as the same dictionary key.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using System;
using System.Diagnostics.CodeAnalysis;


namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Identifies a configuration by its unique identifier.
    /// </summary>
    [ProtoContract()]
    public partial class LantariaConfigurationIdentifier : IEquatable<LantariaConfigurationIdentifier>, IDefinedObject, IDefinitionCapableObject
    {
        #region Persistance Layer Definition

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The factory calls the private constructor, and the setter lambda can write the private
        /// ConfigurationIdentifier setter because both lambdas are declared inside this class.
        /// </summary>
        public static PersistedElementDefinition<LantariaConfigurationIdentifier> PersistanceDefinition = new (
            nameof(LantariaConfigurationIdentifier),
            new IPropertyDefinition<LantariaConfigurationIdentifier>[]
            {
                new ObjectDefinition<LantariaConfigurationIdentifier, Guid>(
                    nameof(ConfigurationIdentifier),
                    m => m.ConfigurationIdentifier,
                    (m,v) => m.ConfigurationIdentifier = v,
                    true
                ),
            },
            () => new (),
            null,
            null);

        #endregion

        #region Public Properties

        [ProtoMember(1)]
        public Guid ConfigurationIdentifier { get; private set; } = default;

        /// <summary>
        /// This will identify the configuration as being a gateway configuration. 
        /// </summary>
        [ProtoMember(2)]
        public bool IsGatewayConfiguration { get; set; } = default;

        #endregion

        #region Construction

        public LantariaConfigurationIdentifier(Guid configurationIdentifier, bool isGatewayConfiguration)
        {
            ConfigurationIdentifier = configurationIdentifier;
            IsGatewayConfiguration = isGatewayConfiguration;
        }

        /// <summary>
        /// Gives the persistence factory and protobuf deserialization a parameterless way to create
        /// an instance before its members are filled in.
        /// </summary>
        private LantariaConfigurationIdentifier()
        {
        }

        #endregion

        #region Public Functions

        public override string ToString()
        {
            // Writes the Guid in its default hyphenated form after the "Conf-" prefix, so the
            // gateway flag never appears in the text.
            return $"Conf-{ConfigurationIdentifier}";
        }

        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            return this == obj || (obj is LantariaConfigurationIdentifier other && Equals(other));
        }

        public bool Equals(LantariaConfigurationIdentifier? other)
        {
            if (other == null) return false;
            // Two identifiers with the same Guid compare equal even when IsGatewayConfiguration
            // differs, which is consistent with GetHashCode hashing only the Guid.
            return this == other || ConfigurationIdentifier.Equals(other.ConfigurationIdentifier);
        }

        public override int GetHashCode() => ConfigurationIdentifier.GetHashCode();

        #endregion
    }
}
