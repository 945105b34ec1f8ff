/*
 * Thin message base over the V2 XnpMessage that forwards either an empty construction or a parsed
 * section collection.
 */
namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using ch.AlraBex.Lantaria.Xnp;

    public partial class DmsMessage : ch.AlraBex.Lantaria.Xnp.V2.XnpMessage
    {
        public DmsMessage(XnpSectionCollection sectionCollection) : base(sectionCollection)
        {
        }

        public DmsMessage()
        {
        }
    }
}
