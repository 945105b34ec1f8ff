/*
 * Stores each saved configuration as a new row in the Configurations table, one revision above the
 * highest stored. The public write locks the shared connection while it reads the highest revision
 * and inserts the next one, so code locking the same connection object cannot slip in between. The
 * configuration is serialized to a byte array and stored with the write time as UTC ticks.
 */
using System;
using System.IO;
using System.Data.SQLite;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  public class ModbusServerConfigurationWriter : IDisposable
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusServerConfigurationWriter));

    private SQLiteConnection m_sqLiteConnection;

    public ModbusServerConfigurationWriter(SQLiteConnection sqLiteConnection)
    {
      m_sqLiteConnection = sqLiteConnection;
    }

    public void WriteConfiguration(ch.AlraBex.Lantaria.ModbusServer.ModbusServer modbusServerConfiguration)
    {
      lock (m_sqLiteConnection)
      {
        var dbHighestRevision =
          ModbusServerConfigurationAccess.GetHighestConfigurationRevision(m_sqLiteConnection, _logger);
        int newRevision;

        // Example: if the highest stored revision is 4, the new row gets 5; an empty table starts
        // at 0.
        if (dbHighestRevision.HasValue)
        {
          newRevision = dbHighestRevision.Value + 1;
        }
        else
        {
          //There is no revision, so let's start with the first
          newRevision = 0;
        }

        var writeDateTime = DateTime.UtcNow;

        WriteConfiguration(newRevision, modbusServerConfiguration, writeDateTime);
      }
    }

    public void Dispose()
    {
      m_sqLiteConnection = null;
    }

    private void WriteConfiguration(int revision, ch.AlraBex.Lantaria.ModbusServer.ModbusServer configuration,
      DateTime configurationDateTime)
    {
      // Serialization runs before the try block, so its errors are not logged here and reach the
      // caller directly.
      var serializedConfiguration = SerialiseConfiguration(configuration);

      try
      {
        using (var command = m_sqLiteConnection.CreateCommand())
        {
          command.CommandText =
            "INSERT INTO Configurations (Revision, Configuration, UtcDateTime) VALUES (@Revision, @Configuration, @UtcDateTime)";

          command.Parameters.AddWithValue("@Revision", revision);
          command.Parameters.AddWithValue("@Configuration", serializedConfiguration);
          // The ticks are taken after ToUniversalTime, and the reader rebuilds the DateTime from
          // them as UTC.
          var ticks = configurationDateTime.ToUniversalTime().Ticks;
          command.Parameters.AddWithValue("@UtcDateTime", ticks);
          command.ExecuteNonQuery();
        }
      }
      catch (Exception e)
      {
        _logger.Error(e);
        throw;
      }
    }

    private static byte[] SerialiseConfiguration(ch.AlraBex.Lantaria.ModbusServer.ModbusServer configuration)
    {
      byte[] serializedConfiguration;
      using (var stream = new MemoryStream())
      {
        ConfigurationPersistanceManager.Instance.Save(stream, configuration, true, null, null);
        // ToArray copies the whole stream whatever its position, so no rewind is needed after
        // Save.
        serializedConfiguration = stream.ToArray();
      }

      return serializedConfiguration;
    }
  }
}
