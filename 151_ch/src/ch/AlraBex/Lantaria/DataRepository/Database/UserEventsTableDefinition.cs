using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class UserEventsTableDefinition : EventsTableDefinition
	{
		public static UserEventsTableDefinition Instance { get; } = new UserEventsTableDefinition();

		public override string TableName => "Events";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string RevisionColumnName => "ConfigurationNodeRevision";

		public override string TimestampColumnName => "TimeStamp";

		public override string DefinitionIdColumnName => "DefinitionId";

		public override Type EntityType => typeof(ILantariaUserGeneratedEventEntity);

		private UserEventsTableDefinition()
		{
		}
	}
}
