/*
 * Moves a document from 1.24 to 1.25 by applying a list of node-type mappings for Mpc4g2 devices
 * and channel pairs through SerializationConversionHelper in one call. The first three entries
 * move the HBK, AC600 Magma and tachometer devices out of the Hbk namespace, and the HBK device
 * becomes the standard device. The remaining five entries name the same type as both old and new
 * value.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert01V24To01V25 : GenericXmlUpgrade
    {
        public Convert01V24To01V25()
            : base(GlobalProvider.PackageId, new Version(1, 24), new Version(1, 25), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Because the HBK device is mapped onto Mpc4g2StandardDevice, a document that held
            // both kinds ends up with a single device node type after this step.
            List<XmlObjectModification> modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Hbk.Mpc4g2HbkDevice", "Lantaria.Mpc4g2.Mpc4g2StandardDevice", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Hbk.Mpc4g2Ac600MagmaDevice", "Lantaria.Mpc4g2.Mpc4g2Ac600MagmaDevice", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Hbk.Mpc4g2TachometerDevice", "Lantaria.Mpc4g2.Mpc4g2TachometerDevice", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.System.Mpc4g2ChannelPairTachometer", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairTachometer", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairVelomitor", "Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairVelomitor", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairAc600Magma", "Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairAc600Magma", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.System.Mpc4g2ChannelPairHbk", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairHbk", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairTws", "Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairTws", null)
            };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
