/*
 * Defines the debug-info request and its response. The request carries only the command ID and the
 * request status. On a success status, the response constructor keeps the data section's bytes as
 * the file returned by TagGzFile, whose getter throws for any other status.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Dms.Xnp.TcpSysConfigService.GetDebugInfo
{
    public class GetDebugInfoRequestMessage : DmsMessage
    {
        public GetDebugInfoRequestMessage()
        {
            CommandResponseId = COMMAND_ID_GET_DEBUG_INFO;
            StatusId = global::ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.REQUEST;
        }
    }

    public class GetDebugInfoResponseMessage : DmsMessage
    {
        /// <summary>
        /// Public constant exposing the command ID this response answers.
        /// </summary>
        public const ushort CommandResponseCode = COMMAND_ID_GET_DEBUG_INFO;

        private readonly byte[] m_tarGzFile;

        public byte[] TagGzFile
        {
            get
            {
                if (StatusId == STATUSID_SUCCESS)
                {
                    return m_tarGzFile;
                }

                throw new InvalidOperationException(Resources.CMD_MESSAGE_RESERVED_FOR_FAILURE);
            }
        }

        public GetDebugInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = COMMAND_ID_GET_DEBUG_INFO;

            if (StatusId == STATUSID_SUCCESS)
            {
                // A success response is expected to contain the data section, since it is read by
                // indexer without a Contains check.
                m_tarGzFile = sectionCollection[SECTION_ID_DATA_DMS].Data;
            }
        }
        
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDebugInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
