namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class DatabaseConnectionInformation
	{
		public string ConnectionParameters { get; }

		public string Password { get; }

		public string UserId { get; }

		public DatabaseConnectionInformation(string connectionParameters, string password, string userId)
		{
			ConnectionParameters = connectionParameters ?? string.Empty;
			Password = password;
			UserId = userId;
		}

		public string GetConnectionString(DatabaseDataRepositoryIdentifier identifier)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException(nameof(identifier));
			}
			string source = identifier.IsDsn ? ("DSN=" + identifier.Name + ";") : ("DBF=" + identifier.DatabaseFile + ";");
			return source + "UID=" + UserId + ";PWD=" + Password + ";" + ConnectionParameters;
		}
	}
}
