/*
 * Sends a chosen configuration file to a device's network address on a background thread and
 * reports the start and the outcome through a callback. The file selection pane fills
 * ConfigurationFilename, and setting it raises ConfigurationFileChanged. Execute does its checks
 * on the calling thread, and any failure there is reported at once through OnActionComplete before
 * it returns. The nested class holds the callback, file and address for the worker, which maps
 * each kind of exception to a failure message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Modbus;
using ModbusSetConfiguration = ch.AlraBex.Lantaria.Telvodex.Modbus.SetConfiguration.SetConfiguration;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration {
    internal class SetModbusConfiguration {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(SetModbusConfiguration));
        private readonly TelvodexDeviceNode _device;

        /// <summary>
        /// Only read when Execute runs, so the value at that moment is the one that gets sent.
        /// </summary>
        private string _configurationFilename;
        private ISetModbusConfigurationCallback _callback;
        public event EventHandler ConfigurationFileChanged;

        public string ConfigurationFilename {
            get => _configurationFilename;
            set {
                _configurationFilename = value;
                ConfigurationFileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SetModbusConfiguration(TelvodexDeviceNode device) {
            _device = device;
        }

        /// <summary>
        /// Holds fixed copies of what the worker needs, so changing ConfigurationFilename after
        /// Execute does not affect a running transfer.
        /// </summary>
        private class SetConfigurationCallerInfo {
            private readonly ISetModbusConfigurationCallback _callback;
            private readonly FileInfo _configurationFile;
            private readonly IPAddress _ipAddress;

            public SetConfigurationCallerInfo(ISetModbusConfigurationCallback callback, FileInfo configurationFile, IPAddress ipAddress) {
                _callback = callback;
                _configurationFile= configurationFile;
                _ipAddress = ipAddress;
            }

            /// <summary>
            /// Runs on the worker thread, so every callback made here arrives off the UI thread.
            /// </summary>
            public void SetConfiguration() {
                try {
                    _callback.OnActionStarted(null, EventArgs.Empty);
                    ModbusSetConfiguration.Execute(_configurationFile, _ipAddress);
                    _callback.OnActionComplete(null, new ActionCompleteEventArgs(true));
                } catch (SocketException exc) {
                    _logger.Debug(exc);
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                        Message = SetModbusConfigurationResources.ErrorDuringConnectionErrorMessage
                    });
                } catch (ModbusException exc) {
                    // An invalid configuration is logged at debug level and its message is shown
                    // to the user. Any other device status is logged as a warning, and both the
                    // status and the message are shown.
                    if (exc.Status == ModbusStatus.InvalidConfiguration) {
                        _logger.Debug(exc);
                        _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                            Message = string.Format(SetModbusConfigurationResources.InvalidConfigurationErrorMessage, exc.Message)
                        });
                    } else {
                        _logger.Warning(exc);
                        _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                            Message = string.Format(SetModbusConfigurationResources.ErrorOnDeviceMessage, exc.Status, exc.Message)
                        });
                    }
                } catch (Exception exc) {
                    _logger.Error(exc);
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                        Message = SetModbusConfigurationResources.UnknownErrorOnDeviceMessage
                    });
                }
            }
        }

        public void Execute(ISetModbusConfigurationCallback callback) {
            _callback = callback;

            FileInfo configurationFileInfo;

            try {
                // FileInfo does not check that the file exists. It throws on a null, empty or
                // malformed path, and that case is reported here as file not found.
                configurationFileInfo = new FileInfo(_configurationFilename);
            } catch (Exception exc) {
                _logger.Error(exc);

                _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                    Message = SetModbusConfigurationResources.ConfigurationFileNotFoundErrorMessage
                });

                return;
            }

            // Pools the endpoints of every service on the device's network node into one sequence.
            // A null result ends the action below.
            var endPoint = _device.NetworkNode.NetworkNodeServices.SelectMany(e => e.EndPoints)
                .GetFirstRespondingEndPoint();

            if (endPoint == null) {
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(false) {
                    Message = SetModbusConfigurationResources.IpFormatErrorMessage
                });

                return;
            }

            var callerInfo = new SetConfigurationCallerInfo(_callback, configurationFileInfo, endPoint.Address);
            // Execute returns once the thread has started; the result arrives later through the
            // callback.
            var monitor = new MonitoredThread(callerInfo.SetConfiguration, "Set TimeReference Configuration", false);
            monitor.Thread.Start();
        }
    }
}
