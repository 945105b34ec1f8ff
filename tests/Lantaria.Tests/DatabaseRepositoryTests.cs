using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Database;
using Xunit;

namespace Lantaria.Tests
{
	public class DatabaseRepositoryTests
	{
		[Fact]
		public void GeneralInformationIsStoredAndReadBackAfterReopening()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var identifier = new DatabaseDataRepositoryIdentifier(false, "Test", Path.Combine(folder, "repository.db"));
			var connectionInformation = new DatabaseConnectionInformation(null, null, null);
			var serverTime = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
			Guid configurationId;
			try
			{
				using (var repository = DatabaseDataRepository.CreateNewDataRepository(identifier, false, connectionInformation))
				{
					using (var command = repository.CreateDbCommand())
					{
						command.CommandText = "CREATE TABLE GeneralInformation ([Key] VARCHAR(128) PRIMARY KEY, [Value] LONG VARCHAR)";
						command.ExecuteNonQuery();
					}
					repository.GeneralInformationsAccess.LastKnownServerTime = serverTime.AddDays(-1);
					repository.GeneralInformationsAccess.LastKnownServerTime = serverTime;
					configurationId = repository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier;
				}
				using (var repository = DatabaseDataRepository.GetDatabaseDataRepository(identifier, connectionInformation))
				{
					Assert.Equal(serverTime, repository.GeneralInformationsAccess.LastKnownServerTime);
					Assert.Equal(configurationId, repository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier);
				}
			}
			finally
			{
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}

		[Fact]
		public void ConfigurationIdentifierSetAfterAReadIsReadBack()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			var identifier = new DatabaseDataRepositoryIdentifier(false, "Test", Path.Combine(folder, "repository.db"));
			var configurationIdentifier = new LantariaConfigurationIdentifier(Guid.NewGuid(), false);
			try
			{
				using (var repository = DatabaseDataRepository.CreateNewDataRepository(identifier, false, new DatabaseConnectionInformation(null, null, null)))
				{
					using (var command = repository.CreateDbCommand())
					{
						command.CommandText = "CREATE TABLE GeneralInformation ([Key] VARCHAR(128) PRIMARY KEY, [Value] LONG VARCHAR)";
						command.ExecuteNonQuery();
					}
					Assert.NotEqual(configurationIdentifier.ConfigurationIdentifier, repository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier);
					repository.GeneralInformationsAccess.ConfigurationIdentifier = configurationIdentifier;
					Assert.Equal(configurationIdentifier.ConfigurationIdentifier, repository.GeneralInformationsAccess.ConfigurationIdentifier.ConfigurationIdentifier);
				}
			}
			finally
			{
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}
	}
}
