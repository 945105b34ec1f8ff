namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs;

using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;

using XPN = ch.AlraBex.Lantaria.Xnp;
using SM = ch.AlraBex.Lantaria;
using V2 = ch.AlraBex.Lantaria.Telvodex.Xnp.V2;

/// <summary>
/// Service used to save datalogs
/// </summary>
internal class SaveDataLogActionProperties : ISaveDataLogActionProperties
{
    /// <summary>
    /// Holds the state of one save run: the target card, the chosen log files and the conversion
    /// option. The steps are built from this state.
    /// </summary>
    private readonly TelvodexDeviceNode _device;
    private IActionCallback _callback;
    private readonly ISaveDataLogsService _service;

    /// <summary>
    /// Gets the steps how to save data logs.
    /// </summary>
    public IStep[] Steps => _service.GetSaveDataLogsSteps(this);

    /// <summary>
    /// Gets or sets the data log filename.
    /// </summary>
    /// <value>
    /// The data log filename.
    /// </value>
    public String DataLogFilename
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether to save measurement values.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [save measurement values]; otherwise, <c>false</c>.
    /// </value>
    public Boolean SaveMeasurementValues { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether to save events.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [save events]; otherwise, <c>false</c>.
    /// </value>
    public Boolean SaveEvents { get; set; }

    /// <summary>
    /// Gets the network node.
    /// </summary>
    /// <value>
    /// The network node.
    /// </value>
    public ch.AlraBex.Lantaria.Telvodex.Discovery.TelvodexCardNetworkNode NetworkNode
    {
        get { return _device.NetworkNode; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether UTC datatime should be converted into the local time of the PC.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [convert timestamp to local time]; otherwise, <c>false</c>.
    /// </value>
    public bool ConvertTimestampToLocalTime { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SaveDataLogActionProperties"/> class.
    /// </summary>
    /// <param name="device">The device.</param>
    public SaveDataLogActionProperties(TelvodexDeviceNode device)
    {
        _device = device;
        _service = new SaveDataLogsService();
    }

    /// <summary>
    /// Executes the action.
    /// </summary>
    /// <param name="callback">The callback.</param>
    public void Execute(IActionCallback callback)
    {
        _callback = callback;
        // The save runs on a separate monitored thread, so the caller returns at once. Progress
        // and completion are reported only through the callback.
        new MonitoredThread(new SaveDataLogsLauncher(_service, _callback, this).LaunchSaveDataLogs, EncodedStrings.Get(9362)).Thread.Start();
    }

    /// <summary>
    /// Gets or sets the data log filenames by type of log.
    /// </summary>
    /// <value>
    /// The data log filenames by type of log.
    /// </value>
    private readonly Dictionary<V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId, String> _dataLogsDictionary = new Dictionary<V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId, String>();

    /// <summary>
    /// Adds the data log filename.
    /// </summary>
    /// <param name="logType">Type of the log.</param>
    /// <param name="filename">The filename.</param>
    public void AddDataLogFilename(V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId logType, String filename)
    {
        // A log type that is already registered keeps its first filename. Adding it again is
        // ignored.
        if (!_dataLogsDictionary.ContainsKey(logType))
        {
            _dataLogsDictionary.Add(logType, filename);
        }
    }

    /// <summary>
    /// Removes the data log filename.
    /// </summary>
    /// <param name="logType">Type of the log.</param>
    public void RemoveDataLogFilename(V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId logType)
    {
        _dataLogsDictionary.Remove(logType);
    }

    /// <summary>
    /// Gets the data log filenames.
    /// </summary>
    public List<KeyValuePair<V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId, String>> GetDataLogFilenames()
    {
        // Returns a snapshot, so callers can index it without touching the dictionary. The step
        // indexes rely on this order staying the same between building and running the steps.
        var dataLogsCollection = new List<KeyValuePair<V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId, String>>(_dataLogsDictionary.Count);
        foreach (var item in _dataLogsDictionary)
        {
            dataLogsCollection.Add(item);
        }
        return dataLogsCollection;
    }

    /// <summary>
    /// Runs the saving of the data logs on its own thread.
    /// </summary>
    private class SaveDataLogsLauncher
    {
        private readonly ISaveDataLogsService _service;
        private readonly IActionCallback _callback;
        private readonly ISaveDataLogActionProperties _properties;

        public SaveDataLogsLauncher(ISaveDataLogsService service, IActionCallback callback, ISaveDataLogActionProperties properties)
        {
            _callback = callback;
            _properties = properties;
            _service = service;
        }

        /// <summary>
        /// Launches the save data logs.
        /// </summary>
        public void LaunchSaveDataLogs()
        {
            try
            {
                _callback.OnActionStarted(this, EventArgs.Empty);
                _service.SaveDataLogs(_callback, _properties);
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(true)
                {
                    Message = _service.AdditionalInformationMessage,
                });
            }
            catch (SM.SystemManagement.DatabaseActionException ex)
            {
                // Adds the failing step's number and name to the message. Without a message, only
                // the step is reported.
                String completeMessage = ex.Message;
                if (ex.Step != null)
                {
                    completeMessage = String.IsNullOrEmpty(ex.Message)
                        ? String.Format(SaveDataLogsResources.StepFailureWithoutMessage, ex.Step.Number, ex.Step.Name)
                        : String.Format(SaveDataLogsResources.StepFailureWithMessage, ex.Step.Number, ex.Step.Name, ex.Message);
                }
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(
                    false)
                {
                    Message = completeMessage,
                });
            }
            catch (Exception ex)
            {
                _callback.OnActionComplete(this, new ActionCompleteEventArgs(false)
                {
                    Message = ex.Message,
                });
            }
        }
    }
}

/// <summary>
/// Runs the steps produced by BuildSteps in order over one socket. The connect step opens the
/// socket and later steps reuse it.
/// </summary>
internal class SaveDataLogsService : ISaveDataLogsService
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(EncodedStrings.Get(12270));

    private XnpTcpSocket _socket;

    private readonly List<IStep> _saveDataSteps = new List<IStep>();

    private byte[] _dataLogFile;

    /// <summary>
    /// Gets additional information messages. This set of messages may contain warnings.
    /// </summary>
    public string AdditionalInformationMessage { get; private set; }

    /// <summary>
    /// Saves datalogs on PC.
    /// </summary>
    /// <param name="callback">Callback whitch manages events.</param>
    /// <param name="properties">Parameters and properties of action.</param>
    public void SaveDataLogs(IActionCallback callback, ISaveDataLogActionProperties properties)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(EncodedStrings.Get(11895));
        }
        if (properties == null)
        {
            throw new ArgumentNullException(EncodedStrings.Get(11872));
        }

