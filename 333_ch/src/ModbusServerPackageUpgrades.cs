/*
 * Registers the ModbusServer package's upgrade chain, which migrates persisted configuration XML
 * one version at a time from 1.0 to 2.2. The first three steps are hand-written transforms. Each
 * converts the XDocument to an XmlDocument, edits it in place through XPath queries, and converts
 * it back. The later steps are XsltUpgrade instances built from the executing assembly and a
 * string argument. Each step's target version is the next step's source, so the list forms one
 * unbroken path: 1.0, 1.1, 1.2, 1.3, 2.0, 2.1, 2.2. The two id-regenerating steps share GiveNewId,
 * which keeps drawing random integers until it finds one that is not in a set of ids already seen
 * in the document.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

internal static class ModbusServerPackageUpgrades {
    private const string PACKAGE_NAME = "ModbusServer";
    /// <summary>
    /// Rewrites every value child of each selected data-mapping node as a new config-value element.
    /// The active-value attribute is carried over, a constant initial-value attribute is added, and
    /// the texts of the source and target children are copied into freshly created children. The
    /// new element is appended to the same data mapping and the old child is then removed. A second
    /// pass does the same for register children, using its own source and target element names and
    /// its own initial-value constant.
    /// </summary>
    private static XDocument Convert1V0To1V1(XDocument document) {
            XmlDocument xmlDocument = document.ToXmlDocument();
            XmlNodeList dataMappings = xmlDocument.SelectNodes(RFIQTAHNUL.WRATMXELUK(12228));
            if (dataMappings != null) {
                foreach (XmlNode dataMapping in dataMappings) {
                    XmlNodeList dataMappingValues = dataMapping.SelectNodes(RFIQTAHNUL.WRATMXELUK(12143));
                    if (dataMappingValues != null) {
                        foreach (XmlNode dataMappingValue in dataMappingValues) {
                            string value = null;
                            string dataSource = null;
                            string dataTarget = null;

                            // Each selected value node must carry this attribute. The Attributes
                            // indexer returns null for a missing name, and reading Value from null
                            // would throw.
                            if (dataMappingValue.Attributes != null) {
                                value = dataMappingValue.Attributes[RFIQTAHNUL.WRATMXELUK(11456)].Value;
                            }
                            // When the source or target child is absent, its string stays null and
                            // the matching child is simply not created in the replacement element.
                            XmlNode dataMappingValueDataSource = dataMappingValue.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(11514));
                            if (dataMappingValueDataSource != null)
                                dataSource = dataMappingValueDataSource.InnerText;
                            XmlNode dataMappingValueDataTarget = dataMappingValue.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(11509));
                            if (dataMappingValueDataTarget != null)
                                dataTarget = dataMappingValueDataTarget.InnerText;

                            // The replacement is created with this XmlDocument's own factory
                            // methods, so it can be appended to nodes of the same document.
                            XmlElement dataMappingConfigValue = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(11488));

                            if (value != null) {
                                var activeValueAttribute = xmlDocument.CreateAttribute(RFIQTAHNUL.WRATMXELUK(11456));
                                activeValueAttribute.Value = value;
                                dataMappingConfigValue.Attributes.Append(activeValueAttribute);
                            }

                            // The initial-value attribute is written unconditionally, unlike the
                            // active value, which is copied only when one was read.
                            var initialValueAttribute = xmlDocument.CreateAttribute(RFIQTAHNUL.WRATMXELUK(11767));
                            initialValueAttribute.Value = RFIQTAHNUL.WRATMXELUK(11754);
                            dataMappingConfigValue.Attributes.Append(initialValueAttribute);

                            if (dataSource != null) {
                                XmlElement newDataSource = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(11514));
                                newDataSource.InnerText = dataSource;
                                dataMappingConfigValue.AppendChild(newDataSource);
                            }

                            if (dataTarget != null) {
                                XmlElement newDataTarget = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(11590));
                                newDataTarget.InnerText = dataTarget;
                                dataMappingConfigValue.AppendChild(newDataTarget);
                            }

                            // The converted element goes at the end of the data mapping's
                            // children. The original is removed only after its content has been
                            // copied out.
                            dataMapping.AppendChild(dataMappingConfigValue);
                            dataMapping.RemoveChild(dataMappingValue);
                        }
                    }

                    // Second pass over the register children of the same data mapping. It has the
                    // same shape as the first pass, but it reads and writes different source and
                    // target element names and sets a different initial-value constant.
                    XmlNodeList dataMappingRegister = dataMapping.SelectNodes(RFIQTAHNUL.WRATMXELUK(11632));
                    if (dataMappingRegister != null) {
                        foreach (XmlNode dataMappingValue in dataMappingRegister) {
                            string value = null;
                            string dataSource = null;
                            string dataTarget = null;

                            if (dataMappingValue.Attributes != null) {
                                value = dataMappingValue.Attributes[RFIQTAHNUL.WRATMXELUK(11456)].Value;
                            }
                            XmlNode dataMappingValueDataSource = dataMappingValue.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(10964));
                            if (dataMappingValueDataSource != null)
                                dataSource = dataMappingValueDataSource.InnerText;
                            XmlNode dataMappingValueDataTarget = dataMappingValue.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(11002));
                            if (dataMappingValueDataTarget != null)
                                dataTarget = dataMappingValueDataTarget.InnerText;

                            XmlElement dataMappingConfigValue = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(11488));

                            if (value != null) {
                                var activeValueAttribute = xmlDocument.CreateAttribute(RFIQTAHNUL.WRATMXELUK(11456));
                                activeValueAttribute.Value = value;
                                dataMappingConfigValue.Attributes.Append(activeValueAttribute);
                            }

                            var initialValueAttribute = xmlDocument.CreateAttribute(RFIQTAHNUL.WRATMXELUK(11767));
                            // This initial-value constant differs from the one used for value
                            // children in the first pass.
                            initialValueAttribute.Value = RFIQTAHNUL.WRATMXELUK(11005);
                            dataMappingConfigValue.Attributes.Append(initialValueAttribute);

                            if (dataSource != null) {
                                XmlElement newDataSource = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(10964));
                                newDataSource.InnerText = dataSource;
                                dataMappingConfigValue.AppendChild(newDataSource);
                            }

                            if (dataTarget != null) {
                                XmlElement newDataTarget = xmlDocument.CreateElement(RFIQTAHNUL.WRATMXELUK(11002));
                                newDataTarget.InnerText = dataTarget;
                                dataMappingConfigValue.AppendChild(newDataTarget);
                            }

                            dataMapping.AppendChild(dataMappingConfigValue);
                            dataMapping.RemoveChild(dataMappingValue);
                        }
                    }
                }
            }
            // Converting back produces the XDocument that carries all the in-place edits made to
            // xmlDocument.
            return xmlDocument.ToXDocument();
    }
    /// <summary>
    /// Gives the engineering node and the interface node new random integer ids. It first collects
    /// every id found by the id query that parses as Int32, so the new values cannot collide with
    /// existing ones. Ids that fail to parse are skipped and therefore block no number.
    /// </summary>
    private static XDocument Convert1V1To1V2(XDocument document) {
            var xmlDocument = document.ToXmlDocument();

            var idNodes = xmlDocument.SelectNodes(RFIQTAHNUL.WRATMXELUK(11180));
            var usedIds = new HashSet<int>();
            if (idNodes != null) {
                foreach (XmlElement idNode in idNodes) {
                    try {
                        usedIds.Add(XmlConvert.ToInt32(idNode.InnerText));
                    }
                    catch (FormatException){
                        //The old id was a Guid, we cannot compare it to an integer 
                    }
                }
            }
            // A single Random and a single usedIds set serve both calls. Because GiveNewId adds
            // each id it hands out to the set, the interface node can never receive the id just
            // given to the engineering node.
            var random = new Random();
            // Either node may be missing. In that case it is left alone and no id is drawn for it.
            var engineeringNode = xmlDocument.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(11254)) as XmlNode;
            if (engineeringNode != null) {
                GiveNewId(engineeringNode, usedIds, random);
            }
            var interfaceNode = xmlDocument.SelectSingleNode(RFIQTAHNUL.WRATMXELUK(11030));
            if (interfaceNode != null) {
                GiveNewId(interfaceNode, usedIds, random);
            }

            return xmlDocument.ToXDocument();
    }
    /// <summary>
    /// Draws a non-negative random integer that is not yet in usedIds, records it in the set, and
    /// writes it into the node as XML-formatted text. The loop repeats only on a collision. For
    /// example, if usedIds holds {5, 17} and the first draw is 17, it draws again. Adding the
    /// result to the set means later calls that share the same set never reuse it.
    /// </summary>
    private static void GiveNewId(XmlNode idToSet, HashSet<int> usedIds, Random random) {
       int newId;
       do{
            newId = random.Next();
        } while(usedIds.Contains(newId));
       usedIds.Add(newId);
       idToSet.InnerText = XmlConvert.ToString(newId);
    }
    /// <summary>
    /// Gives each mapping element under each selected data mapping a fresh random integer id. The
    /// set of ids to avoid is seeded from the parent-id nodes, and empty parent ids fail to parse
    /// and are skipped. Because every new id joins the set, the mapping elements across all data
    /// mappings receive pairwise distinct values.
    /// </summary>
    private static XDocument Convert1V2To1V3(XDocument document) {
            var xmlDocument = document.ToXmlDocument();

            var parentIds = xmlDocument.SelectNodes(RFIQTAHNUL.WRATMXELUK(11065));
            var usedIds = new HashSet<int>();
            if (parentIds != null) {
                foreach (XmlElement parentId in parentIds) {
                    try {
                        usedIds.Add(XmlConvert.ToInt32(parentId.InnerText));
                    }
                    catch (FormatException){
                        //When no parent is present, the old parentId was an empty string, we cannot compare it to an integer 
                    }
                }
            }
            var random = new Random();
            var dataMappings = xmlDocument.SelectNodes(RFIQTAHNUL.WRATMXELUK(11068));
            if (dataMappings != null) {
                foreach (var dataMapping in dataMappings) {
                    // Iterating an XmlNodeList with var yields object, so each item is cast to
                    // XmlNode before querying it.
                    var mappingElements = ((XmlNode)dataMapping).SelectNodes(RFIQTAHNUL.WRATMXELUK(11116));
                    if (mappingElements != null) {
                        foreach (var mappingElement in mappingElements) {
                            // GiveNewId mutates the shared usedIds, so the order of iteration only
                            // decides which element gets which random value, never whether two
                            // elements clash.
                            GiveNewId(mappingElement as XmlNode, usedIds, random);
                        }
                    }
                }
            }
            return xmlDocument.ToXDocument();
    }

    /// <summary>
    /// Builds the ordered upgrade list for ModbusServerGlobalProvider.PackageId. Every entry names
    /// a from-version and a to-version, and the consumer of this list can chain upgrades only
    /// across matching versions. Inserting a new step means choosing a from-version equal to an
    /// existing to-version.
    /// </summary>
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades() {
        var packagesUpgrade = new List<IPackageUpgrade>();
		packagesUpgrade.Add(new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1));
		packagesUpgrade.Add(new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId, new Version(1, 1), new Version(1, 2), Convert1V1To1V2));
		packagesUpgrade.Add(new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId, new Version(1, 2), new Version(1, 3), Convert1V2To1V3));
		// Only the 1.3 to 2.0 step passes an extra list, which pairs PackageIdentifier.Standard
		// with version 2.0. The two later XSLT steps pass no such list.
		packagesUpgrade.Add(new XsltUpgrade(ModbusServerGlobalProvider.PackageId, new Version(1, 3), new Version(2, 0), System.Reflection.Assembly.GetExecutingAssembly(), RFIQTAHNUL.WRATMXELUK(10389), new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0))}));
		packagesUpgrade.Add(new XsltUpgrade(ModbusServerGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), System.Reflection.Assembly.GetExecutingAssembly(), RFIQTAHNUL.WRATMXELUK(10469)));
		packagesUpgrade.Add(new XsltUpgrade(ModbusServerGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), System.Reflection.Assembly.GetExecutingAssembly(), RFIQTAHNUL.WRATMXELUK(10357)));  
        return packagesUpgrade;
    }
}
