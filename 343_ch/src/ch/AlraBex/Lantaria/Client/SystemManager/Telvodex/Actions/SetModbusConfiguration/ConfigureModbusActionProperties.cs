/*
 * Keeps the path of a configuration file and, when executed, sends that file to the device at the
 * address of its first responding endpoint. Execute checks the path and the endpoint on the
 * caller's thread and reports those failures right away through the callback. If both checks pass,
 * the upload runs on a monitored thread through ModbusConfigurationSetter, which reports success
 * or failure through the same callback.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration;

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Telvodex.Modbus;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;

using SM = ch.AlraBex.Lantaria.Client.SystemManager;
using V1 = ch.AlraBex.Lantaria.Telvodex.Modbus.SetConfiguration.SetConfiguration;
using R = ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration.SetModbusConfigurationResources;

/// <summary>
/// Service used to configurate the modbus
/// </summary>
internal class ConfigureModbusActionProperties
{
    #region events

    /// <summary>
    /// Happens when ConfigurationFilename has been changed
    /// </summary>
    public event EventHandler ConfigurationFileChanged;

    #endregion events

    #region Properties

    /// <summary>
    /// Gets or sets the configuration filename.
    /// </summary>
    /// <value>
    /// The configuration filename.
    /// </value>
    public String ConfigurationFilename
    {
        get
        {
            return _configurationFilename;
        }
        set
        {
            _configurationFilename = value;
            // The event is raised after the field is assigned, so handlers that read
            // ConfigurationFilename see the new value. It is raised even when the new value equals
            // the old one, and the null check skips it when there are no subscribers.
            if (ConfigurationFileChanged != null)
            {
                ConfigurationFileChanged(this, EventArgs.Empty);
            }
        }
    }

    #endregion

    #region Fields

    private readonly TelvodexDeviceNode _device;

    private static readonly Logger _logger = LoggerProvider.GetLogger(EncodedStrings.Get(11384));

    private String _configurationFilename;
    private IActionCallback _callback;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigureModbusActionProperties"/> class.
    /// </summary>
    /// <param name="device">The device.</param>
    public ConfigureModbusActionProperties(TelvodexDeviceNode device)
    {
        _device = device;
    }

    /// <summary>
    /// Executes the action for the specified callback.
    /// </summary>
    /// <param name="callback">The callback.</param>
    public void Execute(IActionCallback callback)
    {
        // The callback is stored first because the early-exit paths below already report through
        // it.
        _callback = callback;

        FileInfo configurationFile;
        // The FileInfo constructor rejects a null, empty or malformed path, and any such error is
        // reported as a missing file. Whether the file exists is not checked here.
        try
        {
            configurationFile = new FileInfo(_configurationFilename);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
            {
                Message = R.ConfigurationFileNotFoundErrorMessage,
            });
            return;
        }

        // All endpoints of all the node's services are merged, and the first one that responds is
        // used. Null means none responded.
        var ipAddress = _device.NetworkNode.NetworkNodeServices
            .SelectMany(service => service.EndPoints)
            .GetFirstRespondingEndPoint();
        if (ipAddress == null)
        {
            _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
            {
                Message = R.IpFormatErrorMessage,
            });
            return;
        }

        // Only the endpoint's address is passed on, so its port is not used by the setter. Execute
        // returns as soon as the thread has started.
        new MonitoredThread(new ModbusConfigurationSetter(_callback, configurationFile, ipAddress.Address).SetConfiguration, EncodedStrings.Get(12193)).Thread.Start();
    }

    #region Internal class

    /// <summary>
    /// Holds the callback, file and address captured when Execute ran, so changing
    /// ConfigurationFilename later does not affect an upload that is already running.
    /// </summary>
    private class ModbusConfigurationSetter
    {
        #region fields

        private readonly IActionCallback _callback;

        private readonly FileInfo _configurationFile;

        private readonly IPAddress _ipAddress;

        #endregion fields

        #region ctor

        public ModbusConfigurationSetter(IActionCallback callback, FileInfo configurationFile, IPAddress ipAddress)
        {
            _callback = callback;
            _configurationFile = configurationFile;
            _ipAddress = ipAddress;
        }

        #endregion ctor

        #region methods

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        public void SetConfiguration()
        {
            try
            {
                // On success the started and complete events are sent with a null sender, while
                // the failure paths below pass the setter itself.
                _callback.OnActionStarted(null, EventArgs.Empty);
                V1.Execute(_configurationFile, _ipAddress);
                _callback.OnActionComplete(null, new ActionCompleteEventArgs(true));
            }
            catch (SocketException ex)
            {
                _logger.Debug(ex);
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                {
                    Message = R.ErrorDuringConnectionErrorMessage,
                });
            }
            catch (ModbusException ex)
            {
                // A DataError status is treated as a bad configuration and logged at debug level.
                // Any other status is logged as a warning, and both the status and the message are
                // shown.
                if (ex.Status == ModbusStatus.DataError)
                {
                    _logger.Debug(ex);
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                    {
                        Message = string.Format(R.InvalidConfigurationErrorMessage, ex.Message),
                    });
                }
                else
                {
                    _logger.Warning(ex);
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                    {
                        Message = string.Format(R.ErrorOnDeviceMessage, ex.Status, ex.Message),
                    });
                }
            }
            catch (Exception ex)
            {
                // This catch-all ensures that any other exception still ends the action with a
                // failure report instead of escaping the worker thread.
                _logger.Error(ex);
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                {
                    Message = R.UnknownErrorOnDeviceMessage,
                });
            }
        }

        #endregion methods
    }

    #endregion
}
