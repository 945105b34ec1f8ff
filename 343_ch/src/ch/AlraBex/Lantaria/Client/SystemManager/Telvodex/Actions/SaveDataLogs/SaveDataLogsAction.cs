/*
 * Collects the user's choices for a device log backup and runs the backup on its own monitored
 * thread. The choices are which log types to fetch under which filenames, plus flags for
 * measurement values, events and local-time timestamps. Execute stores the callback and starts a
 * runner that reports the start, hands this object to the service as its properties, then reports
 * completion. Any exception from the service becomes a failed completion carrying a message, so
 * nothing escapes the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Telvodex.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs;
using ch.AlraBex.Lantaria.SystemManagement;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs
{
    /// <summary>
    ///     Backup telvodex device logs
    /// </summary>
    internal class SaveDataLogsAction : ISaveDataLogsProperties
    {
        /// <summary>
        /// Only used to expose its NetworkNode to the service through NetworkNode.
        /// </summary>
        private readonly TelvodexDeviceNode _device;
        /// <summary>
        /// Not readonly because it is only known once Execute is called; it is null before then.
        /// </summary>
        private ISaveDataLogsCallback _callback;
        private readonly ISaveDataLogsService _service;

        /// <summary>
        /// Recomputed on every read by asking the service with this object, so the step list can
        /// follow the current property values.
        /// </summary>
        public IStep[] Steps => _service.GetSaveDataLogsSteps(this);

        public string DataLogFilename { get; set; }

        public bool SaveMeasurementValues { get; set; }

        public bool SaveEvents { get; set; }

        public TelvodexCardNetworkNode NetworkNode => _device.NetworkNode;

        public bool ConvertTimestampToLocalTime { get; set; }

        /// <summary>
        /// Keyed by log type, so each type holds at most one filename.
        /// </summary>
        private readonly Dictionary<GetLogsRequestTelvodexMessage.LogFileId, string> _dataLogsDictionary;

        /// <summary>
        ///     Backup telvodex device logs
        /// </summary>
        public SaveDataLogsAction(TelvodexDeviceNode device)
        {
            _dataLogsDictionary = new Dictionary<GetLogsRequestTelvodexMessage.LogFileId, string>();

            _device = device;
            // The same service instance is handed to the runner, so AdditionalInformationMessage
            // read after SaveDataLogs belongs to that run.
            _service = new SaveDataLogsService();
        }

        /// <summary>
        /// Launches the associated actions to save telvodex device logs.
        /// </summary>
        public void Execute(ISaveDataLogsCallback callback)
        {
            _callback = callback;

            // START SAVE THE LOGS
            MonitoredThread et = new MonitoredThread(new ThreadStart(new SaveDataLogsRunner(_service, _callback, this).LaunchSaveDataLogs), "Save Data Logs Action", false);
            // Execute returns at once; the runner and every callback it invokes run on this new
            // thread, not on the caller's.
            et.Thread.Start();
        }

        /// <summary>
        /// Add the filename for the specified data log selected
        /// </summary>
        /// <param name="logType">Data log type</param>
        /// <param name="filename">Filename</param>
        public void AddDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId logType, string filename)
        {
            // The first filename wins: adding LogFileId X with "a" and then X with "b" keeps "a",
            // so a caller must remove X before setting a new name.
            if (!_dataLogsDictionary.ContainsKey(logType))
            {
                _dataLogsDictionary.Add(logType, filename);
            }
        }

        /// <summary>
        /// Removes the filename for the specified data log selected
        /// </summary>
        /// <param name="logType">Data log type</param>
        public void RemoveDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId logType)
        {
            // Removing a type that was never added does nothing.
            _dataLogsDictionary.Remove(logType);
        }

        /// <summary>
        /// Returns the filenames list for the selected data logs
        /// </summary>
        /// <returns>The selected data log types with their filenames.</returns>
        public List<KeyValuePair<GetLogsRequestTelvodexMessage.LogFileId, string>> GetDataLogFilenames()
        {
            // Builds a new list sized to the current count, so later changes to the list do not
            // touch the dictionary.
            var logList = new List<KeyValuePair<GetLogsRequestTelvodexMessage.LogFileId, string>>(_dataLogsDictionary.Count);
            foreach (var log in _dataLogsDictionary)
            {
                logList.Add(log);
            }

            return logList;
        }

        /// <summary>
        /// Runs the save telvodex device logs operation on the worker thread.
        /// </summary>
        private class SaveDataLogsRunner
        {
            private readonly ISaveDataLogsService _service;
            private readonly ISaveDataLogsCallback _callback;
            private readonly ISaveDataLogsProperties _properties;

            public SaveDataLogsRunner(ISaveDataLogsService service, ISaveDataLogsCallback callback, ISaveDataLogsProperties properties)
            {
                _callback = callback;
                _properties = properties;
                _service = service;
            }

            /// <summary>
            /// Launches the save telvodex device logs operation.
            /// </summary>
            public void LaunchSaveDataLogs()
            {
                try
                {
                    // Raised before the service runs, so a listener can build its task list from
                    // Steps before any step starts.
                    _callback.OnActionStarted(this, EventArgs.Empty);
                    _service.SaveDataLogs(_callback, _properties);
                    // Reached only if SaveDataLogs returns without throwing.
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(true)
                    {
                        Message = _service.AdditionalInformationMessage
                    });
                }
                catch (DatabaseActionException e)
                {
                    string message;
                    // With a step, the message names its number and name, and adds the exception
                    // text only when that text is non-empty. Without a step, the exception text is
                    // used as is.
                    if (e.Step != null)
                    {
                        if (string.IsNullOrEmpty(e.Message))
                        {
                            message = string.Format(SaveDataLogsResources.StepFailureWithoutMessage, e.Step.Number, e.Step.Name);
                        }
                        else
                        {
                            message = string.Format(SaveDataLogsResources.StepFailureWithMessage, e.Step.Number, e.Step.Name, e.Message);
                        }
                    }
                    else
                    {
                        message = e.Message;
                    }

                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                    {
                        Message = message
                    });
                }
                catch (Exception e)
                {
                    // Any other exception also ends as a failed completion with its message and is
                    // not rethrown.
                    _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                    {
                        Message = e.Message
                    });
                }
            }
        }
    }
}
