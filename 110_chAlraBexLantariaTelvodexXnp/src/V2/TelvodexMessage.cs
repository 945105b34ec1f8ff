/*
 * Common V2 Telvodex base that adds nothing to XnpMessage. The section-taking constructor passes
 * received sections straight to the base.
 */
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2
{
    public class TelvodexMessage : XnpMessage
    {
        public TelvodexMessage(XnpSectionCollection sectionCollection)
            : base(sectionCollection)
        {
        }

        public TelvodexMessage()
        {
        } 
    }
}
