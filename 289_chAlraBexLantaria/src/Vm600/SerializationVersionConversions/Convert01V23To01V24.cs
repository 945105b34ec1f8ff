/*
 * Moves a document from 1.23 to 1.24 by renaming two node types. The Ipc510 channel pair becomes
 * the Ips channel pair, and the standard direction-of-rotation configuration becomes the Ips
 * direction configuration. Both renames go to SerializationConversionHelper in a single call.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    internal class Convert01V23To01V24 : GenericXmlUpgrade
    {
        public Convert01V23To01V24()
            : base(GlobalProvider.PackageId, new Version(1, 23), new Version(1, 24), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            List<XmlObjectModification> modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification("Lantaria.Mpc4g2.System.Mpc4g2ChannelPairIpc510", "Lantaria.Mpc4g2.System.Mpc4g2ChannelPairIps", null),
                new XmlObjectNodeTypeModification("Lantaria.Standard.Direction.DirectionOfRotationConfiguration", "Lantaria.Mpc4g2.Ips.IpsDirectionConfiguration", null),
            };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
