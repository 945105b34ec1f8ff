namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class BulkCopyTemplates
	{
		public const string Event = "INSERT INTO {0} (ConfigurationNodeId, ConfigurationNodeRevision, DefinitionId, TimeStamp, Parameters, Comment, AckTimeStamp, AckUser, AckComment, SeverityFrom, SeverityTo, LastUpdate) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

		public const string EventUpdate = "UPDATE {0} SET Parameters = ?, Comment = ?, AckTimeStamp = ?, AckUser = ?, AckComment = ?, SeverityFrom = ?, SeverityTo = ?, LastUpdate = ? WHERE ConfigurationNodeId = ? AND DefinitionId = ? AND TimeStamp = ?";

		public const string EventDelete = "DELETE FROM {0} WHERE ConfigurationNodeId = ? AND ConfigurationNodeRevision = ? AND DefinitionId = ? AND TimeStamp = ?";

		public const string EventExists = "SELECT 1 FROM {0} WHERE ConfigurationNodeId = ? AND ConfigurationNodeRevision = ? AND DefinitionId = ? AND TimeStamp = ?";

		public const string CountEvents = "SELECT COUNT(*) FROM ({0}) AS CountedEvents";
	}
}