        try
        {
            // A failing step stops the run. Later steps are never started, so no file is written
            // after a failed download.
            foreach (var step in _saveDataSteps)
            {
                callback.OnStepStarted(this, new StepEventArgs(step));
                // Each step reports progress as a single unit, from 0 to 1.
                callback.OnProgressInitialized(this, new ProgressInitEventArgs(0, 1, 0, step.Name));

                try
                {
                    ExecuteStep(step, properties);
                }
                catch (SM.SystemManagement.DatabaseActionException ex)
                {
                    _logger.Error(ex);
                    // Every failure is rewrapped together with its step, so the launcher can name
                    // the step. Exceptions of unknown type carry an empty message and are reported
                    // by step only.
                    throw new SM.SystemManagement.DatabaseActionException(ex.Message, step);
                }
                catch (SocketException ex)
                {
                    _logger.Error(ex, EncodedStrings.Get(11803), ex.ErrorCode);
                    throw new SM.SystemManagement.DatabaseActionException(ex.Message, step);
                }
                catch (XPN.XnpException ex)
                {
                    _logger.Error(ex, EncodedStrings.Get(11830));
                    throw new SM.SystemManagement.DatabaseActionException(ex.Message, step);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, EncodedStrings.Get(11978));
                    throw new SM.SystemManagement.DatabaseActionException(String.Empty, step);
                }

                callback.OnProgressUpdated(this, new ProgressUpdateEventArgs(1));
                callback.OnStepComplete(this, new StepEventArgs(step));
            }
        }
        catch (Exception ex)
        {
            // Exceptions already wrapped with a step pass through unchanged. Only errors raised
            // outside a step get the generic message.
            if (ex is SM.SystemManagement.DatabaseActionException)
            {
                throw;
            }

            _logger.Error(ex);
            throw new SM.SystemManagement.DatabaseActionException(SaveDataLogsResources.ErrorMessage_Generic);
        }
        finally
        {
            // Make sure to disconnect socket.
            if (_socket != null && _socket.Connected)
            {
                // The socket is closed only if it is still connected, and is cleared so a later
                // run connects again.
                _socket.Disconnect(false);
                _socket.Close();
                _socket = null;
            }
        }
    }

    /// <summary>
    /// Builds and returns the steps to save datalogs.
    /// </summary>
    /// <param name="properties">Parameters and properties of action.</param>
    public IStep[] GetSaveDataLogsSteps(ISaveDataLogActionProperties properties)
    {
        BuildSteps(properties);
        return _saveDataSteps.ToArray();
    }

    /// <summary>
    /// Builds the steps.
    /// </summary>
    /// <param name="properties">The properties.</param>
    private void BuildSteps(ISaveDataLogActionProperties properties)
    {
        // Step numbers encode the action and the log index. Connect is 0. Log i uses i*10+1 to
        // download, i*10+2 to convert and i*10+3 to save. For two logs that gives 0, 1, 2, 3, 11,
        // 12, 13.
        var stepNumber = 0;

        // Building again replaces the earlier steps. The Steps property rebuilds them on every
        // read.
        _saveDataSteps.Clear();

        // connect
        _saveDataSteps.Add(new Step(stepNumber, SaveDataLogsResources.SaveDataStep_Connect));

        var dataLogFiles = properties.GetDataLogFilenames();
        for (var i = 0; i < dataLogFiles.Count; i++)
        {
            stepNumber = i * 10;
            string logTypeName;
            switch (dataLogFiles[i].Key)
            {
                case V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId.MeasurementEventsLog:
                    logTypeName = SaveDataLogsResources.LogType_MeasurementEvents;
                    break;
                case V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId.MeasurementValuesLog:
                    logTypeName = SaveDataLogsResources.LogType_MeasurementValues;
                    break;
                case V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId.SystemEventsLog:
                    logTypeName = SaveDataLogsResources.LogType_SystemEvents;
                    break;
                default:
                    logTypeName = SaveDataLogsResources.LogType_Unknown;
                    break;
            }

            // download log
            _saveDataSteps.Add(new Step(++stepNumber, String.Format(SaveDataLogsResources.SaveDataStep_Download, logTypeName)));

            // convert utc to localtime
            stepNumber++;
            if (properties.ConvertTimestampToLocalTime)
            {
                _saveDataSteps.Add(new Step(stepNumber, String.Format(SaveDataLogsResources.SaveDataStep_ConvertUtcToLocalTime, logTypeName)));
            }

            // save log
            _saveDataSteps.Add(new Step(++stepNumber, String.Format(SaveDataLogsResources.SaveDataStep_Save, logTypeName)));
        }
    }

    /// <summary>
    /// Executes the step.
    /// </summary>
    /// <param name="step">The step.</param>
    /// <param name="properties">The properties.</param>
    private void ExecuteStep(IStep step, ISaveDataLogActionProperties properties)
    {
        // Decodes what BuildSteps encoded: the last digit selects the action and the tens give the
        // log index. Step 0 is tested first because 0 % 3 is also 0. Example: step 13 has digit 3,
        // so it saves log (13-3)/10 = 1.
        var stepModuleIndex = step.Number % 10;
        if (step.Number == 0)
        {
            StepConnect(properties);
        }
        else if (stepModuleIndex % 3 == 0)
        {
            var index = (step.Number - 3) / 10;
            var dataLogFile = properties.GetDataLogFilenames()[index].Value;
            StepSaveLog(dataLogFile);
        }
        else if (stepModuleIndex % 2 == 0)
        {
            var index = (step.Number - 2) / 10;
            var dataLogFile = properties.GetDataLogFilenames()[index].Value;
            StepConvertUtcToLocalTime(dataLogFile);
        }
        else
        {
            var index = (step.Number - 1) / 10;
            var logType = properties.GetDataLogFilenames()[index].Key;

            StepDownloadLog(logType);
        }
    }

    private void StepConnect(ISaveDataLogActionProperties properties)
    {
        _socket = properties.NetworkNode.MainService.GetConnectedSocket();
    }

    /// <summary>
    /// Gets the log.
    /// </summary>
    /// <param name="logType">Type of the log.</param>
    private void StepDownloadLog(V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId logType)
    {
        // A log download gets 30 seconds to answer.
        _socket.RequestReceiveTimeout = TimeSpan.FromSeconds(30);

        // ask card for logs
        var responses = _socket.ExecuteRequestWithMultipleResponses<V2.GetLogs.GetLogsResponseTelvodexMessage>(new V2.GetLogs.GetLogsRequestTelvodexMessage(logType));

        using (var memStream = new MemoryStream())
        {
            foreach (var response in responses)
            {
                // Status 1 marks a good chunk. Any other status fails the whole download, even
                // after chunks have been received.
                if (response.StatusId == 1)
                {
                    memStream.Write(response.LogData, 0, response.LogData.Length);
                }
                else
                {
                    _logger.Error(EncodedStrings.Get(12003), response.StatusId);
                    throw new SM.SystemManagement.DatabaseActionException(string.Empty);
                }
            }

            // An empty download leaves the log buffer as it was.
            if (memStream.Length > 0)
            {
                _dataLogFile = memStream.ToArray();
            }
        }
    }

    /// <summary>
    /// Converts UTC time in the log file into the local time on the PC.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <exception cref="ch.AlraBex.Lantaria.SystemManagement.DatabaseActionException"></exception>
    private void StepConvertUtcToLocalTime(String filename)
    {
        try
        {
            // With no data there is nothing to convert, and the step succeeds.
            if (_dataLogFile == null || _dataLogFile.Length == 0)
            {
                return;
            }

            var log = Encoding.ASCII.GetString(_dataLogFile);
            string convertedLog = null;
            // The data is read as ASCII text and split on the PC's newline. Empty lines are
            // dropped, so they are missing from the output.
            var lines = log.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);

            bool invalidUtcFormatWarning = false;
            for (int i = 0; i < lines.Length; i++)
            {
                // The timestamp is the first tab-separated field. The other fields are copied
                // without change.
                var items = lines[i].Split('\t');
                if (items.Length > 0)
                {
                    DateTime dateTime;
                    if (System.DateTime.TryParse(items[0], out dateTime))
                    {
                        // UTC to local time
                        dateTime = dateTime.ToLocalTime();
                        items[0] = dateTime.ToLocalTime().ToString(EncodedStrings.Get(12105));
                    }
                    else if (i > 0)
                    {
                        _logger.Warning(EncodedStrings.Get(12145), i);
                        invalidUtcFormatWarning = true;
                    }
                }

                // Each line is rejoined and ends with a newline, so the output always ends with
                // one.
                convertedLog += String.Join(EncodedStrings.Get(12093), items) + System.Environment.NewLine;
            }

            if (convertedLog != null)
            {
                _dataLogFile = Encoding.ASCII.GetBytes(convertedLog);
            }

            if (invalidUtcFormatWarning)
            {
                // The warning does not fail the step. It goes out in the completion message.
                AdditionalInformationMessage = SaveDataLogsResources.WarningAboutTimeConversion;
            }
        }
        catch (Exception ex)
        {
            _logger.Debug(ex, EncodedStrings.Get(12095), filename);
            throw new SM.SystemManagement.DatabaseActionException(
                String.Format(SaveDataLogsResources.ErrorMessage_ConvertUtcToLocalTime, filename));
        }
    }

    /// <summary>
    /// Saves the log.
    /// </summary>
    private void StepSaveLog(String filename)
    {
        try
        {
            // FileMode.Create overwrites an existing file with the same name.
            using (FileStream fileStream = new FileStream(filename, FileMode.Create))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                {
                    // Writes the buffer with no length prefix, since the BinaryWriter overload for
                    // byte arrays writes only the raw bytes.
                    binaryWriter.Write(_dataLogFile);
                }
            }
        }
        catch (Exception ex)
        {
            _logger.Debug(ex, EncodedStrings.Get(12227), filename);
            throw new SM.SystemManagement.DatabaseActionException(
                String.Format(SaveDataLogsResources.ErrorMessage_SavingFile, filename));
        }
    }
}
