/*
 * Holds a key made of a configuration node id, that node's revision and a definition id, and
 * compares keys by value over all three. A static persistence definition maps each part to a
 * property through getter and setter lambdas, so the persistence layer can create an empty
 * instance with the factory and then fill it through the private setters.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

internal class ConfigurationNodeDefinitionIdentifier
	: IDefinedObject, IDefinitionCapableObject, IEquatable<ConfigurationNodeDefinitionIdentifier>
{
	/// <summary>
	/// The factory and setter lambdas are written inside the class, which is what lets them reach
	/// the private constructor and private setters.
	/// </summary>
	public static PersistedElementDefinition<ConfigurationNodeDefinitionIdentifier> PersistanceDefinition = new PersistedElementDefinition<ConfigurationNodeDefinitionIdentifier>(
		global::StringTable.Get(618),
		new IPropertyDefinition<ConfigurationNodeDefinitionIdentifier>[]
            {
				new ObjectDefinition<ConfigurationNodeDefinitionIdentifier, Guid>(global::StringTable.Get(530), m => m.ConfigurationNodeId, (m, v) => m.ConfigurationNodeId = v, true),
				new ObjectDefinition<ConfigurationNodeDefinitionIdentifier, int>(global::StringTable.Get(518), m => m.ConfigurationNodeRevision, (m, v) => m.ConfigurationNodeRevision = v, true),
				new ObjectDefinition<ConfigurationNodeDefinitionIdentifier, Guid>(global::StringTable.Get(544), m => m.DefinitionId, (m, v) => m.DefinitionId = v, true),
            },
		() => new ConfigurationNodeDefinitionIdentifier(),
        null,
        null
    );

	public Guid ConfigurationNodeId { get; private set; }
	public int ConfigurationNodeRevision { get; private set; }
	public Guid DefinitionId { get; private set; }
	public IElementDefinition ElementDefinition => PersistanceDefinition;

	public static Version CurrentVersion = new Version(1, 0);

	private ConfigurationNodeDefinitionIdentifier()
	{
	}

	public ConfigurationNodeDefinitionIdentifier(Guid configurationNodeId, int configurationNodeRevision, Guid definitionId)
	{
		ConfigurationNodeId = configurationNodeId;
		ConfigurationNodeRevision = configurationNodeRevision;
		DefinitionId = definitionId;
	}

	public bool Equals(ConfigurationNodeDefinitionIdentifier other)
	{
		// A null argument gives false. The object overload's "as" cast also turns any other type
		// into null, so that case is false too.
		return other != null
			&& ConfigurationNodeId == other.ConfigurationNodeId
			&& ConfigurationNodeRevision == other.ConfigurationNodeRevision
			&& DefinitionId == other.DefinitionId;
	}

	public override bool Equals(object obj)
	{
		return Equals(obj as ConfigurationNodeDefinitionIdentifier);
	}

	public override int GetHashCode()
	{
		// XOR-combines the three parts. For example, a revision of 3 flips the low two bits of the
		// XOR of the two Guid hashes.
		return ConfigurationNodeId.GetHashCode()
			^ ConfigurationNodeRevision
			^ DefinitionId.GetHashCode()
			;
	}
}
