/*
 * Wraps a V2 GetLogs reply. The constructor copies the fragment flag, status and sections into the
 * base message, and pulls the log bytes from the Word32 section only when the status is 1. LogData
 * checks that same status before returning them.
 */
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using System;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs
{
    /// <summary>
    /// Response for a get logs request. The log data is stored in
    /// the section of the xnp message.
    /// </summary>
    public class GetLogsResponseTelvodexMessage : TelvodexMessage
    {
        private readonly byte[] _logData;

        public GetLogsResponseTelvodexMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            
            Sections = sectionCollection;
            CommandResponseId = (ushort)TelvodexCommandId.GetLogs;

            // Only status 1 carries log data. For any other status the Word32 section is never
            // read and _logData stays null.
            if (StatusId == 1)
            {
                _logData = sectionCollection[XnpWordSize.Word32].Data;
            }
        }

        /// <summary>
        /// Get the log data from the message
        /// </summary>
        public byte[] LogData
        {
            get
            {
                if(StatusId==1)
                {
                    return _logData;
                }
                else
                {
                    // Enum.GetName yields "GetLogs" here, so the exception text names the command
                    // whose response had no usable data.
                    throw new InvalidOperationException(string.Format("Cannot access log data when StatusId is not valid - Command={0}", Enum.GetName(typeof(TelvodexCommandId), TelvodexCommandId.GetLogs)));
                }
            }
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetLogsResponseTelvodexMessage(hasMoreFragment, statusId, sectionCollection);
        }


    }
}
