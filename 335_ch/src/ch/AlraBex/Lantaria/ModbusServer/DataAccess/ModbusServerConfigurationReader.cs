using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  /// <summary>
  /// Reads the newest stored configuration and can poll for new revisions on a background thread.
  /// </summary>
  public class ModbusServerConfigurationReader : IDisposable
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ModbusServerConfigurationReader));

    private SQLiteConnection _sqLiteConnection;

    /// <summary>
    /// This is used between <see cref="MonitorConfiguration"/> and <see cref="StopMonitoring"/>.
    /// It makes sure that the <see cref="MonitorConfiguration"/> method returns immediately
    /// when the <see cref="StopMonitoring"/> method is called and not after its wait time.
    /// </summary>
    private readonly object _monitorLock = new object();

    private MonitoredThread _configurationMonitor;
    private bool _isMonitoring;
    private TimeSpan _monitorCheckRate;

    public event EventHandler<ModbusServerConfigurationReader, EventArgs> ConfigurationChanged;

    public ModbusServerConfigurationReader(SQLiteConnection sqLiteConnection)
    {
      _sqLiteConnection = sqLiteConnection;
    }

    public ModbusServer GetConfiguration()
    {
      // Locks on the shared connection object, the same lock the writer and database updater take,
      // so reads never interleave with an insert.
      lock (_sqLiteConnection)
      {
        var revision = ModbusServerConfigurationAccess.GetHighestConfigurationRevision(_sqLiteConnection, _logger);
        if (revision != null)
        {
          // The stored timestamp is read out but not returned to callers here.
          return ReadConfiguration(revision.Value, out var _);
        }

        return null;
      }
    }

    #region Monitoring Methods

    public void StartMonitoring(TimeSpan checkRate)
    {
      // Stops and joins any running monitor first, so at most one monitor thread polls at a time.
      StopMonitoring();
      _monitorCheckRate = checkRate;
      _isMonitoring = true;
      _configurationMonitor = new MonitoredThread(MonitorConfiguration, "SystemConfigurationMonitor", false);
      _configurationMonitor.Thread.Start();
    }

    public void StopMonitoring()
    {
      // The flag is cleared before the pulse, so a woken monitor loop sees it false and exits
      // instead of waiting again.
      _isMonitoring = false;
      lock (_monitorLock)
      {
        Monitor.PulseAll(_monitorLock);
      }

      // Join blocks until the loop returns; calling this from a ConfigurationChanged handler would
      // wait on its own thread.
      _configurationMonitor?.Thread.Join();
      _configurationMonitor = null;
    }

    #endregion //MonitoringMethods

    public void Dispose()
    {
      StopMonitoring();
      _sqLiteConnection = null;
    }

    /// <summary>
    /// Returns null with a default timestamp when the revision has no row or the payload does not
    /// load.
    /// </summary>
    private ModbusServer ReadConfiguration(int revision, out DateTime configurationDateTime)
    {
      try
      {
        using (var command = _sqLiteConnection.CreateCommand())
        {
          command.CommandText =
            "SELECT Configuration, UtcDateTime FROM Configurations WHERE Revision = @Revision";
          command.Parameters.AddWithValue("@Revision", revision);
          using (var reader = command.ExecuteReader())
          {
            if (reader.Read())
            {
              using (var stream = new MemoryStream())
              {
                // Column 0 is the serialized configuration, copied out in 2048-byte chunks; column
                // 1 holds UTC ticks.
                ReadBytes(reader, stream);
                var configuration =
                  ConfigurationPersistanceManager.Instance.Load<ModbusServer>(stream, out _, true, true);
                if (configuration != null)
                {
                  var ticks = reader.GetInt64(1);
                  configurationDateTime = new DateTime(ticks, DateTimeKind.Utc);
                  return configuration;
                }
              }
            }
          }
        }

        configurationDateTime = default(DateTime);
        return null;
      }
      catch (Exception e)
      {
        _logger.Error(e);
        throw;
      }
    }

    private static void ReadBytes(SQLiteDataReader reader, MemoryStream stream)
    {
      var buffer = new byte[2048];
      long index = 0;
      long count;
      // GetBytes returns 0 once the offset reaches the end of the blob, which ends the loop; e.g.
      // a 5000-byte blob reads 2048, 2048, 904, then 0.
      while ((count = reader.GetBytes(0, index, buffer, 0, buffer.Length)) > 0)
      {
        stream.Write(buffer, 0, (int)count);
        index += count;
      }

      // Rewinds so the loader reads from the first byte.
      stream.Seek(0, SeekOrigin.Begin);
    }

    /// <summary>
    /// This is run in a special thread.
    /// It is checking at discrete time the configuration and
    /// send an event if it has changed
    /// </summary>
    private void MonitorConfiguration()
    {
      // Stays null until the first non-empty check; that first revision becomes the baseline and
      // raises no event.
      int? currentHighestRevision = null;
      while (_isMonitoring)
      {
        int? dbHighestRevision;
        lock (_sqLiteConnection)
        {
          dbHighestRevision =
            ModbusServerConfigurationAccess.GetHighestConfigurationRevision(_sqLiteConnection, _logger);
        }

        //manage currentRevision based on dbRevision
        if (currentHighestRevision != null)
        {
          // Once a baseline exists, a check where the newest revision differs, or the table is
          // empty, raises the event once and moves the baseline to what was read.
          if (dbHighestRevision == null || currentHighestRevision.Value != dbHighestRevision.Value)
          {
            //a new revision has been found
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            currentHighestRevision = dbHighestRevision;
          }
        }
        else if (dbHighestRevision != null)
        {
          currentHighestRevision = dbHighestRevision.Value;
        }

        //-- Let's wait for the next check rate.
        //-- The Monitor.Wait will be interrupted if someone PULSE the monitor object.
        //-- This allow this method to return immediately when the StopMonitoring method is called.
        lock (_monitorLock)
        {
          // Waits for the check interval or until StopMonitoring pulses the lock, whichever comes
          // first.
          Monitor.Wait(_monitorLock, _monitorCheckRate);
        }
      }
    }
  }
}
