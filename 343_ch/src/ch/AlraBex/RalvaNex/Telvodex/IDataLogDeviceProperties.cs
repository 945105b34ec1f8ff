/*
 * Describes a device whose data logs can be saved: its network node, whether timestamps convert to
 * local time, and log filenames tracked per log file id.
 */
using ch.AlraBex.Lantaria.Telvodex.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs;
using System.Collections.Generic;

namespace ch.AlraBex.RalvaNex.Telvodex
{
    internal interface IDataLogDeviceProperties
    {
        TelvodexCardNetworkNode NetworkNode { get; }

        bool ConvertTimestampToLocalTime { get; }

        void AddDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId type, string filename);

        /// <summary>
        /// Takes only the log file id, so a filename is removed by its type.
        /// </summary>
        void RemoveDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId type);

        List<KeyValuePair<GetLogsRequestTelvodexMessage.LogFileId, string>> GetDataLogFilenames();
    }
}
