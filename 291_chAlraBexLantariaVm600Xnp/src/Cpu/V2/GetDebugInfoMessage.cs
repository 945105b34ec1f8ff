/*
 * Defines the V2 GetDebugInfo exchange: a request with no sections, and a response whose tar.gz
 * payload is read from the XmlTextContent section. The payload is captured only when the status is
 * Success. Reading TagGzFile on any other status throws, so callers must check StatusId or handle
 * InvalidOperationException.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2
{
    public class GetDebugInfoRequestMessage : CpuMessage
    {
        public GetDebugInfoRequestMessage()
        {
            CommandResponseId = (ushort)CommandResponseIdEnum.GetDebugInfo;
            StatusId = 0;
        }
    }

    public class GetDebugInfoResponseMessage : CpuMessage
    {
        /// <summary>
        /// Stays null for replies that are not successful.
        /// </summary>
        private readonly byte[] _tarGzFile;

        public byte[] TagGzFile
        {
            get
            {
                if (StatusId == (ushort)StatusIdEnum.Success)
                {
                    return _tarGzFile;
                }

                throw new InvalidOperationException("Current status is not successful.");
            }
        }

        public GetDebugInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
            : base()
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandResponseIdEnum.GetDebugInfo;

            // The payload is read only on success, so error replies never have the section looked
            // up.
            if (StatusId == (ushort)StatusIdEnum.Success)
            {
                _tarGzFile = sectionCollection[(XnpWordSize)XnpSectionIdEnum.XmlTextContent].Data;
            }
        }

        /// <summary>
        /// Builder that CpuMessageFactory registers for GetDebugInfo replies.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new GetDebugInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
