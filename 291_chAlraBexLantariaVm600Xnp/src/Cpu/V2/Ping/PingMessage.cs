/*
 * Ping request and reply for the V2 protocol. Neither carries a payload, so the reply holds only a
 * status plus the fragment flag and sections it was built from. Response.CreateMessage is the
 * builder that CpuMessageFactory registers for the Ping id.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2.Ping
{
    class Request : CpuMessage
    {
        public Request() : base()
        {
            CommandResponseId = (ushort)CommandResponseIdEnum.Ping;
            StatusId = 0;
        }
    }

    class Response : CpuMessage
    {
        public Response(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
            : base()
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = (ushort)CommandResponseIdEnum.Ping;
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new Response(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
