using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
	[ProtoContract(AsReferenceDefault = true)]
	public class LantariaStatusEntityIdentifier : ILantariaStatusEntityIdentifier
	{
		public static readonly PersistedElementDefinition<LantariaStatusEntityIdentifier> PersistanceDefinition = new PersistedElementDefinition<LantariaStatusEntityIdentifier>(nameof(LantariaStatusEntityIdentifier), new IPropertyDefinition<LantariaStatusEntityIdentifier>[]
		{
			new ObjectDefinition<LantariaStatusEntityIdentifier, Guid>(nameof(ConfigurationNodeId), i => i.ConfigurationNodeId, (i, v) => i.ConfigurationNodeId = v),
			new ObjectDefinition<LantariaStatusEntityIdentifier, int>(nameof(ConfigurationNodeRevision), i => i.ConfigurationNodeRevision, (i, v) => i.ConfigurationNodeRevision = v),
			new ObjectDefinition<LantariaStatusEntityIdentifier, Guid>(nameof(DefinitionId), i => i.DefinitionId, (i, v) => i.DefinitionId = v)
		}, (Guid _) => new LantariaStatusEntityIdentifier());

		[ProtoMember(1)]
		public Guid ConfigurationNodeId { get; private set; }

		[ProtoMember(2)]
		public int ConfigurationNodeRevision { get; private set; }

		[ProtoMember(3)]
		public Guid DefinitionId { get; private set; }

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public LantariaStatusEntityIdentifier()
		{
		}

		public LantariaStatusEntityIdentifier(Guid configurationNodeId, int configurationNodeRevision, Guid definitionId)
		{
			ConfigurationNodeId = configurationNodeId;
			ConfigurationNodeRevision = configurationNodeRevision;
			DefinitionId = definitionId;
		}

		public bool Equals(ILantariaStatusEntityIdentifier other)
		{
			return other != null && ConfigurationNodeId == other.ConfigurationNodeId && ConfigurationNodeRevision == other.ConfigurationNodeRevision && DefinitionId.Equals(other.DefinitionId);
		}

		public bool Equals(ILantariaEntityIdentifier other)
		{
			return other is ILantariaStatusEntityIdentifier status && Equals(status);
		}

		public override bool Equals(object obj)
		{
			return obj is ILantariaStatusEntityIdentifier status && Equals(status);
		}

		public override int GetHashCode()
		{
			return ConfigurationNodeId.GetHashCode() ^ ConfigurationNodeRevision.GetHashCode() ^ DefinitionId.GetHashCode();
		}
	}
}
