/*
 * Common base for CPU messages on the V2 XNP protocol. It adds no fields, only constructors with
 * or without an initial section collection.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2
{
    public class CpuMessage : XnpMessage
    {
        public CpuMessage(XnpSectionCollection sectionCollection) : base(sectionCollection)
        {
        }

        public CpuMessage()
        {
        }
    }
}
