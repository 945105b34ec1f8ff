/*
 * Keeps configurations keyed by identifier and searches across them for data, event and state
 * entities. For persistence, each configuration is saved by ConfigurationPersistanceManager to XML
 * text, Base64-encoded, and stored as a string value in the Configurations dictionary. Loading
 * reverses these steps for each entry through the add callback. The entity lookups scan the
 * configurations in dictionary enumeration order and return the first match, so when two
 * configurations hold a match, which one is returned depends on that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client;

public class DataInterfaceConfigurationCollection : IDefinedObject, IEnumerable<KeyValuePair<LantariaConfigurationIdentifier, LantariaConfiguration>>
{
    /// <summary>
    /// Holds at most one configuration per identifier.
    /// </summary>
    private Dictionary<LantariaConfigurationIdentifier, LantariaConfiguration> Configurations { get; } = new Dictionary<LantariaConfigurationIdentifier, LantariaConfiguration>();

    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The getter encodes every configuration. The add callback decodes the value and uses
    /// Dictionary.Add, so a duplicate key while loading throws. The factory creates an empty
    /// collection to load into.
    /// </summary>
    public static PersistedElementDefinition<DataInterfaceConfigurationCollection> PersistanceDefinition =
        new(nameof(DataInterfaceConfigurationCollection), new[] {
                new DictionaryDefinition<DataInterfaceConfigurationCollection, LantariaConfigurationIdentifier, string>(nameof(Configurations),
                                                                                                                                                              m => GetEncodedConfigurations(m.Configurations),
                                                                                                                                                              (m, k, v) => m.Configurations.Add(k, DecodeConfiguration(v)),
                                                                                                                                                              (m, k) => m.Configurations.Remove(k)) },
                () => new DataInterfaceConfigurationCollection());

    public IEnumerator<KeyValuePair<LantariaConfigurationIdentifier, LantariaConfiguration>> GetEnumerator()
    {
        return ((IEnumerable<KeyValuePair<LantariaConfigurationIdentifier, LantariaConfiguration>>)Configurations).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public bool TryGetConfiguration(LantariaConfigurationIdentifier configIdentifier, out LantariaConfiguration configuration)
    {
        return Configurations.TryGetValue(configIdentifier, out configuration);
    }

    public IEnumerable<LantariaConfigurationIdentifier> GetConfigurationsIdentifiers()
    {
        // Returns the live key view rather than a copy, so later adds and removes show up in it,
        // and changing the collection while enumerating it throws.
        return Configurations.Keys;
    }

    public bool ContainsConfigurationIdentifier(LantariaConfigurationIdentifier configurationIdentifier)
    {
        return Configurations.ContainsKey(configurationIdentifier);
    }

    public bool RemoveConfiguration(LantariaConfigurationIdentifier configurationIdentifier)
    {
        return Configurations.Remove(configurationIdentifier);
    }

    public void AddConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration)
    {
        // Assigning through the indexer replaces an existing entry for the same identifier instead
        // of throwing, unlike the add callback used when loading.
        Configurations[configurationIdentifier] = configuration;
    }

    public bool TryGetDataEntity(Guid id, out IDataEntity dataEntity)
    {
        // Each configuration's entity map is searched by Guid, and the first configuration that
        // contains it wins.
        foreach (var configuration in Configurations.Values)
        {
            if (configuration.GetEntities<IDataEntity>().TryGetValue(id, out dataEntity))
            {
                return true;
            }
        }

        // Also reached when the collection is empty.
        dataEntity = null;
        return false;
    }

    public bool TryGetEventEntity(ILantariaEventEntityIdentifier eventEntityIdentifier, out ILantariaEventEntity eventEntity)
    {
        foreach (var configuration in Configurations.Values)
        {
            // A match needs both the node id and the definition id to be equal. An entity matching
            // on only one of them is skipped.
            eventEntity = configuration.GetEventEntities().FirstOrDefault(e => e.ConfigurationNode.Id.Equals(eventEntityIdentifier.ConfigurationNodeId)
                                                                       && e.DefinitionId.Equals(eventEntityIdentifier.DefinitionId));
            if (eventEntity is not null)
            {
                return true;
            }
        }

        // After the loop the out value is already null from the last FirstOrDefault, but it is
        // assigned here as well so an empty collection also leaves it set.
        eventEntity = null;
        return false;
    }

    public bool TryGetStateEntity(ILantariaStateEntityIdentifier stateEntityIdentifier, out ILantariaStateEntity stateEntity)
    {
        foreach (var configuration in Configurations.Values)
        {
            // As with events, both the state id and the definition id must be equal.
            stateEntity = configuration.GetStateEntities().FirstOrDefault(e => e.Id.Equals(stateEntityIdentifier.Id) &&
                                                                               e.DefinitionId.Equals(stateEntityIdentifier.DefinitionId));
            if (stateEntity is not null)
            {
                return true;
            }
        }

        stateEntity = null;
        return false;
    }

    private static string EncodeConfiguration(LantariaConfiguration configuration)
    {
        using var memoryStream = new MemoryStream();
        ConfigurationPersistanceManager.Instance.Save(memoryStream, configuration);
        memoryStream.Flush();
        // The position is rewound so the reader starts at the beginning of the saved text instead
        // of at its end.
        memoryStream.Position = 0;
        using var streamReader = new StreamReader(memoryStream);
        return Base64.Encode(streamReader.ReadToEnd());
    }

    private static LantariaConfiguration DecodeConfiguration(string encodedText)
    {
        // The reverse of EncodeConfiguration: Base64 back to the XML text, then to UTF-8 bytes for
        // the loader.
        var xmlText = Base64.Decode(encodedText);
        using var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlText));
        // The out value from Load is discarded.
        return ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(memoryStream, out _, true, true);
    }

    private static IEnumerable<KeyValuePair<LantariaConfigurationIdentifier, string>> GetEncodedConfigurations(Dictionary<LantariaConfigurationIdentifier, LantariaConfiguration> configurations)
    {
        // Encodes eagerly into a new dictionary, so every configuration is serialized each time
        // the definition reads the collection.
        return configurations.ToDictionary(p => p.Key, p => EncodeConfiguration(p.Value));
    }
}
