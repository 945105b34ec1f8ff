namespace ch.AlraBex.Lantaria.DataRepository.Database.Standard
{
	public static class Keywords
	{
		public const string COMMA = ", ";

		public const string FROM_ = " FROM ";

		public const string LEFT_JOIN = " LEFT JOIN ";

		public const string AND = " AND ";

		public const string WHERE = " WHERE ";
	}
}
