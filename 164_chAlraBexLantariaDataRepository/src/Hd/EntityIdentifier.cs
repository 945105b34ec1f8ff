using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class EntityIdentifier : IDefinedObject, IEquatable<EntityIdentifier>
	{
		public static PersistedElementDefinition<EntityIdentifier> PersistanceDefinition;

		public Guid ConfigurationNodeId { get; private set; }

		public int ConfigurationNodeRevision { get; private set; }

		public Guid DefinitionId { get; private set; }

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		static EntityIdentifier()
		{
			PersistanceDefinition = new PersistedElementDefinition<EntityIdentifier>(nameof(EntityIdentifier), new IPropertyDefinition<EntityIdentifier>[]
			{
				new ObjectDefinition<EntityIdentifier, Guid>(nameof(ConfigurationNodeId), m => m.ConfigurationNodeId, (m, v) => m.ConfigurationNodeId = v, true),
				new ObjectDefinition<EntityIdentifier, int>(nameof(ConfigurationNodeRevision), m => m.ConfigurationNodeRevision, (m, v) => m.ConfigurationNodeRevision = v, true),
				new ObjectDefinition<EntityIdentifier, Guid>(nameof(DefinitionId), m => m.DefinitionId, (m, v) => m.DefinitionId = v, true)
			}, () => new EntityIdentifier());
		}

		private EntityIdentifier()
		{
		}

		public EntityIdentifier(Guid configurationNodeId, int configurationNodeRevision, Guid definitionId)
		{
			ConfigurationNodeId = configurationNodeId;
			ConfigurationNodeRevision = configurationNodeRevision;
			DefinitionId = definitionId;
		}

		public bool Equals(EntityIdentifier other)
		{
			return other != null && ConfigurationNodeId == other.ConfigurationNodeId && ConfigurationNodeRevision == other.ConfigurationNodeRevision && DefinitionId == other.DefinitionId;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as EntityIdentifier);
		}

		public override int GetHashCode()
		{
			return ConfigurationNodeId.GetHashCode() ^ ConfigurationNodeRevision ^ DefinitionId.GetHashCode();
		}
	}
}
