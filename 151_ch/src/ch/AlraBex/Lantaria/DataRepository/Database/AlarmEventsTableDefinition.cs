using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class AlarmEventsTableDefinition : EventsTableDefinition
	{
		public static AlarmEventsTableDefinition Instance { get; } = new AlarmEventsTableDefinition();

		public override string TableName => "AlarmEvents";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string RevisionColumnName => "ConfigurationNodeRevision";

		public override string TimestampColumnName => "TimeStamp";

		public override string DefinitionIdColumnName => "DefinitionId";

		public override Type EntityType => typeof(ILantariaAlarmEventEntity);

		private AlarmEventsTableDefinition()
		{
		}
	}
}
