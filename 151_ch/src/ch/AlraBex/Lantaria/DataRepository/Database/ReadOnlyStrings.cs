namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class ReadOnlyStrings
	{
		public const string STRING_PARAMETER_SEPARATOR = ";";

		public const string FIELD_EVENT_CONFIGURATION_NODE_ID = "ConfigurationNodeId";

		public const string FIELD_EVENT_CONFIGURATION_NODE_REVISION = "ConfigurationNodeRevision";

		public const string FIELD_EVENT_DEFINITION_ID = "DefinitionId";

		public const string FIELD_EVENT_TIMESTAMP = "TimeStamp";

		public const string FIELD_EVENT_PARAMETERS = "Parameters";

		public const string FIELD_EVENT_COMMENT = "Comment";

		public const string FIELD_EVENT_ACKNOWLEDGMENT_TIMESTAMP = "AckTimeStamp";

		public const string FIELD_EVENT_ACKNOWLEDGMENT_USER = "AckUser";

		public const string FIELD_EVENT_ACKNOWLEDGMENT_COMMENT = "AckComment";

		public const string FIELD_EVENT_SEVERITY_FROM = "SeverityFrom";

		public const string FIELD_EVENT_SEVERITY_TO = "SeverityTo";

		public const string FIELD_EVENT_LAST_UPDATE = "LastUpdate";

		public const string PARAMETER_EVENT_CONFIGURATION_NODE_ID = "prm" + FIELD_EVENT_CONFIGURATION_NODE_ID;

		public const string PARAMETER_EVENT_CONFIGURATION_NODE_REVISION = "prm" + FIELD_EVENT_CONFIGURATION_NODE_REVISION;

		public const string PARAMETER_EVENT_DEFINITION_ID = "prm" + FIELD_EVENT_DEFINITION_ID;

		public const string PARAMETER_EVENT_TIMESTAMP = "prm" + FIELD_EVENT_TIMESTAMP;

		public const string PARAMETER_EVENT_PARAMETERS = "prm" + FIELD_EVENT_PARAMETERS;

		public const string PARAMETER_EVENT_COMMENT = "prm" + FIELD_EVENT_COMMENT;

		public const string PARAMETER_EVENT_ACKNOWLEDGMENT_TIMESTAMP = "prm" + FIELD_EVENT_ACKNOWLEDGMENT_TIMESTAMP;

		public const string PARAMETER_EVENT_ACKNOWLEDGMENT_USER = "prm" + FIELD_EVENT_ACKNOWLEDGMENT_USER;

		public const string PARAMETER_EVENT_ACKNOWLEDGMENT_COMMENT = "prm" + FIELD_EVENT_ACKNOWLEDGMENT_COMMENT;

		public const string PARAMETER_EVENT_SEVERITY_FROM = "prm" + FIELD_EVENT_SEVERITY_FROM;

		public const string PARAMETER_EVENT_SEVERITY_TO = "prm" + FIELD_EVENT_SEVERITY_TO;

		public const string PARAMETER_EVENT_LAST_UPDATE = "prm" + FIELD_EVENT_LAST_UPDATE;

		public const string PARAMETER_EVENT_ENTITY_CACHE = "eventEntityCache";
	}
}
