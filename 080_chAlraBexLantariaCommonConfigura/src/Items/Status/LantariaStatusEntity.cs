using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Status
{
	public class LantariaStatusEntity : ILantariaStatusEntity
	{
		private readonly ILantariaStatusDefinition _definition;

		private LantariaStatusEntityIdentifier _identifier;

		public LantariaStatusEntity(ILantariaStatusDefinition definition, IConfigurationNode configurationNode)
		{
			_definition = definition ?? throw new ArgumentNullException(nameof(definition));
			ConfigurationNode = configurationNode ?? throw new ArgumentNullException(nameof(configurationNode));
		}

		public ILantariaStatusDefinition Definition => _definition;

		public ILantariaStatusEntityIdentifier Identifier => _identifier ??= new LantariaStatusEntityIdentifier(ConfigurationNode.Id, ConfigurationNode.Revision, DefinitionId);

		ILantariaEntityIdentifier ILantariaEntity.Identifier => Identifier;

		public Guid DefinitionId => _definition.Id;

		public IConfigurationNode ConfigurationNode { get; set; }

		public string Name => _definition.Name;

		public string EntityName => Name;

		public bool IsEntityActive => ConfigurationNode.IsActive;

		public IEnumerable<ILantariaEntity> SourceEntities => Enumerable.Empty<ILantariaEntity>();

		public DataDomain DataDomain => _definition.DataDomain;

		public DataType DataType => DataType.GeneralInformations;
	}
}
