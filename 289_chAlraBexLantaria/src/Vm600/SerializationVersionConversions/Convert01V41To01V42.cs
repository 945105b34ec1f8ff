/*
 * Upgrades documents from 1.41 to 1.42 by adding sensitivity property entries to Mpc4g2 tacho
 * input channel nodes. Four property modifications are listed in a fixed order and applied
 * together in one helper call, and the same document is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V41To01V42 : GenericXmlUpgrade
    {
        private const string MPC4G2_TACHO_INPUT_CHANNEL_NODE_TYPE = "Lantaria.Mpc4g2.Mpc4g2TachoInputChannel";

        public Convert01V41To01V42()
            : base(GlobalProvider.PackageId, new Version(1, 41), new Version(1, 42), DoUpdate)
        {
            
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // All four entries are keyed only by node type, with no node identifier. They add the
            // available sensitivity source, the interval bounds and the per-meter-per-second unit,
            // in this order.
            var modifications = new List<XmlObjectModification>()
            {
                new XmlObjectNewPropertyModification(MPC4G2_TACHO_INPUT_CHANNEL_NODE_TYPE, new XmlProperty("Sensitivity", "Available", "DefinedByProbe")),
                new XmlObjectNewPropertyModification(MPC4G2_TACHO_INPUT_CHANNEL_NODE_TYPE, new XmlProperty("Sensitivity", "Interval", "Closed")),
                new XmlObjectNewPropertyModification(MPC4G2_TACHO_INPUT_CHANNEL_NODE_TYPE, new XmlProperty("Sensitivity", "Interval", "Closed")),
                new XmlObjectNewPropertyModification(MPC4G2_TACHO_INPUT_CHANNEL_NODE_TYPE, new XmlProperty("Sensitivity", "Unit", "PerMeterPerSecond"))
            };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}
