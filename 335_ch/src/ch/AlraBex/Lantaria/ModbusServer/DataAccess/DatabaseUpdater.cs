using System;
using System.Data.SQLite;
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.ServerDataAccess;

using IoPorts = System.IO.Ports;

namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  internal static class DatabaseUpdater
  {
    public static void Update0100To0200(SQLiteConnection connection)
    {
      var configuration = ReadConfiguration(connection);

      Lantaria400PersistenceManagerV070001To0200.UpdateDatabase(connection);

      using (var command = connection.CreateCommand())
      {
        command.CommandText = "CREATE TABLE Configurations (Revision INTEGER NOT NULL PRIMARY KEY, Configuration BLOB NOT NULL, UtcDateTime INTEGER NOT NULL)";
        command.ExecuteNonQuery();
      }

      if (configuration != null)
      {
        new ModbusServerConfigurationWriter(connection).WriteConfiguration(configuration);
      }
    }

    private static ModbusServer ReadConfiguration(SQLiteConnection connection)
    {
      var configuration = new ModbusServer(Guid.NewGuid());

      using (var command = connection.CreateCommand())
      {
        command.CommandText = "SELECT * FROM ServerConfiguration WHERE is_active LIMIT 1";
        using (var reader = command.ExecuteReader())
        {
          if (!reader.Read())
          {
            return null;
          }

          configuration.ServerIdentifier = ServerIdentifier.FromString(reader.GetString(1));
          configuration.UpdateRate = new Duration(reader.GetFloat(6), (DurationUnit)reader.GetInt32(7));
        }
      }

      configuration.NetworkInterface = new NetworkInterface(Guid.NewGuid());
      configuration.SerialInterface = new SerialInterface(Guid.NewGuid());
      configuration.SelectedInterface = configuration.NetworkInterface;

      using (var command = connection.CreateCommand())
      {
        command.CommandText = "SELECT * FROM EthernetSettings";
        using (var reader = command.ExecuteReader())
        {
          if (reader.Read())
          {
            configuration.NetworkInterface.Address = IPAddress.Parse(reader.GetString(3));
            configuration.NetworkInterface.UsedProtocol = (ProtocolType)reader.GetInt32(4);
            configuration.NetworkInterface.Port = reader.GetInt32(5);
          }
        }
      }

      using (var command = connection.CreateCommand())
      {
        command.CommandText = "SELECT * FROM SerialSettings";
        using (var reader = command.ExecuteReader())
        {
          if (reader.Read())
          {
            configuration.SerialInterface.PortName = reader.GetString(3);
            configuration.SerialInterface.BaudRate = reader.GetInt32(4);
            configuration.SerialInterface.Parity = (IoPorts.Parity)reader.GetInt32(5);
            configuration.SerialInterface.DataBits = reader.GetInt32(6);
            configuration.SerialInterface.StopBits = (IoPorts.StopBits)reader.GetInt32(7);
            configuration.SerialInterface.TransmissionMode = (SerialTransmissionMode)reader.GetInt32(8);
            if (reader.GetBoolean(2))
            {
              configuration.SelectedInterface = configuration.SerialInterface;
            }
          }
        }
      }

      return configuration;
    }
  }
}
