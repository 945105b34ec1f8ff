using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs
{
    /// <summary>
    /// Message to request the log files from the cpu-R
    /// 
    /// By Host to TelvoDex Command: GET_LOGS
    /// </summary>
    public class GetLogsRequestTelvodexMessage : TelvodexMessage
    {
        /// <summary>
        /// Sends a single byte naming the log, wrapped in one 32-bit section.
        /// </summary>
        public GetLogsRequestTelvodexMessage(LogFileId logId)
        {
            CommandResponseId = (ushort)TelvodexCommandId.GetLogs;
            // Zero marks an outgoing request; replies carry the card's status instead.
            StatusId = 0;
            // The enum is byte-backed, so the cast keeps its value, for example
            // MeasurementValuesLog becomes the single byte 2.
            var data = new byte[] { (byte)logId };
            Sections.Add( new XnpSection(XnpWordSize.Word32, data));

        }

        /// <summary>
        /// These values go on the wire as one byte, so renumbering them changes which log the card
        /// returns.
        /// </summary>
        public enum LogFileId : byte
        {
            SystemEventsLog = 0,
            MeasurementEventsLog = 1,
            MeasurementValuesLog = 2
        }
    }
}
