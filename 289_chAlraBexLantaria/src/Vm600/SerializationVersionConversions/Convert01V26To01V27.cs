/*
 * Removes every SpeedAlertInvalid cause from the configuration state of Mpc4g2 standard device
 * configurations when a document moves from 1.26 to 1.27. It edits the XML tree directly and
 * queues no modifications. The document returned is the one passed in, with those String elements
 * detached.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V26To01V27 : GenericXmlUpgrade
    {
        public Convert01V26To01V27()
            : base(GlobalProvider.PackageId, new Version(1, 26), new Version(1, 27), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Select all Mpc4g2 device configurations
            foreach (XmlFoundObject mpc4G2DeviceConfiguration in SerializationConversionHelper
                         .GetWholeObjectsByName(document, "Lantaria.Mpc4g2.Mpc4g2StandardDeviceConfiguration"))
            {
                // Get Configuration State sub-element
                if (mpc4G2DeviceConfiguration.ObjectByName.TryGetValue("Lantaria.Mpc4g2.Mpc4g2DeviceConfigurationState", out var xmlFoundObject))
                {
                    // Select invalid String subelements and remove them
                    xmlFoundObject.ObjectNode
                        .Descendants(PersistanceNamespaceManager.DataModel + "String")
                        .Where(xElement =>
                           xElement.Attribute(PersistanceNamespaceManager.DataModel + "enum")?.Value ==
                           "Mpc4g2InvalidConfigurationCause.SpeedAlertInvalid")
                        .ToArray()
                        .ForEach(element => element.Remove());
                }
            }

            return document;
        }
    }
}
