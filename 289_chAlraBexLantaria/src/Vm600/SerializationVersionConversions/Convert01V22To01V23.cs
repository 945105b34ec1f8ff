/*
 * Renames the stored node types of five Mpc4g2 channel-pair classes when a document moves from
 * 1.22 to 1.23. Three of them move from the Aux namespace into System, and two are renamed within
 * System. The full rename list is handed to SerializationConversionHelper in one call, and the
 * same document object is returned.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert01V22To01V23 : GenericXmlUpgrade
    {
        public Convert01V22To01V23()
            : base(GlobalProvider.PackageId, new Version(1, 22), new Version(1, 23), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Each entry pairs an old node type with its new one: Speed becomes Hbk, and Ipc510
            // becomes Ipc510Old.
            List<XmlObjectModification> modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairAc600", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairAc600", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairVelomitor", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairVelomitor", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.Aux.Mpc4g2ChannelPairTws", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairTws", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.System.Mpc4g2ChannelPairSpeed", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairHbk", null),
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.System.Mpc4g2ChannelPairIpc510", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairIpc510Old", null)
            };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
