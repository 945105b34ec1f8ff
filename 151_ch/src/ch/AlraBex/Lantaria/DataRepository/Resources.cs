namespace ch.AlraBex.Lantaria.DataRepository
{
	internal static class Resources
	{
		public const string ERROR_CONFIGURE_DATAWRITER = "Error while configuring the data writer.";

		public const string ERROR_WRITE_DATA = "Error while writing data.";

		public const string ERROR_DISPOSE_DATAWRITER = "Error while disposing the data writer.";

		public const string WARNING_CANNOT_WRITE_DYNAMIC_DATA = "Dynamic data cannot be written: the licence does not allow it.";

		public const string WARNING_CANNOT_WRITE_STATIC_DATA = "Static data cannot be written: the licence does not allow it.";

		public const string READER_IS_CLOSED = "The reader is closed.";

		public const string READ_DATA_EXECUTION_FAILED = "Reading data failed.";

		public const string ERROR_CLOSE_DATAREADER = "Error while closing the data reader.";

		public const string UNABLE_TO_PARSE_DATA_ROW = "Unable to parse the data row.";

		public const string EventEntityNotFound = "Event entity not found.";

		public const string EventLoadFormatError = "The event could not be loaded: wrong format.";

		public const string UnsupportedDatabaseSchema = "Unsupported database schema for {0}.";
	}
}
