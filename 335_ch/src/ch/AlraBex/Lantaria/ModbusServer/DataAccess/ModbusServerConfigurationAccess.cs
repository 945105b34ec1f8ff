/*
 * Hands out configuration readers and writers that all share the one SQLite connection passed in,
 * and provides the revision lookup both of them use. Dispose only drops this object's reference,
 * so the connection stays open and readers or writers already handed out keep using it.
 */
using System;
using System.Data.SQLite;

namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  internal class ModbusServerConfigurationAccess : IModbusServerConfigurationAccess, IDisposable
  {
    private SQLiteConnection m_sqLiteConnection;

    public ModbusServerConfigurationAccess(SQLiteConnection sqLiteConnection)
    {
      m_sqLiteConnection = sqLiteConnection;
    }

    public ModbusServerConfigurationReader GetReader()
    {
      return new ModbusServerConfigurationReader(m_sqLiteConnection);
    }

    public ModbusServerConfigurationWriter GetWriter()
    {
      return new ModbusServerConfigurationWriter(m_sqLiteConnection);
    }

    public void Dispose()
    {
      m_sqLiteConnection = null;
    }

    internal static int? GetHighestConfigurationRevision(SQLiteConnection connection, Logger logger)
    {
      try
      {
        using (var command = connection.CreateCommand())
        {
          command.CommandText = "SELECT COUNT(*) FROM Configurations";
          // Counting first makes an empty table return null instead of casting the NULL that MAX
          // gives on no rows; SQLite returns integers as long, hence the double cast.
          if ((long)command.ExecuteScalar() > 0)
          {
            command.CommandText = "SELECT MAX(Revision) FROM Configurations";
            return (int)(long)command.ExecuteScalar();
          }

          return null;
        }
      }
      catch (Exception e)
      {
        logger.Error(e);
        throw;
      }
    }
  }
}
