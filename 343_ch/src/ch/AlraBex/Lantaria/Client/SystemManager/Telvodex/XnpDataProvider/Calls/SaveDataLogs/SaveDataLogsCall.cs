/*
 * Downloads data logs from a device over an XNP TCP connection and writes each one to a file,
 * reporting progress through a callback as a sequence of numbered steps. GetSaveDataLogsSteps must
 * be called first to build the step list from the properties bag; SaveDataLogs then runs those
 * steps in order, and does nothing if the list is empty. A step's number encodes its action: 0
 * connects, and for log i the numbers i*10+1, +2 and +3 download, convert timestamps to local time
 * (only when requested) and save. The socket opened by the connect step and the downloaded bytes
 * are kept in fields shared between steps. Every failure reaches the caller as a
 * DatabaseActionException.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs;
using ch.AlraBex.Lantaria.SystemManagement;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using LogFileId = ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs.GetLogsRequestTelvodexMessage.LogFileId;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.XnpDataProvider.Calls.SaveDataLogs
{
    internal class SaveDataLogsCall : ISaveDataLogs
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger( nameof( SaveDataLogs ) );
        /// <summary>
        /// Filled by BuildSteps; SaveDataLogs walks this list, so the two calls share state and the
        /// steps must be built before saving.
        /// </summary>
        private readonly List<IStep> _saveDataSteps = new List<IStep>();
        private XnpTcpSocket _socket;
        /// <summary>
        /// Holds the current log only: the download step fills it, the convert step replaces it and
        /// the save step writes it, so the three steps for one log must run in that order.
        /// </summary>
        private byte[] _dataLogFile;

        public string AdditionalInformationMessage { get; private set; }

        public void SaveDataLogs( IOperationCallback callback, ISaveDataLogsPropertiesBag properties )
        {
            if ( callback == null )
            {
                throw new ArgumentNullException( nameof( callback ) );
            }

            if ( properties == null )
            {
                throw new ArgumentNullException( nameof( properties ) );
            }

            try
            {
                foreach ( var step in _saveDataSteps )
                {
                    callback.OnStepStarted( this, new StepEventArgs( step ) );
                    // Each step is reported as one unit of progress: initialised with the step's
                    // name before it runs and updated with 1 only after it succeeds.
                    callback.OnProgressInitialized( this, new ProgressInitEventArgs( 0, 1, 0, step.Name ) );

                    try
                    {
                        ExecuteStep( step, properties );
                    }
                    catch ( DatabaseActionException ex )
                    {
                        _logger.Error( ex );
                        throw new DatabaseActionException( ex.Message, step );
                    }
                    catch ( SocketException ex )
                    {
                        _logger.Error( ex, "Socket err={0}", ex.ErrorCode );
                        throw new DatabaseActionException( ex.Message, step );
                    }
                    catch ( XnpException ex )
                    {
                        _logger.Error( ex, "XNP Communication failed." );
                        throw new DatabaseActionException( ex.Message, step );
                    }
                    catch ( Exception ex )
                    {
                        _logger.Error( ex, "Communication failed." );
                        // Unexpected exception types are logged here but passed on with an empty
                        // message, still tied to the failing step.
                        throw new DatabaseActionException( string.Empty, step );
                    }

                    callback.OnProgressUpdated( this, new ProgressUpdateEventArgs( 1 ) );
                    callback.OnStepComplete( this, new StepEventArgs( step ) );
                }
            }
            catch ( Exception exc )
            {
                // Exceptions already wrapped with their step are rethrown unchanged; anything
                // else, such as an exception from a callback method, gets the generic message.
                if ( exc is DatabaseActionException )
                {
                    throw;
                }
                _logger.Error( exc );
                throw new DatabaseActionException( SaveDataLogsResources.ErrorMessage_Generic );
            }
            finally
            {
                // Dispose the socket
                if ( ( _socket != null ) && _socket.Connected )
                {
                    // Runs after success or failure; clearing the field means a later run opens a
                    // new socket through its connect step.
                    _socket.Disconnect( false );
                    _socket.Close();
                    _socket = null;
                }
            }
        }

        public IStep[] GetSaveDataLogsSteps( ISaveDataLogsPropertiesBag properties )
        {
            BuildSteps( properties );
            // Returns a copy of the list, so changes to the returned array do not alter the steps
            // SaveDataLogs runs.
            return _saveDataSteps.ToArray();
        }

        private void BuildSteps( ISaveDataLogsPropertiesBag properties )
        {
            var number = 0;
            _saveDataSteps.Clear();
            // The connect step is numbered 0, the only number with 0 as its last digit that
            // ExecuteStep treats as connect.
            _saveDataSteps.Add( new Step( number, SaveDataLogsResources.SaveDataStep_Connect ) );

            var list = properties.GetDataLogFilenames();
            for ( var i = 0; i < list.Count; i++ )
            {
                // Log i gets numbers i*10+1 to i*10+3; for i = 0 these are 1 to 3, after the
                // connect step 0. With two logs and conversion off the steps are 0, 1, 3, 11, 13;
                // with it on, 0, 1, 2, 3, 11, 12, 13.
                number = i * 10; // <X>0: Log #x operation

                // 0: Compute logs type description
                string logTypeDescription;
                switch ( list[i].Key )
                {
                    case LogFileId.MeasurementEventsLog:
                        logTypeDescription = SaveDataLogsResources.LogType_MeasurementEvents;
                        break;

                    case LogFileId.MeasurementValuesLog:
                        logTypeDescription = SaveDataLogsResources.LogType_MeasurementValues;
                        break;

                    case LogFileId.SystemEventsLog:
                        logTypeDescription = SaveDataLogsResources.LogType_SystemEvents;
                        break;

                    default:
                        logTypeDescription = SaveDataLogsResources.LogType_Unknown;
                        break;
                }

                // 1: Download log
                _saveDataSteps.Add(
                    new Step(
                        ++number,
                        string.Format( SaveDataLogsResources.SaveDataStep_Download, logTypeDescription ) ) );

                // 2: Convert UTC to local time (optional)
                ++number;
                // The number is advanced even when the convert step is skipped, so the save step
                // always ends in 3.
                if ( properties.ConvertTimestampToLocalTime )
                {
                    _saveDataSteps.Add(
                        new Step(
                            number,
                            string.Format( SaveDataLogsResources.SaveDataStep_ConvertUtcToLocalTime, logTypeDescription ) ) );
                }

                // 3: Save log to file
                _saveDataSteps.Add(
                    new Step(
                        ++number,
                        string.Format( SaveDataLogsResources.SaveDataStep_Save, logTypeDescription ) ) );
            }
        }

        private void ExecuteStep( IStep step, ISaveDataLogsPropertiesBag properties )
        {
            // The last digit selects the action: 3 (checked first) saves, 2 converts, 1 downloads.
            // For step 13 the digit is 3 and the log index is (13 - 3) / 10 = 1.
            var function = step.Number % 10;
            if ( step.Number == 0 )
            {
                // 0: Connect to TelvoDex
                StepConnect( properties );
            }
            else if ( ( function % 3 ) == 0 )
            {
                // 3: Save log to file
                var number = ( step.Number - 3 ) / 10;
                // The index is applied to the list returned now, so it has to match the list
                // BuildSteps used, in the same order.
                StepSaveLog( properties.GetDataLogFilenames()[number].Value );
            }
            else if ( ( function % 2 ) == 0 )
            {
                // 2: Convert log to local time
                var number = ( step.Number - 2 ) / 10;
                StepConvertUtcToLocalTime( properties.GetDataLogFilenames()[number].Value );
            }
            else
            {
                // 1: Download logs
                var number = ( step.Number - 1 ) / 10;
                StepDownloadLog( properties.GetDataLogFilenames()[number].Key );
            }
        }

        private void StepConnect( ISaveDataLogsPropertiesBag properties )
        {
            _socket = TelvodexBaseActionSteps.GetConnectedSocket( properties.NetworkNode.MainService );
        }

        private void StepDownloadLog( LogFileId logType )
        {
            // Reset first, so a download that returns no data leaves an empty buffer instead of
            // the previous log's bytes.
            _dataLogFile = Array.Empty<byte>();
            _socket.RequestReceiveTimeout = TimeSpan.FromSeconds( 30 );
            // Every response to this request is collected, and the receive timeout is set to 30
            // seconds on the shared socket before sending.
            var responses = _socket.ExecuteRequestWithMultipleResponses<GetLogsResponseTelvodexMessage>( new GetLogsRequestTelvodexMessage( logType ) );
            using ( var stream = new MemoryStream() )
            {
                foreach ( var response in responses )
                {
                    // Chunks with status 1 are appended in the order received; any other status
                    // aborts the whole log.
                    if ( response.StatusId == 1 )
                    {
                        stream.Write( response.LogData, 0, response.LogData.Length );
                    }
                    else
                    {
                        _logger.Error( "Failed to download measurement value log. statusId = {0}", response.StatusId );
                        throw new DatabaseActionException( string.Empty );
                    }
                }

                // Get the response
                if ( stream.Length > 0 )
                {
                    // If no chunk carried data the buffer stays empty, and the save step then
                    // writes an empty file.
                    _dataLogFile = stream.ToArray();
                }
            }
        }

        private void StepConvertUtcToLocalTime( string filename )
        {
            try
            {
                if ( ( _dataLogFile != null ) && ( _dataLogFile.Length != 0 ) )
                {
                    var sourceData = Encoding.UTF8.GetString( _dataLogFile );

                    string convertedData1 = null;
                    // Decoding assumes UTF-8 and lines separated by Environment.NewLine; empty
                    // lines are dropped and do not come back in the output.
                    var lines = sourceData.Split( [Environment.NewLine], StringSplitOptions.RemoveEmptyEntries );
                    var hadWarning = false;
                    for ( var i = 0; i < lines.Length; i++ )
                    {
                        var line = lines[i].Split( '\t' ); // Get all the values for a line
                        if ( line.Length > 0 )
                        {
                            // Only the first tab-separated field is converted; on success it is
                            // rewritten to local time as day/month/year with milliseconds, and the
                            // other fields are kept as they are.
                            if ( DateTime.TryParse( line[0], out var date ) )
                            {
                                date = date.ToLocalTime();
                                line[0] = date.ToLocalTime().ToString( "dd/MM/yyyy HH:mm:ss.fff" );
                            }
                            else
                            {
                                // A parse failure on the first line is not counted, so a leading
                                // line without a date raises no warning; a failure on any later
                                // line sets the warning.
                                if ( i > 0 )
                                {
                                    _logger.Warning( "Failed to convert UTC to local time in line {0}.", i );
                                    hadWarning = true;
                                }
                            }
                        }

                        // Each line, changed or not, is rejoined with tabs and ends with a
                        // newline, so the converted text always ends with Environment.NewLine.
                        convertedData1 += $"{string.Join( "\t", line )}{Environment.NewLine}";
                    }

                    if ( convertedData1 != null )
                    {
                        _dataLogFile = Encoding.UTF8.GetBytes( convertedData1 );
                    }

                    if ( hadWarning )
                    {
                        // Only this step sets the message and nothing in the class clears it, so
                        // once set it remains for later logs and later runs.
                        AdditionalInformationMessage = SaveDataLogsResources.WarningAboutTimeConversion;
                    }
                }
            }
            catch ( Exception exc )
            {
                _logger.Debug( exc, "Cannot process file '{0}'", filename );
                throw new DatabaseActionException( string.Format( SaveDataLogsResources.ErrorMessage_ConvertUtcToLocalTime, filename ) );
            }
        }

        private void StepSaveLog( string filename )
        {
            try
            {
                // FileMode.Create replaces any existing file, and the buffer is written as raw
                // bytes without a length prefix.
                using ( var stream = new FileStream( filename, FileMode.Create ) )
                using ( var writer = new BinaryWriter( stream ) )
                {
                    writer.Write( _dataLogFile );
                }
            }
            catch ( Exception exc )
            {
                _logger.Debug( exc, "Cannot save file '{0}'", filename );
                throw new DatabaseActionException( string.Format( SaveDataLogsResources.ErrorMessage_SavingFile, filename ) );
            }
        }
    }
}
