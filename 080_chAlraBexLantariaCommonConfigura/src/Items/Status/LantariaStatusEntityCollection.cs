using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
	public class LantariaStatusEntityCollection : EntityCollection<ILantariaStatusEntity>
	{
		public LantariaStatusEntityCollection(IConfigurationNode configurationNode)
			: base(configurationNode)
		{
		}

		protected override Guid GetDefinitionId(ILantariaStatusEntity entity)
		{
			return entity.DefinitionId;
		}

		protected override bool MatchConfigurationNode(ILantariaStatusEntity entity, IConfigurationNode configurationNode)
		{
			return entity.Identifier.ConfigurationNodeId.Equals(configurationNode.Id)
				&& entity.Identifier.ConfigurationNodeRevision == configurationNode.Revision
				&& entity.ConfigurationNode != null
				&& entity.ConfigurationNode.Id.Equals(configurationNode.Id)
				&& entity.ConfigurationNode.Revision == configurationNode.Revision;
		}
	}
}
