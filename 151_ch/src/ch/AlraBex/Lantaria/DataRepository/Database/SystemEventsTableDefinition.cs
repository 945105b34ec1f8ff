using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class SystemEventsTableDefinition : EventsTableDefinition
	{
		public static SystemEventsTableDefinition Instance { get; } = new SystemEventsTableDefinition();

		public override string TableName => "SystemEvents";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string RevisionColumnName => "ConfigurationNodeRevision";

		public override string TimestampColumnName => "TimeStamp";

		public override string DefinitionIdColumnName => "DefinitionId";

		public override Type EntityType => typeof(ILantariaSystemGeneratedEventEntity);

		private SystemEventsTableDefinition()
		{
		}
	}
}
