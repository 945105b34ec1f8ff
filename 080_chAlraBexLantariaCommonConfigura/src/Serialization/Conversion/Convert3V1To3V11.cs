/*
 * Upgrades a serialized configuration document of the standard package one format version at a
 * time, from 3.1 to 3.2 and from 3.3 up to 3.11. Each class passes its base constructor the
 * package identifier, the source and target versions and a static DoUpdate delegate that does the
 * transformation. Most steps convert the XDocument to an XmlDocument, edit it through XPath
 * queries, and convert it back before returning. The last two steps instead hand lists of
 * modification objects to a shared helper and return the instance they received. Several steps
 * throw InvalidOperationException when an expected node is missing or holds an unknown value, so
 * that upgrade produces no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	/// <summary>
	/// Step from 3.1 to 3.2: makes sure the device alarm configuration object under the BaseDevice
	/// root has a relay configuration child, adding one when it is absent.
	/// </summary>
	public class Convert3V1To3V2 : GenericXmlUpgrade
	{
		/// <summary>
		/// Static and shared by all instances; in this class it is written to only when the alarm
		/// configuration node is not found.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(Convert3V1To3V2));

		/// <summary>
		/// Hands DoUpdate to the base type as the 3.1 to 3.2 transformation for the standard
		/// package.
		/// </summary>
		public Convert3V1To3V2()
			: base(PackageIdentifier.Standard, new Version(3, 1), new Version(3, 2), DoUpdate)
		{
		}

		/// <summary>
		/// A document without the alarm node is not an error: it is logged and returned after the
		/// XmlDocument round-trip, so the upgrade still succeeds.
		/// </summary>
		private static XDocument DoUpdate(XDocument document)
		{
			// The XPath calls below need the XmlDocument API, so the input is converted first, and
			// both return paths convert back.
			XmlDocument xmlDocument = document.ToXmlDocument();
			// The path is relative to the document node, so it only matches when the root element
			// is BaseDevice; any other root gives null and takes the early return.
			XmlNode xmlNode = xmlDocument.SelectSingleNode("Lantaria.Configurations.Standard.BaseDevice/Object[@NodeType='Lantaria.Common.Configuration.Devices.Settings.DeviceAlarmConfiguration']");
			if (xmlNode == null)
			{
				_logger.Information("Object node not found.");
				return xmlDocument.ToXDocument();
			}
			// Only direct children are checked. A document that already has a relay configuration
			// is returned unchanged, so running this step twice adds nothing more.
			if (xmlNode.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Devices.Settings.RelayConfiguration']") == null)
			{
				// The new object gets only Name, NodeType and Identifier attributes and no
				// Property children.
				XmlElement xmlElement = xmlDocument.CreateElement("Object");
				xmlElement.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "Name", "ShortCircuitRelayConfiguration"));
				xmlElement.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "NodeType", "Lantaria.Common.Configuration.Devices.Settings.RelayConfiguration"));
				// A fresh random GUID on each run, so converting the same 3.1 file twice gives
				// different identifiers.
				xmlElement.SetAttributeNode(XmlDocumentExtension.CreateAttributeWithValue(xmlDocument, "Identifier", Guid.NewGuid().ToString()));
				xmlNode.AppendChild(xmlElement);
			}
			return xmlDocument.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.3 to 3.4: for each sensor configuration whose conditioner still has a nested
	/// object, replaces both the transducer and the conditioner configuration with fixed templates.
	/// The transducer template is chosen by a property value found in the old transducer node.
	/// </summary>
	internal class Convert3V3To3V4 : GenericXmlUpgrade
	{
		private const string VE210_CURRENT_TRANSDUCER_CONFIGURATION_INNER_XML = "<Object Name=\"TransducerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration\"><Property Name=\"Transducer\" Value=\"b3be7044-086c-4329-9550-c647c98d92f0\" Type=\"ch.AlraBex.Lantaria.Common.Configuration.Sensors.Transducer\" /><Property Name=\"TransducerOption\" Value=\"b066f711-4f70-41fa-bfc5-93326472b4a4\" Type=\"ch.AlraBex.Lantaria.Common.Sensors.TransducerOption\" /><Object Name=\"TransducerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /><Property Name=\"InputRange\" Value=\"-100;100;MillimeterPerSecond\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"OutputOffsetValue\" Value=\"12;Milliampere\" Type=\"ch.AlraBex.Lantaria.PhysicalValue\" /><Property Name=\"OutputRange\" Value=\"7;17;Milliampere\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"Sensitivity\" Value=\"1;MillimeterPerSecond;50;Microampere\" Type=\"ch.AlraBex.Lantaria.Sensitivity\" /></Object></Object>";

		private const string VE210_VOLTAGE_TRANSDUCER_CONFIGURATION_INNER_XML = "<Object Name=\"TransducerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration\"><Property Name=\"Transducer\" Value=\"b3be7044-086c-4329-9550-c647c98d92f0\" Type=\"ch.AlraBex.Lantaria.Common.Configuration.Sensors.Transducer\" /><Property Name=\"TransducerOption\" Value=\"f4cc8234-e252-4ade-95fc-533157d963f9\" Type=\"ch.AlraBex.Lantaria.Common.Sensors.TransducerOption\" /><Object Name=\"TransducerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /><Property Name=\"InputRange\" Value=\"-100;100;MillimeterPerSecond\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"OutputOffsetValue\" Value=\"-7.5;Volt\" Type=\"ch.AlraBex.Lantaria.PhysicalValue\" /><Property Name=\"OutputRange\" Value=\"-12.5;-2.5;Volt\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"Sensitivity\" Value=\"1;MillimeterPerSecond;50;Millivolt\" Type=\"ch.AlraBex.Lantaria.Sensitivity\" /></Object></Object>";

		private const string EMPTY_CONDITIONER_CONFIGURATION_INNER_XML = "<Object Name=\"ConditionerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration\"><Object Name=\"ConditionerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /></Object></Object>";

		public Convert3V3To3V4()
			: base(PackageIdentifier.Standard, new Version(3, 3), new Version(3, 4), DoUpdate)
		{
		}

		/// <summary>
		/// Only sensor configurations two levels below the BaseDevice root (root/Object/Object) are
		/// visited. Sensors whose conditioner has no nested Object are left untouched.
		/// </summary>
		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument doc = document.ToXmlDocument();
			XmlNodeList xmlNodeList = doc.SelectNodes("Lantaria.Configurations.Standard.BaseDevice/Object/Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SensorConfiguration']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					// Both children are looked up before any edit. A missing one throws, and
					// earlier sensors that were already rewritten in this XmlDocument are
					// discarded with it.
					XmlNode xmlNode = item.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration']");
					XmlNode xmlNode2 = item.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration']");
					if (xmlNode == null)
					{
						throw new InvalidOperationException("ConditionerConfiguration node is missing.");
					}
					if (xmlNode2 == null)
					{
						throw new InvalidOperationException("TransducerConfiguration node is missing.");
					}
					// A conditioner with at least one nested Object marks the old layout and
					// triggers the rewrite.
					if (xmlNode.SelectSingleNode("Object") != null)
					{
						item.RemoveChild(xmlNode);
						// XPath string comparison is case-sensitive, so this matches only a
						// Property whose Value is exactly this upper-case text. Any other spelling
						// falls through to the second check.
						if (xmlNode2.SelectSingleNode("Property[@Value='F5963BDD-535E-4F18-B004-187B6997A533']") != null)
						{
							// Current-output template. Worked example: an input range of ±100 mm/s
							// at 50 µA per mm/s gives ±5 mA around the 12 mA offset, which is the
							// 7 to 17 mA OutputRange.
							XmlDocumentFragment xmlDocumentFragment = doc.CreateDocumentFragment();
							xmlDocumentFragment.InnerXml = "<Object Name=\"TransducerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration\"><Property Name=\"Transducer\" Value=\"b3be7044-086c-4329-9550-c647c98d92f0\" Type=\"ch.AlraBex.Lantaria.Common.Configuration.Sensors.Transducer\" /><Property Name=\"TransducerOption\" Value=\"b066f711-4f70-41fa-bfc5-93326472b4a4\" Type=\"ch.AlraBex.Lantaria.Common.Sensors.TransducerOption\" /><Object Name=\"TransducerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /><Property Name=\"InputRange\" Value=\"-100;100;MillimeterPerSecond\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"OutputOffsetValue\" Value=\"12;Milliampere\" Type=\"ch.AlraBex.Lantaria.PhysicalValue\" /><Property Name=\"OutputRange\" Value=\"7;17;Milliampere\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"Sensitivity\" Value=\"1;MillimeterPerSecond;50;Microampere\" Type=\"ch.AlraBex.Lantaria.Sensitivity\" /></Object></Object>";
							item.AppendChild(xmlDocumentFragment);
						}
						else
						{
							// A transducer holding neither value is rejected, so the whole upgrade
							// fails rather than picking a template.
							if (xmlNode2.SelectSingleNode("Property[@Value='59D6D0DE-87A9-4C0F-A613-BB59125BA43D']") == null)
							{
								throw new InvalidOperationException("Invalid VE210 transducer configuration.");
							}
							// Voltage-output template. Worked example: ±100 mm/s at 50 mV per mm/s
							// gives ±5 V around the -7.5 V offset, which is the -12.5 to -2.5 V
							// OutputRange.
							XmlDocumentFragment xmlDocumentFragment2 = doc.CreateDocumentFragment();
							xmlDocumentFragment2.InnerXml = "<Object Name=\"TransducerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration\"><Property Name=\"Transducer\" Value=\"b3be7044-086c-4329-9550-c647c98d92f0\" Type=\"ch.AlraBex.Lantaria.Common.Configuration.Sensors.Transducer\" /><Property Name=\"TransducerOption\" Value=\"f4cc8234-e252-4ade-95fc-533157d963f9\" Type=\"ch.AlraBex.Lantaria.Common.Sensors.TransducerOption\" /><Object Name=\"TransducerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /><Property Name=\"InputRange\" Value=\"-100;100;MillimeterPerSecond\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"OutputOffsetValue\" Value=\"-7.5;Volt\" Type=\"ch.AlraBex.Lantaria.PhysicalValue\" /><Property Name=\"OutputRange\" Value=\"-12.5;-2.5;Volt\" Type=\"ch.AlraBex.Lantaria.PhysicalValueRange\" /><Property Name=\"Sensitivity\" Value=\"1;MillimeterPerSecond;50;Millivolt\" Type=\"ch.AlraBex.Lantaria.Sensitivity\" /></Object></Object>";
							item.AppendChild(xmlDocumentFragment2);
						}
						// xmlNode2 still refers to the old transducer node, so this removes the
						// old one even though a node with the same NodeType was just appended.
						item.RemoveChild(xmlNode2);
						// The conditioner is replaced by a template holding only
						// InputEqualsOutput=false. It is appended last, so the new transducer
						// comes before the new conditioner among the sensor's children.
						XmlDocumentFragment xmlDocumentFragment3 = doc.CreateDocumentFragment();
						xmlDocumentFragment3.InnerXml = "<Object Name=\"ConditionerConfiguration\" NodeType=\"Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration\"><Object Name=\"ConditionerParameters\" NodeType=\"Lantaria.Common.Sensors.LinearSignalConverterInputParameters\"><Property Name=\"InputEqualsOutput\" Value=\"false\" Type=\"System.Boolean\" /></Object></Object>";
						item.AppendChild(xmlDocumentFragment3);
					}
				}
			}
			return doc.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.4 to 3.5: appends a PhysicalUnit property to every object directly under the
	/// BaseDevice root, built from that object's first Sensitivity value.
	/// </summary>
	internal class Convert3V4To3V5 : GenericXmlUpgrade
	{
		public Convert3V4To3V5()
			: base(PackageIdentifier.Standard, new Version(3, 4), new Version(3, 5), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument doc = document.ToXmlDocument();
			XmlNodeList xmlNodeList = doc.SelectNodes("Lantaria.Configurations.Standard.BaseDevice/Object");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					// Stays empty when no Sensitivity property exists or its value does not split
					// into exactly three parts; the PhysicalUnit property is still added, with an
					// empty Value.
					string text = string.Empty;
					// The .// axis searches all descendants and takes the first match in document
					// order.
					string text2 = item.SelectSingleNode(".//Property[@Name='Sensitivity']")?.Attributes["Value"]?.Value;
					if (text2 != null)
					{
						// Worked example: "1;MillimeterPerSecond;Millivolt" has three parts, and
						// joining parts 0 and 2 gives "1;Millivolt". A four-part value such as
						// "1;MillimeterPerSecond;50;Millivolt" leaves the result empty.
						string[] array = text2.Split(';');
						if (array.Length == 3)
						{
							text = array[0] + ';' + array[2];
						}
					}
					// Existing PhysicalUnit properties are not checked for; each run appends a new
					// one.
					XmlElement xmlElement = doc.CreateElement("Property");
					xmlElement.SetAttribute("Name", "PhysicalUnit");
					xmlElement.SetAttribute("Value", text);
					xmlElement.SetAttribute("Type", "ch.AlraBex.Lantaria.PhysicalUnit");
					item.AppendChild(xmlElement);
				}
			}
			return doc.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.5 to 3.6: sets the DataRevisionIdentifier attribute of the root element to one
	/// fixed value for three kinds of document.
	/// </summary>
	internal class Convert3V5To3V6 : GenericXmlUpgrade
	{
		public Convert3V5To3V6()
			: base(PackageIdentifier.Standard, new Version(3, 5), new Version(3, 6), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument xmlDocument = document.ToXmlDocument();
			// The union matches only the root element, and only when it has one of these three
			// names; any other root gives an empty list and passes through unchanged.
			string xpath = "Lantaria.Configurations.Standard.BaseDevice|Lantaria.Configurations.Standard.ComputerDevice|Lantaria.Configurations.Standard.SensorResponse";
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes(xpath);
			if (xmlNodeList != null)
			{
				// Iterating as XmlElement works because the union selects only elements.
				foreach (XmlElement item in xmlNodeList)
				{
					XmlAttribute xmlAttribute = item.Attributes["DataRevisionIdentifier"];
					// The value is overwritten only when the attribute already exists; a root
					// without it does not get one.
					if (xmlAttribute != null)
					{
						xmlAttribute.Value = "55CD1A20-5A86-4ACC-9925-49BC6D077B2A";
					}
				}
			}
			return xmlDocument.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.6 to 3.7: removes some read-only flags, renames and retypes sensor-related
	/// objects, and regroups the measuring and conditioning parts of old transducer objects.
	/// </summary>
	internal class Convert3V6To3V7 : GenericXmlUpgrade
	{
		public Convert3V6To3V7()
			: base(PackageIdentifier.Standard, new Version(3, 6), new Version(3, 7), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument xmlDocument = document.ToXmlDocument();
			// The [last()] predicate applies to each parent's matching Property children. Worked
			// example: a parent with three Property elements marked AllowReadOnly='false' loses
			// only the third.
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("(Lantaria.Configurations.Standard.BaseDevice|Lantaria.Configurations.Standard.ComputerDevice)//Property[@AllowReadOnly='false'][last()]");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					if (item != null)
					{
						item.ParentNode?.RemoveChild(item);
					}
				}
			}
			// Objects named Conditioner and objects named Transducer, anywhere in the document,
			// are both renamed TransducerConfiguration.
			XmlNodeList xmlNodeList2 = xmlDocument.SelectNodes("//Object[@Name='Conditioner'] | //Object[@Name='Transducer']");
			if (xmlNodeList2 != null)
			{
				foreach (XmlNode item2 in xmlNodeList2)
				{
					if (item2?.Attributes != null)
					{
						item2.Attributes["Name"].Value = "TransducerConfiguration";
					}
				}
			}
			// Objects named TransducerParameters and, in the next loop, ConditionerParameters both
			// get the linear converter input NodeType.
			XmlNodeList xmlNodeList3 = xmlDocument.SelectNodes("//Object[@Name='TransducerParameters']");
			if (xmlNodeList3 != null)
			{
				foreach (XmlNode item3 in xmlNodeList3)
				{
					if (item3?.Attributes != null)
					{
						item3.Attributes["NodeType"].Value = "Lantaria.Common.Sensors.LinearSignalConverterInputParameters";
					}
				}
			}
			XmlNodeList conditionerParametersNodeList = xmlDocument.SelectNodes("//Object[@Name='ConditionerParameters']");
			if (conditionerParametersNodeList != null)
			{
				foreach (XmlNode conditionerParametersNode in conditionerParametersNodeList)
				{
					if (conditionerParametersNode?.Attributes != null)
					{
						conditionerParametersNode.Attributes["NodeType"].Value = "Lantaria.Common.Sensors.LinearSignalConverterInputParameters";
					}
				}
			}
			// Old transducer objects identified by their namespaced NodeType are renamed
			// SensorConfiguration, and their nested parameters are regrouped below.
			XmlNodeList xmlNodeList4 = xmlDocument.SelectNodes("//Object[@NodeType='ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.Transducer']");
			if (xmlNodeList4 != null)
			{
				foreach (XmlNode item4 in xmlNodeList4)
				{
					if (item4?.Attributes != null)
					{
						item4.Attributes["Name"].Value = "SensorConfiguration";
						foreach (XmlNode item5 in item4.SelectNodes("Object[@NodeType='ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerParameters']"))
						{
							if (item5?.Attributes != null)
							{
								// The NodeType is rewritten before the parent check, so this
								// change is kept even when the regrouping below is skipped.
								item5.Attributes["NodeType"].Value = "Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerParameters";
								XmlNode parentNode = item4.ParentNode;
								if (parentNode == null)
								{
									continue;
								}
								// Two new objects, both named Transducer. The first receives the
								// moved elements and is attached as a sibling of the sensor. The
								// second holds one Property per moved element, carrying only its
								// Name, and goes inside the parameters object.
								XmlElement xmlElement = xmlDocument.CreateElement("Object");
								xmlElement.SetAttribute("Name", "Transducer");
								XmlElement xmlElement2 = xmlDocument.CreateElement("Object");
								xmlElement2.SetAttribute("Name", "Transducer");
								XmlNode xmlNode = item5.SelectSingleNode("Object[@Name='Measuring']");
								if (xmlNode != null)
								{
									// ToArray takes a snapshot because AppendChild moves each
									// element out of ChildNodes. Iterating the live list instead
									// would shift it and skip elements.
									foreach (XmlElement item6 in xmlNode.ChildNodes.OfType<XmlElement>().ToArray())
									{
										if (item6?.Attributes != null)
										{
											// Appending a node that is already in the tree moves
											// it, so Measuring is empty by the time it is removed.
											xmlElement.AppendChild(item6);
											XmlAttribute xmlAttribute = item6.Attributes["Name"];
											XmlElement newChild = xmlDocument.CreateElement("Property");
											newChild.SetAttribute("Name", xmlAttribute.Value);
											xmlElement2.AppendChild(newChild);
										}
									}
									item5.RemoveChild(xmlNode);
								}
								XmlNode xmlNode2 = item5.SelectSingleNode("Object[@Name='Conditioning']");
								if (xmlNode2 != null)
								{
									// Conditioning children are appended after the Measuring
									// children, so the sibling object lists the measuring elements
									// first.
									foreach (XmlElement item7 in xmlNode2.ChildNodes.OfType<XmlElement>().ToArray())
									{
										if (item7?.Attributes != null)
										{
											xmlElement.AppendChild(item7);
											XmlAttribute xmlAttribute2 = item7.Attributes["Name"];
											XmlElement newChild2 = xmlDocument.CreateElement("Property");
											newChild2.SetAttribute("Name", xmlAttribute2.Value);
											xmlElement2.AppendChild(newChild2);
										}
									}
									item5.RemoveChild(xmlNode2);
								}
								item5.AppendChild(xmlElement2);
								// Worked example: Measuring holds A and B, and Conditioning holds
								// C. The sensor gets a sibling Transducer object containing A, B
								// and C, and the parameters object gains a Transducer object with
								// Property elements named A, B and C.
								parentNode.AppendChild(xmlElement);
							}
						}
					}
				}
			}
			return xmlDocument.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.7 to 3.8: removes ElectricalOffsetValue from the conditioner parameters of each
	/// sensor and, in most cases, adds an OutputOffsetValue property to the sensor's transducer
	/// parameters.
	/// </summary>
	internal class Convert3V7To3V8 : GenericXmlUpgrade
	{
		public Convert3V7To3V8()
			: base(PackageIdentifier.Standard, new Version(3, 7), new Version(3, 8), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument xmlDocument = document.ToXmlDocument();
			// Every sensor configuration anywhere is visited. Each one must have transducer
			// parameters, an ElectricalOffsetValue with a Value, and the nested parameters value
			// read below, otherwise the upgrade throws.
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SensorConfiguration']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					XmlNode xmlNode = item.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerParameters']");
					if (xmlNode == null)
					{
						throw new InvalidOperationException("TransducerParameters node not found!");
					}
					XmlNode xmlNode2 = item.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration']/Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerParameters']/Property[@Name='ElectricalOffsetValue']");
					string text = xmlNode2?.Attributes?["Value"]?.Value;
					if (text == null)
					{
						throw new InvalidOperationException("ElectricalOffsetValue value not found!");
					}
					// The Value attribute read from the nested linear converter object decides
					// which branch runs below.
					string text2 = item.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration']/Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerParameters']/Object[@NodeType='Lantaria.Common.Sensors.LinearSignalConverterInputParameters']")?.Attributes?["Value"]?.Value;
					if (text2 == null)
					{
						throw new InvalidOperationException("ConditionerParameters type not found!");
					}
					// The old offset property is removed before branching; its text has already
					// been captured in text.
					xmlNode2.ParentNode.RemoveChild(xmlNode2);
					// Non-null when a Measuring object already holds linear converter parameters;
					// each branch uses this differently.
					XmlNode xmlNode3 = item.SelectSingleNode("Object[@Name='Measuring']/Object[@NodeType='Lantaria.Common.Sensors.LinearSignalConverterInputParameters']");
					if (text2 == "Lantaria.Common.Sensors.TransducerParameters")
					{
						XmlNode xmlNode4 = item.SelectSingleNode("Object[@Name='Transducer']");
						if (xmlNode4?.Attributes?["Value"]?.Value == null)
						{
							throw new InvalidOperationException("Transducer name value not found!");
						}
						XmlNode xmlNode5 = item.SelectSingleNode("Object[@Name='Transducer']/Property[@Name='Transducer']");
						string text3 = xmlNode5?.Attributes?["Value"]?.Value;
						if (text3 == null)
						{
							throw new InvalidOperationException("Transducer guid value not found!");
						}
						string text4;
						// Worked example: the first accepted GUID is kept and gets the
						// current-loop label. Either of the two other accepted GUIDs is rewritten
						// to the second one and gets the constant label. Any other GUID throws.
						if (text3 == "b3be7044-086c-4329-9550-c647c98d92f0")
						{
							xmlNode4.Attributes["Value"].Value = "TransducerConfiguration";
							xmlNode5.Attributes["Value"].Value = "b3be7044-086c-4329-9550-c647c98d92f0";
							text4 = "LSC1-4-20mA";
						}
						else
						{
							if (!(text3 == "b45be970-f771-41f2-8778-2352e5a70526") && !(text3 == "b27984cc-1de0-4b8a-aa51-d7ed29d72041"))
							{
								throw new InvalidOperationException("Unknown Transducer guid.");
							}
							xmlNode4.Attributes["Value"].Value = "TransducerConfiguration";
							xmlNode5.Attributes["Value"].Value = "b27984cc-1de0-4b8a-aa51-d7ed29d72041";
							text4 = "LSC1-constant";
						}
						// The label becomes the OutputOffsetValue only when no Measuring
						// parameters exist; otherwise the label goes unused and the old electrical
						// offset is simply dropped.
						if (xmlNode3 == null)
						{
							CreateOutputOffsetValueNode(xmlDocument, text4, xmlNode);
						}
					}
					else
					{
						// For any other parameter type, Measuring parameters must be absent, and
						// the old electrical offset text is copied unchanged into
						// OutputOffsetValue.
						if (xmlNode3 != null)
						{
							throw new InvalidOperationException("Unexpected LinearConditioner NodeType encounted");
						}
						CreateOutputOffsetValueNode(xmlDocument, text, xmlNode);
					}
				}
			}
			return xmlDocument.ToXDocument();
		}

		/// <summary>
		/// Appends a PhysicalValue property named OutputOffsetValue to the given parameters node.
		/// The value string is stored without parsing, and both callers pass the transducer
		/// parameters node found in DoUpdate.
		/// </summary>
		private static void CreateOutputOffsetValueNode(XmlDocument xmlDocument, string electricalOffsetValue, XmlNode parametersNode)
		{
			XmlElement xmlElement = xmlDocument.CreateElement("Property");
			xmlElement.SetAttribute("Name", "OutputOffsetValue");
			xmlElement.SetAttribute("Value", electricalOffsetValue);
			xmlElement.SetAttribute("Type", "ch.AlraBex.Lantaria.PhysicalValue");
			parametersNode.AppendChild(xmlElement);
		}
	}
	/// <summary>
	/// Step from 3.8 to 3.9: drops the transducer's OutputOffsetValue for sensors whose transducer
	/// GUID is one of five listed values.
	/// </summary>
	internal class Convert3V8To3V9 : GenericXmlUpgrade
	{
		public Convert3V8To3V9()
			: base(PackageIdentifier.Standard, new Version(3, 8), new Version(3, 9), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			XmlDocument xmlDocument = document.ToXmlDocument();
			// The match starts at the conditioner parameters, and the next query climbs two levels
			// back to the sensor to find its sibling transducer configuration.
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SensorConfiguration']/Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerConfiguration']/Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.ConditionerParameters']");
			if (xmlNodeList != null)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					XmlNode xmlNode = item.SelectSingleNode("../../Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerConfiguration']");
					if (xmlNode == null)
					{
						throw new InvalidOperationException("TransducerConfiguration node not found.");
					}
					string text = xmlNode.SelectSingleNode("Property[@Name='Transducer']")?.Attributes?["Value"]?.Value;
					if (text == null)
					{
						throw new InvalidOperationException("TransducerGuid node not found.");
					}
					// new Guid throws FormatException on text that is not a GUID. Comparing Guid
					// values ignores letter case and formatting, unlike the string checks in the
					// earlier steps.
					Guid transducerGuid = new Guid(text);
					if (object.Equals(transducerGuid, new Guid("b3be7044-086c-4329-9550-c647c98d92f0")) || object.Equals(transducerGuid, new Guid("b27984cc-1de0-4b8a-aa51-d7ed29d72041")) || object.Equals(transducerGuid, new Guid("b45be970-f771-41f2-8778-2352e5a70526")) || object.Equals(transducerGuid, new Guid("bb51ae15-4f0b-45d7-8003-e11841b60723")) || object.Equals(transducerGuid, new Guid("9cc475b5-9ba9-4a80-b709-e200b59b06e5")))
					{
						XmlNode xmlNode2 = xmlNode.SelectSingleNode("Object[@NodeType='Lantaria.Common.Configuration.Sensors.ComponentConfiguration.TransducerParameters']");
						if (xmlNode2 == null)
						{
							throw new InvalidOperationException("TransducerParameters node not found.");
						}
						// For the listed GUIDs a missing offset is an error; sensors with other
						// GUIDs keep their offset and are not checked.
						XmlNode xmlNode3 = xmlNode2.SelectSingleNode("Object[@NodeType='Lantaria.Common.Sensors.TransducerParameters']/Property[@Name='OutputOffsetValue']");
						if (xmlNode3?.Attributes?["Value"]?.Value == null)
						{
							throw new InvalidOperationException("TransducerOutputOffset node not found.");
						}
						xmlNode3.ParentNode.RemoveChild(xmlNode3);
					}
				}
			}
			return xmlDocument.ToXDocument();
		}
	}
	/// <summary>
	/// Step from 3.9 to 3.10: passes a fixed list of property type-name modifications to the shared
	/// helper.
	/// </summary>
	internal class Convert3V9To3V10 : GenericXmlUpgrade
	{
		public Convert3V9To3V10()
			: base(PackageIdentifier.Standard, new Version(3, 9), new Version(3, 10), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			// Five entries. The first and last pair an expression-of-formula type name, with and
			// without version details, with the plain formula interface name. The middle three
			// take only a dictionary type name.
			List<XmlPropertyModification> typeModifications = new List<XmlPropertyModification>
			{
				new XmlPropertyTypeModification("System.Linq.Expressions.Expression`1[[Lantaria.Mathematic.Formula.IFormula, Lantaria.Mathematic.Formula, Version=7.5.0.9119, Culture=neutral, PublicKeyToken=null]]", "Lantaria.Mathematic.Formula.IFormula"),
				new XmlPropertyTypeModification("System.Collections.Generic.Dictionary`2[[System.Guid],[System.Linq.Expressions.Expression`1[[Lantaria.Mathematic.Formula.IFormula, Lantaria.Mathematic.Formula, Version=7.5.0.9119, Culture=neutral, PublicKeyToken=null]], System.Linq.Expressions, Version=4.1.1.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a]], System.Private.CoreLib, Version=6.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e"),
				new XmlPropertyTypeModification("System.Collections.Generic.Dictionary`2[[System.Guid],[System.Linq.Expressions.LambdaExpression, System.Linq.Expressions, Version=4.1.1.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a]], System.Private.CoreLib, Version=6.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e"),
				new XmlPropertyTypeModification("System.Collections.Generic.Dictionary`2[[System.String],[System.Linq.Expressions.Expression`1[[Lantaria.Mathematic.Formula.IFormula, Lantaria.Mathematic.Formula, Version=7.5.0.9119, Culture=neutral, PublicKeyToken=null]], System.Linq.Expressions, Version=4.1.1.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a]], System.Private.CoreLib, Version=6.0.0.0, Culture=neutral, PublicKeyToken=7cec85d7bea7798e"),
				new XmlPropertyTypeModification("System.Linq.Expressions.Expression`1[[Lantaria.Mathematic.Formula.IFormula, Lantaria.Mathematic.Formula]]", "Lantaria.Mathematic.Formula.IFormula")
			};
			SerializationConversionHelper.ApplyPropertyModifications(document, typeModifications);
			// Any value returned by the helper is not used; the instance passed in is returned as
			// is.
			return document;
		}
	}
	/// <summary>
	/// Step from 3.10 to 3.11: passes seven object modifications to the shared helper.
	/// </summary>
	internal class Convert3V10To3V11 : GenericXmlUpgrade
	{
		public Convert3V10To3V11()
			: base(PackageIdentifier.Standard, new Version(3, 10), new Version(3, 11), DoUpdate)
		{
		}

		private static XDocument DoUpdate(XDocument document)
		{
			// Three identifier modifications, each keyed by text ending in a colon and each with a
			// factory that yields a new GUID string per call. Four NodeType modifications, each
			// with null as the third argument.
			List<XmlObjectModification> list = new List<XmlObjectModification>
			{
				new XmlObjectNodeIdentifierModification("Indicator:", () => Guid.NewGuid().ToString()),
				new XmlObjectNodeIdentifierModification("DelayFilterConfiguration:", () => Guid.NewGuid().ToString()),
				new XmlObjectNodeIdentifierModification("FunctionGeneratorConfiguration:", () => Guid.NewGuid().ToString()),
				new XmlObjectNodeTypeModification("Object", "Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SensorConfiguration", null),
				new XmlObjectNodeTypeModification("Indicator:", "Lantaria.Common.Configuration.Sensors.ComponentConfiguration.IndicatorConfiguration", null),
				new XmlObjectNodeTypeModification("DelayFilterConfiguration:", "Lantaria.Common.Configuration.Sensors.ComponentConfiguration.InputFilterConfiguration", null),
				new XmlObjectNodeTypeModification("FunctionGeneratorConfiguration:", "Lantaria.Common.Configuration.Sensors.ComponentConfiguration.SignalConfiguration", null)
			};
			// The GUID factories make the result differ on every run. The same input instance is
			// returned after the helper call.
			SerializationConversionHelper.ApplyObjectModifications(document, list);
			return document;
		}
	}
}
