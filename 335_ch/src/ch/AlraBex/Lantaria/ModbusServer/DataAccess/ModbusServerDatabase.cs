/*
 * Opens or creates the SQLite file that holds the Modbus server configuration, tracks its schema
 * version and migrates it forward, and owns the connection that ConfigurationAccess shares. A new
 * file is built from an embedded SQL script and stamped with the supported version, while an
 * existing file's version is read from VersionInfo. IsUpdateRequired compares the stored and
 * supported versions, and Update chains the registered steps from the stored version up to the
 * supported one. Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  public class ModbusServerDatabase : IDisposable
  {
    private static readonly Version m_supportedDatabaseVersion = new Version(2, 0);

    /// <summary>
    /// Each entry holds a from-version, a to-version and the action that migrates the schema;
    /// Update follows the entries as a chain, so one step's target must be the next step's source.
    /// </summary>
    private static readonly List<Tuple<Version, Version, Action<SQLiteConnection>>> m_updaters =
      new List<Tuple<Version, Version, Action<SQLiteConnection>>>
      {
        new Tuple<Version, Version, Action<SQLiteConnection>>(new Version(1, 0), new Version(2, 0),
          DatabaseUpdater.Update0100To0200),
      };

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusServerDatabase));

    private readonly string m_filePath;

    private SQLiteConnection m_sqLiteConnection;

    private Version m_currentDatabaseVersion;

    private ModbusServerConfigurationAccess m_configurationAccess;

    public string FilePath
    {
      get { return m_filePath; }
    }

    public IModbusServerConfigurationAccess ConfigurationAccess
    {
      get { return m_configurationAccess; }
    }

    public ModbusServerDatabase(string filePath)
    {
      if (filePath == null)
      {
        throw new ArgumentNullException(nameof(filePath));
      }

      m_filePath = filePath;
      // This is checked before CreateFile so the flag still shows that the schema and version row
      // must be written.
      bool isNewDatabase = !File.Exists(m_filePath);
      if (isNewDatabase)
      {
        SQLiteConnection.CreateFile(m_filePath);
      }

      m_sqLiteConnection = new SQLiteConnection(string.Format("Data Source={0}", m_filePath));
      m_sqLiteConnection.Open();

      if (isNewDatabase)
      {
        CreateDatabase();
      }

      m_configurationAccess = new ModbusServerConfigurationAccess(m_sqLiteConnection);

      if (isNewDatabase)
      {
        SetVersionInfo(m_supportedDatabaseVersion);
        m_currentDatabaseVersion = m_supportedDatabaseVersion;
      }
      else
      {
        try
        {
          m_currentDatabaseVersion = GetVersionInfo();
        }
        catch (Exception exception)
        {
          // A missing or unreadable VersionInfo row is reported as an ArgumentException wrapping
          // the original error.
          throw new ArgumentException("The database version could not be retreived from the file", exception);
        }
      }
    }

    public bool IsUpdateRequired(out bool isDatabaseTooRecent)
    {
      // Example: a file at 3.0 against the supported 2.0 sets isDatabaseTooRecent and returns
      // false; a file at 1.0 returns true.
      isDatabaseTooRecent = m_currentDatabaseVersion > m_supportedDatabaseVersion;

      return m_currentDatabaseVersion < m_supportedDatabaseVersion;
    }

    public void Update()
    {
      try
      {
        //--Because it is a synchronous database, there is only one real transation
        lock (m_sqLiteConnection)
        {
          bool versionFound = false;

          //--Search if an updater does exist
          Tuple<Version, Version, Action<SQLiteConnection>> updater;
          // Trace: from 1.0 the 1.0→2.0 step runs and the version becomes 2.0, which ends the
          // loop; a version with no matching step also stops it unchanged.
          while (m_currentDatabaseVersion < m_supportedDatabaseVersion
                 && (updater = m_updaters.FirstOrDefault(u => u.Item1 == m_currentDatabaseVersion)) != null)
          {
            updater.Item3.Invoke(m_sqLiteConnection);

            m_currentDatabaseVersion = updater.Item2;
            versionFound = true;
          }

          // The version row is written only when at least one step ran and none threw.
          if (versionFound)
          {
            SetVersionInfo(m_currentDatabaseVersion);
          }
        }
      }
      catch (Exception e)
      {
        // Errors are logged, not rethrown; the version check below decides whether Update fails.
        _logger.Error(e);
      }

      //--Check if we achieved to update the database
      if (m_currentDatabaseVersion < m_supportedDatabaseVersion)
      {
        throw new ArgumentException("The database version could not be updated");
      }
    }

    public void Dispose()
    {
      if (m_sqLiteConnection != null)
      {
        m_sqLiteConnection.Close();
        m_sqLiteConnection = null;
      }

      if (m_configurationAccess != null)
      {
        m_configurationAccess.Dispose();
        m_configurationAccess = null;
      }
    }

    /// <summary>
    /// Runs the whole embedded schema script as one command; if the resource is missing, only an
    /// error is logged and construction goes on.
    /// </summary>
    private void CreateDatabase()
    {
      Stream stream =
        Assembly.GetExecutingAssembly().GetManifestResourceStream("ch.AlraBex.Lantaria.ModbusServer.DataAccess.EmptyDatabase.sql");
      if (stream != null)
      {

        string sql = new StreamReader(stream).ReadToEnd();
        DbCommand command = new SQLiteCommand(m_sqLiteConnection);
        command.CommandText = sql;
        command.ExecuteNonQuery();
      }
      else
      {
        _logger.Error("Cannot load the resource EmptyDatabase.sql. Cannot create the database");
      }
    }

    private Version GetVersionInfo()
    {
      var command = m_sqLiteConnection.CreateCommand();
      command.CommandText = "SELECT * FROM VersionInfo";
      var reader = command.ExecuteReader(CommandBehavior.SingleRow);

      reader.Read();

      return new Version((int)reader["Major"], (int)reader["Minor"]);
    }

    private void SetVersionInfo(Version version)
    {
      // The count and the write share one serializable transaction; a table with exactly one row
      // is updated in place, and any other count, such as zero on a new file, gets a row inserted.
      SQLiteTransaction transaction = m_sqLiteConnection.BeginTransaction(IsolationLevel.Serializable);
      DbCommand nonEmptyCommand = m_sqLiteConnection.CreateCommand();
      nonEmptyCommand.CommandText = "SELECT COUNT(*) FROM VersionInfo";
      nonEmptyCommand.Prepare();
      long count = (long)nonEmptyCommand.ExecuteScalar();

      //--Prepare the statement
      var command = m_sqLiteConnection.CreateCommand();
      if (count == 1)
      {
        command.CommandText = "UPDATE VersionInfo SET Major = @Major, Minor = @Minor, VersionDateTime = @DateTime";
      }
      else
      {
        command.CommandText = "INSERT INTO VersionInfo (Major, Minor, VersionDateTime) VALUES (@Major, @Minor, @DateTime)";
      }

      command.Parameters.Add("@Major", DbType.Int32).Value = version.Major;
      command.Parameters.Add("@Minor", DbType.Int32).Value = version.Minor;
      command.Parameters.Add("@DateTime", DbType.DateTime2).Value = DateTime.UtcNow;
      command.Prepare();

      command.ExecuteNonQuery();
      transaction.Commit();
    }
  }
}
