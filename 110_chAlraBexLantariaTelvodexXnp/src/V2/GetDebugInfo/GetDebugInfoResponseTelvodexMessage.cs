using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using System;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetDebugInfo
{
    /// <summary>
    /// Response for a get debug info request. The debug data is one tar.gz stored in
    /// the section of the xnp message.
    /// </summary>
    public class GetDebugInfoResponseTelvodexMessage : TelvodexMessage
    {
        private readonly byte[] _tarGzFile;

        /// <summary>
        /// Get the tar.gz file from the message
        /// </summary>
        public byte[] TagGzFile
        {
            get
            {
                // The field stays null unless the status was 1, so any other status throws rather
                // than returning null.
                if(StatusId==1)
                {
                    return _tarGzFile;
                }
                else
                {
                    throw new InvalidOperationException("Cannot access debug info property when StatusId is not valid");
                }
            }
        }

        /// <summary>
        /// Same pattern as the log reply: the archive bytes are read from the 32-bit section only
        /// when the status is 1.
        /// </summary>
        public GetDebugInfoResponseTelvodexMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)TelvodexCommandId.GetDebugInfo;
            if(StatusId==1)
            {
                _tarGzFile = sectionCollection[XnpWordSize.Word32].Data;
                
            }
        }

        /// <summary>
        /// Registered in the V2 response factory for the debug-info command id.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDebugInfoResponseTelvodexMessage(hasMoreFragment, statusId, sectionCollection);
        }


    }
}
