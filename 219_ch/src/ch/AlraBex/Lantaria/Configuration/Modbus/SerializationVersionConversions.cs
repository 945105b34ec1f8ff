/*
 * Registers this package's configuration upgrade chain and carries out its first step, 1.0 to 1.1,
 * in code. Convert1V0To1V1 finds Modbus server and shaft nodes and passes each of their point
 * references to TreatPoint. TreatPoint follows the point's input references to Modbus processing
 * blocks. TreatModbusProcessingBlock then links each such block to its owning unit and gives it
 * the point's name. Old points are cleared after every unit has been walked, and the later steps
 * run embedded XSL files.
 */
namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
    using ch.AlraBex.Lantaria.Extension;
    using ch.AlraBex.Lantaria.Persistance.Engine;
    using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
    using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;

    internal static class SerializationVersionConversions
    {
        private const string PACKAGE_NAME = "ModbusDevice";

        /// <summary>
        /// Input references are matched against this string with exact equality, assembly name
        /// included, so any other spelling of the type is ignored.
        /// </summary>
        private const string MODBUS_PROCESSINGBLOCK_TYPE = "ch.AlraBex.Lantaria.Configuration.Modbus.ModbusProcessingBlock, ModbusCommon";

        private const string SHAFT_TYPE = "ch.AlraBex.Lantaria.Configuration.Shaft, LantariaCommon";

        private static XDocument Convert1V0To1V1(XDocument document)
        {
            // The XDocument is turned into an XmlDocument so that XPath can be used through
            // SelectNodes. It is converted back only at the end.
            var newDocument = document.ToXmlDocument();

            // The predicate accepts the type name either alone or followed by a comma and an
            // assembly name, so both forms are found. The shaft query below accepts only the exact
            // SHAFT_TYPE string.
            var modbusServers = newDocument.SelectNodes("//ConfigurationNodes/ConfigurationNode[@t='ch.AlraBex.Lantaria.Configuration.Modbus.ModbusServer' or starts-with(@t,'ch.AlraBex.Lantaria.Configuration.Modbus.ModbusServer,')]");
            if (modbusServers != null)
            {
                foreach (XmlNode modbusServer in modbusServers)
                {
                    var points = modbusServer.SelectNodes("Points/ConfigurationNodeReference");
                    if (points != null)
                    {
                        foreach (XmlNode point in points)
                        {
                            TreatPoint(newDocument, modbusServer, point);
                        }
                    }
                }
            }

            var radialShaftsStrokeDualPlus = newDocument.SelectNodes(string.Format("//ConfigurationNodes/ConfigurationNode[@t='{0}']", SHAFT_TYPE));
            if (radialShaftsStrokeDualPlus != null)
            {
                foreach (XmlNode radialShaftStrokeDualPlus in radialShaftsStrokeDualPlus)
                {
                    var points = radialShaftStrokeDualPlus.SelectNodes("Points/ConfigurationNodeReference");
                    if (points != null)
                    {
                        foreach (XmlNode point in points)
                        {
                            TreatPoint(newDocument, radialShaftStrokeDualPlus, point);
                        }
                    }
                }
            }

            // This runs after both loops, once every point of servers and shafts has been read and
            // linked.
            LantariaSerializationVersionConversions.ClearOldPoints(newDocument, "ConfigurationNodes");

            return newDocument.ToXDocument();
        }

        private static void TreatPoint(XmlDocument configuration, XmlNode facilityUnit, XmlNode point)
        {
            // When a point has no Name node, the empty string is kept, and AddPointName is still
            // called with it.
            var pointName = string.Empty;
            var nameNode = point.SelectSingleNode("descendant::ConfigurationNode[@t='ch.AlraBex.Lantaria.Configuration.Name, LantariaCommon']/Name");
            if (nameNode != null)
            {
                pointName = nameNode.InnerText;
            }

            var irs = point.SelectNodes("InputReferences/ConfigurationNodeReference");
            if (irs != null)
            {
                foreach (XmlNode ir in irs)
                {
                    // References without a refId are skipped, as are referenced nodes without a
                    // type attribute or of any other type.
                    if (ir.Attributes["refId"] != null)
                    {
                        var reference = LantariaSerializationVersionConversions.GetNodeByRefId(configuration, ir.Attributes["refId"].Value);
                        if (reference != null && reference.Attributes["t"] != null && reference.Attributes["t"].Value == MODBUS_PROCESSINGBLOCK_TYPE)
                        {
                            TreatModbusProcessingBlock(configuration, facilityUnit, reference, pointName);
                        }
                    }
                }
            }
        }

        private static void TreatModbusProcessingBlock(XmlDocument configuration, XmlNode facilityUnit, XmlNode processingBlock, string pointName)
        {
            // Each link is added only when the needed id attribute exists, while the point name is
            // always added.
            if (facilityUnit.Attributes["id"] != null)
            {
                LantariaSerializationVersionConversions.AddAssociatedMachineryNodesItem(configuration, processingBlock, facilityUnit.Attributes["id"].Value);
            }

            LantariaSerializationVersionConversions.AddPointName(configuration, processingBlock, pointName);

            if (processingBlock.Attributes["id"] != null)
            {
                LantariaSerializationVersionConversions.SetFacilityUnitPointRef(configuration, facilityUnit, processingBlock.Attributes["id"].Value);
            }
        }

        /// <summary>
        /// The list forms a chain in which each step's target version is the next step's source:
        /// 1.0, 1.1, 2.0, 2.1, 2.2. The 1.1 to 2.0 step also carries a tuple naming
        /// PackageIdentifier.Standard at version 2.0.
        /// </summary>
        public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
        {
            return new List<IPackageUpgrade>
               {
                   new GenericXmlUpgrade(ModbusGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1),
                   new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(1, 1), new Version(2, 0), Assembly.GetExecutingAssembly(), "Upgradation_1_1_2_0.xsl",
                                   new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0)) }),
                   new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), Assembly.GetExecutingAssembly(), "Upgradation_2_0_2_1.xsl"),
                   new XsltUpgrade(ModbusGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), Assembly.GetExecutingAssembly(), "Upgradation_2_1_2_2.xsl")
               };
        }
    }
}
