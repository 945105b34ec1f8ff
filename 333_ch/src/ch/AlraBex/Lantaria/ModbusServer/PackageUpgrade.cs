/*
 * Supplies the ordered chain of upgrades for serialized ModbusServer package documents, each step
 * moving up one version. Three steps written in code take a document from 1.0 up to 1.3, and three
 * XSLT stylesheets, given by file name together with this assembly, take it from 1.3 to 2.2. Each
 * code step converts the XDocument to an XmlDocument, edits it with XPath queries using the shared
 * namespace manager, and converts it back. The 1.0 to 1.1 step rebuilds old tag elements as Tag
 * elements. The two later steps replace identifiers with random integers that are unique within
 * the document, using GiveNewId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	internal static class PackageUpgrade
	{
		private const string PACKAGE_NAME = "ModbusServer";

		private static XDocument Convert1V2To1V3(XDocument document)
		{
			var xmlDocument = document.ToXmlDocument();
			var namespaceManager = LantariaSerializationVersionConversions.CreateNamespaceManager(xmlDocument);
			var serverTagElements = xmlDocument.SelectNodes("/*/Tags/IModbusServerTagConfigurationNode:Tag/ID", namespaceManager);
			var usedIds = new HashSet<int>();
			if (serverTagElements != null)
			{
				foreach (XmlElement serverTagId in serverTagElements)
				{
					// IDs whose text is not an integer are ignored here, so they reserve no value
					// in usedIds.
					try
					{
						usedIds.Add(XmlConvert.ToInt32(serverTagId.InnerText));
					}
					catch (FormatException)
					{
					}
				}
			}

			var random = new System.Random();
			var tagConfigurationNodes = xmlDocument.SelectNodes("/*/Tags/Tags");
			if (tagConfigurationNodes != null)
			{
				foreach (XmlNode tags in tagConfigurationNodes)
				{
					var idsToSet =
						tags.SelectNodes("IModbusServerTagConfigurationNode:Tag/ID", namespaceManager);
					if (idsToSet != null)
					{
						foreach (XmlNode idToSet in idsToSet)
						{
							GiveNewId(idToSet, usedIds, random);
						}
					}
				}
			}

			return xmlDocument.ToXDocument();
		}

		/// <summary>
		/// Reserves the existing server tag IDs, then gives the first AnalogInformationIoMapping
		/// Identifier and the first DigitalInformationIoMapping Identifier a new random value each.
		/// The two new values differ from the tag IDs and from each other.
		/// </summary>
		private static XDocument Convert1V1To1V2(XDocument document)
		{
			var xmlDocument = document.ToXmlDocument();
			var tagElements = xmlDocument.SelectNodes("/*/Tags/IModbusServerTagConfigurationNode:Tag/ID", LantariaSerializationVersionConversions.CreateNamespaceManager(xmlDocument));
			var usedIds = new HashSet<int>();
			if (tagElements != null)
			{
				foreach (XmlElement tagId in tagElements)
				{
					try
					{
						usedIds.Add(XmlConvert.ToInt32(tagId.InnerText));
					}
					catch (FormatException)
					{
					}
				}
			}

			var random = new System.Random();
			var analogIds = xmlDocument.SelectSingleNode("/*/AnalogInformationIoMapping/Identifier");
			if (analogIds != null)
			{
				GiveNewId(analogIds, usedIds, random);
			}

			var digitalIds = xmlDocument.SelectSingleNode("/*/DigitalInformationIoMapping/Identifier");
			if (digitalIds != null)
			{
				GiveNewId(digitalIds, usedIds, random);
			}

			return xmlDocument.ToXDocument();
		}

		/// <summary>
		/// Random.Next yields non-negative values below int.MaxValue. The loop draws again until
		/// the value is not in usedIds, then adds it so that later calls in the same conversion
		/// cannot reuse it. The node's text is replaced with the invariant integer form.
		/// </summary>
		private static void GiveNewId(XmlNode idToSet, HashSet<int> usedIds, System.Random random)
		{
			int newId;
			do
			{
				newId = random.Next();
			} while (usedIds.Contains(newId));

			usedIds.Add(newId);
			idToSet.InnerText = XmlConvert.ToString(newId);
		}

		/// <summary>
		/// Converts a serialized Modbus <see cref="System.Xml.Linq.XDocument"/> of version 1.0 to 1.1
		/// </summary>
		/// <param name="document">Representing a version 1.0 serialized Modbus.</param>
		/// <returns>Serialized Modbus <see cref="System.Xml.Linq.XDocument"/> of version 1.1</returns>
		private static XDocument Convert1V0To1V1(XDocument document)
		{
			var xmlDocument = document.ToXmlDocument();
			var namespaceManager = LantariaSerializationVersionConversions.CreateNamespaceManager(xmlDocument);
			// The path is relative to the document node, so it matches only when the root element
			// is named configuration.
			var tags = xmlDocument.SelectNodes("configuration/TagConfigurations");
			if (tags != null)
			{
				foreach (XmlNode tagElement in tags)
				{
					var modbusServerTags = tagElement.SelectNodes("IModbusServerTagConfigurationNode:ModbusServerTag", namespaceManager);
					if (modbusServerTags != null)
					{
						// The matches are copied to a list first, so that appending and removing
						// children of tagElement inside the loop does not disturb the iteration.
						foreach (XmlNode modbusServerTagToConvert in modbusServerTags.Cast<XmlNode>().ToList())
						{
							//Extract old tag information
							string oldGuid = null;
							string oldTagModbusType = null;
							string oldTagModbusFunction = null;

							// ReSharper disable PossibleNullReferenceException
							if(modbusServerTagToConvert.Attributes != null && modbusServerTagToConvert.Attributes["id"] != null)
							{
								oldGuid = modbusServerTagToConvert.Attributes["id"].Value;
							}

							// Only the id attribute and the ModbusMessage and ModbusFunction
							// children carry over into the new Tag. Any other child of the old
							// element is dropped.
							var oldModbusMessageXmlNode = modbusServerTagToConvert.SelectSingleNode("ModbusMessage");

							if (oldModbusMessageXmlNode != null)
							{
								oldTagModbusType = oldModbusMessageXmlNode.InnerText;
							}

							var oldModbusFunctionXmlNode = modbusServerTagToConvert.SelectSingleNode("ModbusFunction");

							if (oldModbusFunctionXmlNode != null)
							{
								oldTagModbusFunction = oldModbusFunctionXmlNode.InnerText;
							}

							// ### Create upgraded tag node ###

							var newTagElement = xmlDocument.CreateElement("Tag");

							// Create id attribute if the old tag had an id attribute
							if (oldGuid != null)
							{
								var newTagIdAttribute = xmlDocument.CreateAttribute("id");
								newTagIdAttribute.Value = oldGuid;
								newTagElement.Attributes.Append(newTagIdAttribute);
							}

							//Fixed value to 1.0 since it does not exist in version lantaria 3.x versions
							var newNodeVersionAttribute = xmlDocument.CreateAttribute("Version");
							newNodeVersionAttribute.Value = "1.0";
							newTagElement.Attributes.Append(newNodeVersionAttribute);

							if (oldTagModbusType != null)
							{
								var newModbusMessageElement = xmlDocument.CreateElement("ModbusMessage");
								newModbusMessageElement.InnerText = oldTagModbusType;
								newTagElement.AppendChild(newModbusMessageElement);
							}

							//ModbusFunction transforms to ModbusMemorySpace
							if (oldTagModbusFunction != null)
							{
								var newModbusMemorySpaceElement = xmlDocument.CreateElement("ModbusMemorySpace");
								newModbusMemorySpaceElement.InnerText = oldTagModbusFunction;
								newTagElement.AppendChild(newModbusMemorySpaceElement);
							}

							//Replace the old element with the new created one and remove the old one
							tagElement.AppendChild(newTagElement);
							// The new Tag was appended at the end of tagElement rather than at the
							// old element's position, so converted tags end up after the other
							// children.
							tagElement.RemoveChild(modbusServerTagToConvert);
						}
					}

					// System tags are rebuilt the same way, except that their Version attribute is
					// set to System and their type and function elements keep their names.
					var systemTags = tagElement.SelectNodes("IModbusServerTagConfigurationNode:SystemModbusServerTag", namespaceManager);
					if (systemTags != null)
					{
						foreach (XmlNode systemModbusServerTagToConvert in systemTags.Cast<XmlNode>().ToList())
						{
							//Extract old tag information
							string oldGuid = null;
							string oldSystemTagType = null;
							string oldSystemTagFunction = null;

							// ReSharper disable once PossibleNullReferenceException
							if (systemModbusServerTagToConvert.Attributes != null && systemModbusServerTagToConvert.Attributes["id"] != null)
							{
								oldGuid = systemModbusServerTagToConvert.Attributes["id"].Value;
							}

							var oldSystemTagTypeXmlNode = systemModbusServerTagToConvert.SelectSingleNode("SystemModbusServerTagType");

							if (oldSystemTagTypeXmlNode != null)
							{
								oldSystemTagType = oldSystemTagTypeXmlNode.InnerText;
							}
							var oldSystemTagFunctionXmlNode = systemModbusServerTagToConvert.SelectSingleNode("SystemModbusServerTagFunction");

							if (oldSystemTagFunctionXmlNode != null)
							{
								oldSystemTagFunction = oldSystemTagFunctionXmlNode.InnerText;
							}

							// ### Create upgraded tag node ###

							var newTagElement = xmlDocument.CreateElement("Tag");

							// Create id attribute if the old tag had an id attribute
							if (oldGuid != null)
							{
								var newTagIdAttribute = xmlDocument.CreateAttribute("id");
								newTagIdAttribute.Value = oldGuid;
								newTagElement.Attributes.Append(newTagIdAttribute);
							}

							//Fixed value to system, since the element was not present in 1.0 version
							var newNodeVersionAttribute = xmlDocument.CreateAttribute("Version");
							newNodeVersionAttribute.Value = "System";
							newTagElement.Attributes.Append(newNodeVersionAttribute);

							//Transform system tag type element to new value type
							if (oldSystemTagType != null)
							{
								var newSystemTagTypeElement = xmlDocument.CreateElement("SystemModbusServerTagType");
								newSystemTagTypeElement.InnerText = oldSystemTagType;
								newTagElement.AppendChild(newSystemTagTypeElement);
							}

							//Transform system tag function element to the new value type
							if (oldSystemTagFunction != null)
							{
								var newSystemTagFunctionElement = xmlDocument.CreateElement("SystemModbusServerTagFunction");
								newSystemTagFunctionElement.InnerText = oldSystemTagFunction;
								newTagElement.AppendChild(newSystemTagFunctionElement);
							}

							//Replace the old element with the new created one and remove the old one
							tagElement.AppendChild(newTagElement);
							tagElement.RemoveChild(systemModbusServerTagToConvert);
						}
					}
				}
			}
			// ReSharper restore PossibleNullReferenceException
			return xmlDocument.ToXDocument();
		}

		/// <summary>
		/// The entries form a continuous chain 1.0, 1.1, 1.2, 1.3, 2.0, 2.1, 2.2, with each entry
		/// starting where the previous one ends. Only the 1.3 to 2.0 stylesheet also receives a
		/// list, which holds the Standard package identifier paired with version 2.0.
		/// </summary>
		public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
		{
			return new List<IPackageUpgrade>
				   {
					   new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId,
											 new System.Version(1, 0),
											 new System.Version(1, 1),
											 Convert1V0To1V1),
					   new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId,
											 new System.Version(1, 1),
											 new System.Version(1, 2),
											 Convert1V1To1V2),
					   new GenericXmlUpgrade(ModbusServerGlobalProvider.PackageId,
											 new System.Version(1, 2),
											 new System.Version(1, 3),
											 Convert1V2To1V3),
					   new XsltUpgrade(ModbusServerGlobalProvider.PackageId,
										new System.Version(1, 3),
										new System.Version(2, 0),
										Assembly.GetExecutingAssembly(), 
										"PUP-00044125_V1.10__MODBUSSERVER-TO-2.0.xslt",
										new List<System.Tuple<PackageIdentifier, System.Version>>
										{
											new System.Tuple<PackageIdentifier, System.Version>(
												PackageIdentifier.Standard, new System.Version(2, 0))
										}),
						new XsltUpgrade(ModbusServerGlobalProvider.PackageId,
										new System.Version(2, 0),
										new System.Version(2, 1),
										Assembly.GetExecutingAssembly(),
										"PUP-00049086_VA-10-MODBUSSERVER-TO-2.1.xslt"),
						new XsltUpgrade(ModbusServerGlobalProvider.PackageId,
										new System.Version(2, 1),
										new System.Version(2, 2),
										Assembly.GetExecutingAssembly(),
										"PUP00086516_VA-10-MODBUS-MONITOR-INHIBIT.xslt"),
					};
		}
	}
}
