/*
 * Keeps a persistable map from gateway Guids to LantariaConfigurationIdentifier values and exposes
 * it as a read-only dictionary. The static constructor builds one persisted element definition
 * with a single "Mapping" property. That property reads the private dictionary and adds or removes
 * entries through delegates. The constructor then registers this definition and the identifier's
 * own definition in a manager named after the type. Entries come in through AddMappingEntry or the
 * persistence delegates. Lookups, enumeration and Count all read that same dictionary, and Dispose
 * empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Server.Core.Gateways
{
    /// <summary>
    /// Callers see a read-only dictionary; the only ways to write are AddMappingEntry, the
    /// persistence delegates and Dispose.
    /// </summary>
    public class GatewayConfigurationIdentifierMapping : IDefinedObject, IDefinitionCapableObject, IReadOnlyDictionary<Guid, LantariaConfigurationIdentifier>, IDisposable
    {
        #region Persistance

        /// <summary>
        /// Shared by every instance through ElementDefinition and set once, in the static
        /// constructor.
        /// </summary>
        public static PersistedElementDefinition<GatewayConfigurationIdentifierMapping> PersistanceDefinition;
        public static PersistanceManager PersistanceManager;
        public static PackageIdentifier PackageIdentifier;

        static GatewayConfigurationIdentifierMapping()
        {
            const string typeName = nameof(GatewayConfigurationIdentifierMapping);
            IPropertyDefinition<GatewayConfigurationIdentifierMapping>[] propertyDefinitions =
            {
                new DictionaryDefinition<GatewayConfigurationIdentifierMapping, Guid, LantariaConfigurationIdentifier>("Mapping",
                                                                                                                  m => m._mappingEntries,
                                                                                                                  (m, k, v) => m._mappingEntries.Add(k, v),
                                                                                                                  (n, k) => n._mappingEntries.Remove(k))
            };

            // The factory makes an empty mapping, which the persistence engine then fills one
            // entry at a time through the add delegate of the "Mapping" property.
            PersistanceDefinition = new PersistedElementDefinition<GatewayConfigurationIdentifierMapping>(typeName, propertyDefinitions, () => new GatewayConfigurationIdentifierMapping(), null, null);

            PackageIdentifier = PackageIdentifier.CreatePackageIdentifier(new Guid("ba0c5396-3e9e-4e37-b1a7-2c0e78fb6094"));
            // The manager is named after the type, so the manager and the element definition share
            // the same name string.
            PersistanceManager = new PersistanceManager(typeName);
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(PersistanceDefinition);
            // Nested LantariaConfigurationIdentifier values need their own definition in this manager's
            // registry, or the mapping's values cannot be read or written.
            PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(LantariaConfigurationIdentifier.PersistanceDefinition);
        }

        #endregion Persistance

        #region IPersistable

        #region IDefinitionCapableObject

        public IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        #endregion IDefinitionCapableObject

        #endregion IPersistable

        #region Fields

        /// <summary>
        /// The field is readonly but its contents are not; one dictionary instance is shared by the
        /// indexer, the enumerators and the persistence delegates.
        /// </summary>
        private readonly Dictionary<Guid, LantariaConfigurationIdentifier> _mappingEntries = new Dictionary<Guid, LantariaConfigurationIdentifier>();

        #endregion Fields

        #region Properties

        public IEnumerable<Guid> Keys { get { return _mappingEntries.Keys; } }

        public IEnumerable<LantariaConfigurationIdentifier> Values { get { return _mappingEntries.Values; } }

        public int Count { get { return _mappingEntries.Count; } }

        /// <summary>
        /// A key that is not present throws KeyNotFoundException; use TryGetMappingEntry or
        /// TryGetValue when a gateway may be unmapped.
        /// </summary>
        public LantariaConfigurationIdentifier this[Guid key] { get { return _mappingEntries[key]; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException if gatewayId is already mapped, so each gateway
        /// can hold only one identifier.
        /// </summary>
        public void AddMappingEntry(Guid gatewayId, LantariaConfigurationIdentifier configurationIdentifier)
        {
            _mappingEntries.Add(gatewayId, configurationIdentifier);
        }

        /// <summary>
        /// Gives the same result as TryGetValue: false plus the type's default value when the
        /// gateway is not mapped.
        /// </summary>
        public bool TryGetMappingEntry(Guid gatewayId, out LantariaConfigurationIdentifier configurationIdentifier)
        {
            return _mappingEntries.TryGetValue(gatewayId, out configurationIdentifier);
        }

        #endregion Methods

        #region IEnumerable Implementation

        /// <summary>
        /// The enumerator is the dictionary's own, so adding or removing entries during enumeration
        /// invalidates it.
        /// </summary>
        public IEnumerator<KeyValuePair<Guid, LantariaConfigurationIdentifier>> GetEnumerator()
        {
            return _mappingEntries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool ContainsKey(Guid key)
        {
            return _mappingEntries.ContainsKey(key);
        }

        public bool TryGetValue(Guid key, out LantariaConfigurationIdentifier value)
        {
            return _mappingEntries.TryGetValue(key, out value);
        }

        public void Dispose()
        {
            // Dispose only clears the entries; the instance can still be used afterwards, and
            // Count drops to 0.
            _mappingEntries.Clear();
        }

        #endregion IEnumerable Implementation
    }
}
