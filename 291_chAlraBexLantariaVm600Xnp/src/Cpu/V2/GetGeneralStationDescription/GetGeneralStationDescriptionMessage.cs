/*
 * Request and response messages for the GetGeneralStationDescription command. The request has no
 * sections, and the response keeps the bytes of the XmlTextContent section as the GSD file. The
 * bytes are captured only on Success, and GsdFile throws InvalidOperationException for any other
 * status.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2.GetGeneralStationDescription
{
    class Request : CpuMessage
    {

        public Request() : base()
        {
            CommandResponseId = (ushort)CommandResponseIdEnum.GetGeneralStationDescription;
            StatusId = 0;
        }

    }

    class Response : CpuMessage
    {
        private readonly byte[] _gsdFile;

        public byte[] GsdFile { 
            get {
                if (StatusId == (ushort)StatusIdEnum.Success)
                {
                    return _gsdFile;
                }

                throw new System.InvalidOperationException("Current status is not successful.");
            } 
        }

        public Response(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
            : base()
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandResponseIdEnum.GetGeneralStationDescription;

            // An error reply leaves _gsdFile null, and its sections are never indexed.
            if (StatusId == (ushort)StatusIdEnum.Success)
            {
                _gsdFile = sectionCollection[(XnpWordSize)XnpSectionIdEnum.XmlTextContent].Data;
            }
        }

        /// <summary>
        /// Builder that CpuMessageFactory registers for this command id. It wraps the raw fragment
        /// flag, status and sections.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new Response(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
