/*
 * Upgrades stored DmsDevice package configuration XML from older schema versions.
 * GetPackagesUpgrades returns the upgrade objects in version order. The explicitly versioned
 * entries link end to end from 1.0 to 2.9, and four standalone converter objects follow them. Each
 * hand-written Convert method turns the XDocument into an XmlDocument, edits that document in
 * place through XPath queries, and turns it back. Steps for 1.x address paths under
 * PackageConfiguration, while the later ones address Configuration/Components. The helpers further
 * down build the new elements, attributes and ids that several steps insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	/// <summary>
	/// Holds only static members; the readonly type table at the bottom is the one piece of shared
	/// state, and the steps only read it.
	/// </summary>
	static internal class SerializationVersionConversions
	{
		private const String PACKAGE_NAME = "DmsDevice";

		/// <summary>
		/// Drops each Channel element that sits directly under a Block; blocks without channels
		/// come back unchanged.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V0To1V1(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();
			// The path is relative to the document node, so it matches only when
			// PackageConfiguration is the root element; the same holds for every
			// PackageConfiguration query in this class.
			var blocks = classicXml.SelectNodes($"PackageConfiguration/Blocks/Block");
			if (blocks != null)
			{
				foreach (XmlNode block in blocks)
				{
					var channel = block.SelectNodes($"Channel");
					if (channel != null)
					{
						foreach (XmlNode chan in channel)
						{
							// Removing the child detaches it together with its whole subtree,
							// while the block's other children keep their order.
							block.RemoveChild(chan);
						}
					}
				}
			}
			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Renames channel types: each occurrence of Channel_Svc inside a channel's Type attribute
		/// becomes Channel_Vmf, so a Type of Dms.Channel_Svc turns into Dms.Channel_Vmf and types
		/// without the text stay as they are.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V1To1V2(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();

			var channel = classicXml.SelectNodes($"PackageConfiguration/Channels/Channel");
			if (channel != null)
			{
				foreach (XmlNode xmlNode in channel)
				{
					// Only the attribute collection is null-checked, so every Channel here is
					// expected to carry a Type attribute before its Value is read.
					if (xmlNode.Attributes != null && xmlNode.Attributes["Type"].Value.Contains("Channel_Svc"))
					{
						var type = xmlNode.Attributes["Type"].Value;
						xmlNode.Attributes["Type"].Value = type.Replace("Channel_Svc", "Channel_Vmf");
					}
				}
			}


			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Replaces the measure type IAS with BPV on each axis of each channel. The comparison is
		/// exact and case-sensitive, so ias, or IAS with surrounding spaces, stays unchanged.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V2To1V3(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();

			var measureType = classicXml.SelectNodes($"PackageConfiguration/Channels/Channel/Axes/Axis/MeasureType");
			if (measureType != null)
			{
				// The cast to XmlElement holds because a plain name step in XPath selects only
				// element nodes.
				foreach (XmlElement xmlNode in measureType)
				{
					if (xmlNode.InnerText == "IAS") xmlNode.InnerText = "BPV";
				}
			}

			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Reworks each channel-like child of Channels. The channel-level Configuration text moves
		/// into each of its data blocks, generic element names are renamed by text replacement, and
		/// each scaling Direction wrapper is flattened. Obsolete data block children are dropped,
		/// and a ReadingSizeReference is turned into a ReadingSize element.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V3To1V4(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();

			// contains(name(),'Channel') matches any element name holding that text, so Channel,
			// DmsChannel and similar siblings are all processed.
			var channelsAndAxis = classicXml.SelectNodes($"PackageConfiguration/Channels/*[contains(name(),'Channel')]");
			if (channelsAndAxis != null)
			{
				foreach (XmlNode chanlOrAxisNode in channelsAndAxis)
				{
					if (chanlOrAxisNode == null) continue;

					// Stays empty when the channel has no Configuration child, in which case each
					// data block below still receives a Configuration element, with empty text.
					var configuration = "";
					if (chanlOrAxisNode["Configuration"] != null)
					{
						configuration = chanlOrAxisNode["Configuration"].InnerText;

						// The element is taken out before the text replacements run, so those
						// replacements never act on it and it no longer exists at channel level.
						chanlOrAxisNode.RemoveChild(chanlOrAxisNode["Configuration"]);
					}

					// Each statement serializes the children to a string, replaces every
					// occurrence of the pattern, and parses the result back as new child nodes.
					// Node references taken before this point therefore no longer sit in the tree.
					// Matching is raw text, so attribute values or text content holding a pattern
					// are changed as well.
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("GenericRef gapRef=", "BoolRef gapRef=");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!GenericState", "BoolState");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!GenericValue", "BoolValue");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!SingularGeneric", "CustomeFunctionValue");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("PackageReference !!%%!!xAxisGenericRef", "PackageReference xAxisBoolRef");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("CollectionReference !!%%!!yAxisCollectionRef", "CollectionReference yAxisCollectionRef");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("PackageReference !!%%!!zAxisGenericRef", "PackageReference zAxisBoolRef");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!Reference", "PackageReference");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!CollectionReference", "CollectionReference");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!GenericCollection", "BoolCollection");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!GenericArray", "BoolArray");
					chanlOrAxisNode.InnerXml = chanlOrAxisNode.InnerXml.Replace("!!%%!!CollRef", "CollectionReference");

					// Queried after the rewrites so it works on the reparsed children.
					var scaling = chanlOrAxisNode.SelectNodes($"Scalings/Scaling");
					if (scaling != null)
					{
						foreach (XmlNode sc in scaling)
						{
							if (sc == null) continue;

							// Only the first Direction is handled. Example:
							// <Scaling><Factor>2</Factor><Direction><Up/></Direction></Scaling>
							// becomes <Scaling><Up/><Factor>2</Factor></Scaling>, because the
							// wrapper goes and its content is placed before the remaining
							// children.
							var val = sc.SelectSingleNode($"Direction");
							if (val != null)
							{
								var newVal = val.InnerXml;
								sc.RemoveChild(val);
								sc.InnerXml = newVal + sc.InnerXml;
							}
						}
					}

					var channelAxesData = chanlOrAxisNode.SelectNodes($"DataBlocks/DataBlock");
					if (channelAxesData != null)
					{
						foreach (XmlNode block in channelAxesData)
						{
							if (block == null) continue;

							// A new element is created for each block because a node has one
							// parent; appending one shared node again would move it out of the
							// previous block.
							var direction = classicXml.CreateElement("Configuration");
							direction.InnerText = configuration;
							block.AppendChild(direction);


							// These children are dropped with no replacement. The string indexer
							// returns only the first child of a name, so one element per name is
							// removed.
							foreach (var name in new[] { "SelectionData", "FilteringData", "ContentInformationData" })
							{
								if (block[name] != null)
								{
									block.RemoveChild(block[name]);
								}
							}

							// The reference name is converted and appended as ReadingSize after
							// the new Configuration element, at the end of the block.
							if (block["ReadingSizeReference"] != null)
							{

								var val = block["ReadingSizeReference"].InnerText;
								block.RemoveChild(block["ReadingSizeReference"]);
								direction = classicXml.CreateElement("ReadingSize");
								direction.InnerText = ConvertDigitalDataType(val);
								block.AppendChild(direction);
							}
						}
					}
				}
			}

			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Maps the two known reading-size reference names to DigitalDataType member names, for
		/// example ReadingSizeInBytesRef gives the text UInt32. Any other input, including null,
		/// falls to the default branch and is returned unchanged.
		/// </summary>
		private static string ConvertDigitalDataType(string dataType)
		{
			switch (dataType)
			{
				case "ReadingSizeInBytesCollRef":
					return DigitalDataType.UInt16.ToString();
				case "ReadingSizeInBytesRef":
					return DigitalDataType.UInt32.ToString();
				default:
					return dataType;
			}
		}

		/// <summary>
		/// Adds two generated processing blocks to each DmsChannel directly under Channels. The
		/// voltage block is appended first and the temperature block second, so they end the
		/// channel in that order. The id provider is fetched once before the loop, and that same
		/// object is passed to every block and entity built in this step.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V4To1V5(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();
			var dmsChannelsAndAxis = classicXml.SelectNodes($"PackageConfiguration/Channels/DmsChannel");
			if (dmsChannelsAndAxis != null)
			{
				var intIdProvider = LantariaSerializationVersionConversions.GetIntIdProvider(classicXml);

				foreach (XmlNode chanlOrAxisNode in dmsChannelsAndAxis)
				{
					chanlOrAxisNode.AppendChild(GetNewVoltageProcessingBlock(intIdProvider, classicXml));
					chanlOrAxisNode.AppendChild(GetNewTemperatureProcessingBlock(intIdProvider, classicXml));
				}
			}
			return classicXml.ToXDocument();
		}
		/// <summary>
		/// Builds the block typed DMX_TEMPERATURE_DATA, with one data entity for each value in the
		/// temperature block's serialization names; the voltage variant below differs only in type
		/// and name source.
		/// </summary>
		private static System.Xml.XmlNode GetNewTemperatureProcessingBlock(IntIdProvider intIdProvider, System.Xml.XmlDocument configuration)
		{
			const string processingBlockType = "DMX_TEMPERATURE_DATA";
			return GetDeviceProcessingBlock(intIdProvider, configuration, processingBlockType, DmsXtranTemperatureProcessingBlock.SerializationNames.Values);
		}

		private static System.Xml.XmlNode GetNewVoltageProcessingBlock(IntIdProvider intIdProvider, System.Xml.XmlDocument configuration)
		{
			const string processingBlockType = "DMX_MEMORY_SERIF_DATA";
			return GetDeviceProcessingBlock(intIdProvider, configuration, processingBlockType, DmsXtranVoltageProcessingBlock.SerializationNames.Values);
		}

		/// <summary>
		/// Returns a detached DmsProcessingBlock owned by the given document. It carries a fresh
		/// Guid attribute, the given Type attribute and an Id child, followed by one data entity
		/// per name in enumeration order. The block takes its id before its entities, so if the
		/// provider returns 10, 11 and 12 in turn, the block gets 10 and two entities get 11 and
		/// 12.
		/// </summary>
		private static System.Xml.XmlNode GetDeviceProcessingBlock(IntIdProvider intIdProvider, System.Xml.XmlDocument configuration, string processingBlockType, IEnumerable<String> dataEntitiesNames)
		{
			var storageProcessingBlock = configuration.CreateElement("DmsProcessingBlock");
			if (storageProcessingBlock == null) throw new ArgumentException("Unable to create the new element 'DmsProcessingBlock'", nameof(configuration));

			var dataEntityGuidAttribute = configuration.CreateAttribute("Guid");
			dataEntityGuidAttribute.Value = Guid.NewGuid().ToString();
			storageProcessingBlock.Attributes?.Append(dataEntityGuidAttribute);

			var dataEntityTypeAttribute = configuration.CreateAttribute("Type");
			dataEntityTypeAttribute.Value = processingBlockType;
			storageProcessingBlock.Attributes?.Append(dataEntityTypeAttribute);

			var idNode = configuration.CreateElement("Id");
			idNode.InnerXml = intIdProvider.GetId().ToString();
			storageProcessingBlock.AppendChild(idNode);

			foreach (var serializationName in dataEntitiesNames)
			{
				var dataEntity = CreateDataEntity(intIdProvider, configuration, serializationName);
				storageProcessingBlock.AppendChild(dataEntity);
			}

			return storageProcessingBlock;
		}

		/// <summary>
		/// Builds one entity typed StorageDataEntity. It has its own Guid and one provider id,
		/// Activation set to ENABLED, empty SourceConditions and
		/// SourceConditionsCombinationOperator elements, and a Destination typed
		/// PersistantStoreDataEntity with a separate Guid.
		/// </summary>
		private static System.Xml.XmlNode CreateDataEntity(IntIdProvider intIdProvider, System.Xml.XmlDocument configuration, string dataEntitySerializationName)
		{
			// The serialization name becomes the element name, so it must be a valid XML name or
			// CreateElement throws.
			var dataEntity = configuration.CreateElement(dataEntitySerializationName);

			var dataEntityGuidAttribute = configuration.CreateAttribute("Guid");
			dataEntityGuidAttribute.Value = Guid.NewGuid().ToString();
			dataEntity.Attributes?.Append(dataEntityGuidAttribute);

			var dataEntityTypeAttribute = configuration.CreateAttribute("Type");
			dataEntityTypeAttribute.Value = "StorageDataEntity";
			dataEntity.Attributes?.Append(dataEntityTypeAttribute);

			var idNode = configuration.CreateElement("Id");
			idNode.InnerXml = intIdProvider.GetId().ToString();
			dataEntity.AppendChild(idNode);

			var activation = configuration.CreateElement("Activation");
			activation.InnerXml = "ENABLED";
			dataEntity.AppendChild(activation);
			dataEntity.AppendChild(configuration.CreateElement("SourceConditions"));
			dataEntity.AppendChild(configuration.CreateElement("SourceConditionsCombinationOperator"));

			var destinationBlock = configuration.CreateElement("Destination");
			var destinationGuidAttribute = configuration.CreateAttribute("Guid");
			destinationGuidAttribute.Value = Guid.NewGuid().ToString();
			destinationBlock.Attributes?.Append(destinationGuidAttribute);
			var destinationTypeAttribute = configuration.CreateAttribute("Type");
			destinationTypeAttribute.Value = "PersistantStoreDataEntity";
			destinationBlock.Attributes?.Append(destinationTypeAttribute);
			dataEntity.AppendChild(destinationBlock);

			return dataEntity;
		}

		/// <summary>
		/// Swaps Dmx prefixes for Dms in block types using the table at the end of the class. Every
		/// entry is tried on the current value, so Dmx_Block_Reader becomes Dms_Block_Reader, and a
		/// value holding several keys gets each of them replaced.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V5To1V6(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();
			var blocks = classicXml.SelectNodes($"PackageConfiguration/Blocks/Block");
			if (blocks != null)
			{
				foreach (XmlNode block in blocks)
				{
					if (block.Attributes != null)
					{
						foreach (var keyValuePair in m_typeReplacementV5ToV6)
						{
							// Value is read afresh on every pass, so a replacement made for an
							// earlier entry is already visible when the next key is tested.
							if (block.Attributes["Type"].Value.Contains(keyValuePair.Key))
							{
								var type = block.Attributes["Type"].Value;
								block.Attributes["Type"].Value = type.Replace(keyValuePair.Key, keyValuePair.Value);
							}
						}
					}
				}
			}
			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Replaces each top-level MonitoredMachine with a MonitoredProcessingBlock that carries a
		/// processing block's Guid. The machine's Guid is first looked up among MMS elements.
		/// Failing that, a DmsChannel with that Guid receives a new MEASUREMENT_MODEL container
		/// holding a generated CASING_VIBRATION block, which reuses the machine's Guid. The first
		/// ProcessingBlock at the chosen location supplies the Guid for the replacement.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V6To1V7(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();
			// These machines sit directly under the root, so the parent taken below is the root
			// element, and the replacement is appended there.
			var monitoredMachines = classicXml.SelectNodes($"PackageConfiguration/MonitoredMachine");
			if (monitoredMachines != null)
			{
				foreach (XmlNode machine in monitoredMachines)
				{
					var channelReferenceAttribute = machine.Attributes?["Guid"];
					if (channelReferenceAttribute != null)
					{
						var channelReference = channelReferenceAttribute.Value;
						var parentMachine = machine.ParentNode;
						if (parentMachine != null)
						{
							// The machine is detached before the lookups, and parentMachine keeps
							// the place where the replacement element is appended at the end.
							parentMachine.RemoveChild(machine);
							// The Guid is inserted between single quotes, so MMS and DmsChannel
							// elements match only on an exactly equal Guid attribute.
							var mms = classicXml.SelectNodes($"PackageConfiguration/MMS[@Guid='{channelReference}']");
							XmlNode backUpLocation = null;
							if (mms != null && mms.Count > 0)
							{
								// The location becomes the MMS element's parent, the root, so the
								// later ProcessingBlock query searches children of the root, not
								// of the MMS element.
								backUpLocation = mms[0].ParentNode;
							}
							else
							{
								var dms = classicXml.SelectNodes($"PackageConfiguration/DmsChannel[@Guid='{channelReference}']");
								if (dms != null && dms.Count > 0)
								{
									var dmsChan = dms[0];
									// The new container is appended as the last child of the
									// matching channel and receives its Guid and Type before the
									// template is loaded.
									backUpLocation = classicXml.CreateElement("ProcessingBlocks");
									dmsChan.AppendChild(backUpLocation);
									var guid = classicXml.CreateAttribute("Guid");
									guid.Value = System.Guid.NewGuid().ToString();
									var typeAtt = classicXml.CreateAttribute("Type");
									typeAtt.Value = "MEASUREMENT_MODEL";
									backUpLocation.Attributes?.Append(guid);
									backUpLocation.Attributes?.Append(typeAtt);
									// Each Id and MaximumObservationTimeInSeconds in the template
									// takes the next number from this provider, in left-to-right
									// text order, so the template draws five numbers. The block's
									// own Guid is the machine's, so the reference written later
									// points back to that value.
									var intIdProvider = LantariaSerializationVersionConversions.GetIntIdProvider(classicXml);
									var conf = @"<ProcessingBlock Guid=""" + channelReference +
											   @""" Type=""CASING_VIBRATION"">
                                                    <Id>" + intIdProvider.GetId() + @"</Id>
                                                    <Activation>ENABLED</Activation>
                                                    <SourceConditions Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <SourceConditionsCombinationOperator Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <CorrectedReadings Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <ExceedingLevelAlertIds Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <ExceedingLevelAlertIds Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <ExceedingPredictionLevelAlertIds Guid=""" +
											   Guid.NewGuid() + @""" />
                                                    <PredictionLevelEvaluation Guid=""" +
											   Guid.NewGuid() + @""">
                                                        <Destinations Guid=""" +
											   Guid.NewGuid() + @""">
		                                                        <Id>" +
											   intIdProvider.GetId() + @"</Id>
		                                                        <Destination Guid=""" +
											   Guid.NewGuid() + @""">
		                                                            <Id>" +
											   intIdProvider.GetId() + @"</Id>
		                                                            <MaximumObservationTimeInSeconds>" +
											   intIdProvider.GetId() + @"</MaximumObservationTimeInSeconds>
		                                                        </Destination>
		                                                        <MaximumObservationTimeInSeconds>" +
											   intIdProvider.GetId() + @"</MaximumObservationTimeInSeconds>
		                                                    </Destinations>
                                                    </PredictionLevelEvaluation>
                                                </ProcessingBlock>";
									// Assigning InnerXml parses the template into the container,
									// which lets the ProcessingBlock query just below find the new
									// block.
									backUpLocation.InnerXml = conf;
								}
							}

							// When neither lookup matched, the location stays null and nothing is
							// appended, so the machine leaves the document without a replacement.
							var blocks = backUpLocation?.SelectNodes("ProcessingBlock");
							if (blocks != null && blocks.Count > 0)
							{
								// Only the first ProcessingBlock is taken, even where the location
								// holds several.
								XmlNode selectedBlock = blocks[0];
								if (selectedBlock.Attributes != null)
								{
									var blockId = selectedBlock.Attributes["Guid"];
									XmlElement errNode = classicXml.CreateElement("MonitoredProcessingBlock");
									var newMachinegGuid = classicXml.CreateAttribute("Guid");
									newMachinegGuid.Value = blockId.Value;
									errNode.Attributes.Append(newMachinegGuid);
									parentMachine.AppendChild(errNode);
								}
							}
						}
					}
				}
			}
			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Retypes each top-level ExceedingPredictionLevelEvaluation and every InfluenceDictionary
		/// entry under it, and swaps each entry's Key and Value children for EnumKey and EnumValue
		/// elements that hold the same text.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert1V7To1V8(System.Xml.Linq.XDocument document)
		{
			var classicXml = document.ToXmlDocument();
			var eps = classicXml.SelectNodes("PackageConfiguration/ExceedingPredictionLevelEvaluation");
			if (eps != null)
			{
				foreach (XmlNode ep in eps)
				{
					if (ep.Attributes != null)
					{
						ep.Attributes["Type"].Value = "EXCEEDING_PREDICTION_LEVEL_EVALUATION";
						var influenceDictionates = ep.SelectNodes("InfluenceDictionaries/InfluenceDictionary");
						if (influenceDictionates != null)
						{
							foreach (XmlNode infDic in influenceDictionates)
							{
								if (infDic.Attributes != null)
								{
									infDic.Attributes["Type"].Value = "INFLUENCE_DICTIONARY_ENTRY";
								}

								// Every entry needs both Key and Value children, because their
								// InnerText is read below without a null check.
								var key = infDic.SelectSingleNode("Key");
								var val = infDic.SelectSingleNode("Value");
								// The new elements take the entry's namespace URI, so they share
								// its namespace instead of being created in none.
								var newKey = infDic.OwnerDocument.CreateElement("EnumKey", infDic.NamespaceURI);
								var newVal = infDic.OwnerDocument.CreateElement("EnumValue", infDic.NamespaceURI);

								newKey.InnerText = key.InnerText;
								newVal.InnerText = val.InnerText;

								// The new children are appended before the old ones are removed,
								// so EnumKey and EnumValue end up after any other children of the
								// entry.
								infDic.AppendChild(newKey);
								infDic.AppendChild(newVal);
								infDic.RemoveChild(key);
								infDic.RemoveChild(val);
							}
						}
					}
				}
			}

			return classicXml.ToXDocument();
		}

		/// <summary>
		/// Gives each block Id whose Value attribute is empty a random integer that no other block
		/// Id in the document uses. The first pass collects the values already taken, and the
		/// second pass fills the empty ones.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert2V1To2V2(System.Xml.Linq.XDocument document)
		{
			var dmsXml = document.ToXmlDocument();

			List<Int32> nums = new List<Int32>();

			Random rnd = new Random();
			XmlNodeList nodeIds = dmsXml.SelectNodes("Configuration/Components/Blocks/Block/Id");
			if (nodeIds != null)
			{
				foreach (XmlNode nodeId in nodeIds)
				{
					try
					{
						// A missing Value attribute or non-numeric text ends in the empty catch,
						// so such Ids do not reserve a number.
						if (nodeId.Attributes != null && nodeId.Attributes["Value"].Value != String.Empty)
						{
							var curInt = Int32.Parse(nodeId.Attributes["Value"].Value);
							nums.Add(curInt);
						}
					}
					catch
					{
						//nothing to do
					}
				}
			}

			// This is the same query as the first pass, but this pass only touches Ids whose Value
			// attribute exists and is empty.
			XmlNodeList blocks = dmsXml.SelectNodes("Configuration/Components/Blocks/Block/Id");
			if (blocks != null)
			{
				foreach (XmlNode block in blocks)
				{
					if (block.Attributes?["Value"] != null && block.Attributes["Value"].Value == String.Empty)
					{
						// Next with an exclusive upper bound draws from 0 to Int32.MaxValue - 1.
						// On a collision, the candidate steps up by one and wraps to 0 after
						// Int32.MaxValue, so if 41 and 42 are taken, a draw of 41 ends at 43.
						var val = rnd.Next(0, Int32.MaxValue);
						while (nums.Contains(val))
						{
							if (val == Int32.MaxValue)
							{
								val = 0;
							}
							else
							{
								val++;
							}
						}

						// The chosen value is recorded so later empty Ids in this same pass cannot
						// receive it.
						nums.Add(val);
						block.Attributes["Value"].Value = val.ToString();
					}
				}
			}
			return dmsXml.ToXDocument();
		}

		/// <summary>
		/// Gives each block without an Id child a new Id element carrying BinarySign Signed, a
		/// provider-issued Value and Base Decimal. Blocks that already have one or more Id children
		/// are left untouched.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert2V4To2V5(System.Xml.Linq.XDocument document)
		{
			var dmsXml = document.ToXmlDocument();
			var intIdProvider = new IntIdProvider(dmsXml);
			XmlNodeList blocks = dmsXml.SelectNodes("Configuration/Components/Blocks/Block");
			if (blocks != null)
			{
				foreach (XmlNode block in blocks)
				{
					var idNode = block.SelectNodes("Id");
					// A null list yields a null count, which does not equal zero, so the block
					// would then be skipped.
					if (idNode?.Count == 0)
					{
						XmlNode id = block.OwnerDocument.CreateElement("Id");
						block.AppendChild(id);

						XmlAttribute att;

						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "Signed";
						id.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Value");
						att.Value = intIdProvider.GetId().ToString("D");
						id.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Base");
						att.Value = "Decimal";
						id.Attributes.Append(att);
					}
				}
			}
			return dmsXml.ToXDocument();
		}

		/// <summary>
		/// Gives each processing block without an Id child a new Id with BinarySign, Representation
		/// and a provider-issued Value. Four children are nested inside that Id element in this
		/// order: a Destination with Value 0, a Destination with empty Representation and Value 0,
		/// a Credentials element with only BinarySign, and a Destination with Value 65535.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert2V5To2V6(System.Xml.Linq.XDocument document)
		{
			var dmsXml = document.ToXmlDocument();
			var intIdProvider = new IntIdProvider(dmsXml);
			XmlNodeList nodes = dmsXml.SelectNodes("Configuration/Components/ProcessingBlocks/ProcessingBlock");
			if (nodes != null)
			{
				foreach (XmlNode block in nodes)
				{
					var idNode = block.SelectNodes("Id");
					if (idNode?.Count == 0)
					{
						XmlNode id = block.OwnerDocument.CreateElement("Id");
						block.AppendChild(id);

						XmlAttribute att;

						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "Signed";
						id.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Representation");
						att.Value = "Decimal";
						id.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Value");
						att.Value = intIdProvider.GetId().ToString("D");
						id.Attributes.Append(att);

						XmlNode destination = block.OwnerDocument.CreateElement("Destination");
						id.AppendChild(destination);
						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "BinarySign";
						destination.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Representation");
						att.Value = "Decimal";
						destination.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Value");
						att.Value = "0";
						destination.Attributes.Append(att);

						XmlNode maxTime = block.OwnerDocument.CreateElement("Destination");
						id.AppendChild(maxTime);
						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "Signed";
						maxTime.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Representation");
						att.Value = String.Empty;
						maxTime.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Value");
						att.Value = "0";
						maxTime.Attributes.Append(att);

						XmlNode corrRef = block.OwnerDocument.CreateElement("Credentials");
						id.AppendChild(corrRef);
						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "Unsigned";
						corrRef.Attributes.Append(att);

						XmlNode corrRef2 = block.OwnerDocument.CreateElement("Destination");
						id.AppendChild(corrRef2);
						att = block.OwnerDocument.CreateAttribute("BinarySign");
						att.Value = "Unsigned";
						corrRef2.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Representation");
						att.Value = "Decimal";
						corrRef2.Attributes.Append(att);

						att = block.OwnerDocument.CreateAttribute("Value");
						att.Value = "65535";
						corrRef2.Attributes.Append(att);

					}
				}
			}
			return dmsXml.ToXDocument();
		}

		/// <summary>
		/// Extends each data entity group with parameter sections and adds an enabled flag to data
		/// entities. Each group first receives two Group elements, named CustomerParameters and
		/// LicenseParameters. It then receives two elements both named CustomerParameters: one in
		/// XML format, and one in Text format whose enabled property is false. Each of these gets a
		/// freshly generated pluginGuid.
		/// </summary>
		private static System.Xml.Linq.XDocument Convert2V8To2V9(System.Xml.Linq.XDocument document)
		{
			var dmsXml = document.ToXmlDocument();

			XmlNodeList groups = dmsXml.SelectNodes("Configuration/Components/DataEntityGroups/DataEntityGroup");
			if (groups != null)
			{
				foreach (XmlNode group in groups)
				{
					AddObject(group, "Group", "CustomerParameters");
					AddObject(group, "Group", "LicenseParameters");

					XmlNode customerParameters = group.OwnerDocument.CreateElement("CustomerParameters");
					group.AppendChild(customerParameters);
					AddAttribute(customerParameters, "BinarySign", "Unsigned");
					AddAttribute(customerParameters, "Format", "XML");
					AddAttribute(customerParameters, "pluginGuid", Guid.NewGuid().ToString());
					AddProperty(customerParameters, "BinarySign", "Signed", "StringParameter");
					AddProperty(customerParameters, "name", "", "StringParameter");
					AddProperty(customerParameters, "hmac", "<HMAC_PLACEHOLDER>", "Parameter");
					AddProperty(customerParameters, "iv", "<IV_PLACEHOLDER>", "Parameter");
					AddProperty(customerParameters, "data", "<DATA_PLACEHOLDER>", "DataParameter");
					AddProperty(customerParameters, "signature", "<IV_PLACEHOLDER>", "Parameter");
					AddObject(customerParameters, "Group", "Parameters");
					// This property goes onto the group, not the section, so it lands between the
					// two new CustomerParameters elements.
					AddProperty(group, "version", "1", "IntParameter");

					XmlNode licenseParameters = group.OwnerDocument.CreateElement("CustomerParameters");
					group.AppendChild(licenseParameters);
					AddAttribute(licenseParameters, "BinarySign", "Plain");
					AddAttribute(licenseParameters, "Format", "Text");
					AddAttribute(licenseParameters, "pluginGuid", Guid.NewGuid().ToString());
					AddProperty(licenseParameters, "BinarySign", "None", "StringParameter");
					AddProperty(licenseParameters, "name", "", "StringParameter");
					AddProperty(licenseParameters, "hmac", "<IV_PLACEHOLDER>", "Parameter");
					AddProperty(licenseParameters, "iv", "<IV_PLACEHOLDER>", "Parameter");
					AddProperty(licenseParameters, "enabled", "false", "BoolParameter");
					AddObject(licenseParameters, "Group", "Parameters");
				}
			}

			// The group sections added above are not under DataEntities, so this pass only reaches
			// CustomerParameters elements that the entities already had.
			XmlNodeList entities = dmsXml.SelectNodes("Configuration/Components/DataEntities/DataEntity");
			if (entities != null)
			{
				foreach (XmlNode entity in entities)
				{
					// An entity may have zero, one or several sections; each gets its own enabled
					// property set to true, appended as its last child.
					foreach (XmlNode parameters in entity.SelectNodes("CustomerParameters"))
					{
						AddProperty(parameters, "enabled", "true", "BoolParameter");
					}
				}
			}
			return dmsXml.ToXDocument();
		}

		/// <summary>
		/// Attributes are created through the owner document, hence the checks. Appending a second
		/// attribute with the same name replaces the first, so the later value wins.
		/// </summary>
		private static void AddAttribute(XmlNode xmlNode, String attributeName, String attributeValue)
		{
			if (xmlNode == null) throw new ArgumentNullException(nameof(xmlNode));
			if (xmlNode.OwnerDocument == null) throw new ArgumentNullException("xmlNode.OwnerDocument");
			if (xmlNode.Attributes == null) throw new ArgumentNullException("xmlNode.Attributes");

			var attribute = xmlNode.OwnerDocument.CreateAttribute(attributeName);
			attribute.Value = attributeValue;
			xmlNode.Attributes.Append(attribute);
		}

		/// <summary>
		/// Appends a Property element with Name, Value and Type attributes; for example,
		/// ("version", "1", "IntParameter") yields &lt;Property Name="version" Value="1"
		/// Type="IntParameter" /&gt;.
		/// </summary>
		private static void AddProperty(XmlNode xmlNode, String propertyName, String propertyValue, String propertyType)
		{
			if (xmlNode == null) throw new ArgumentNullException(nameof(xmlNode));
			if (xmlNode.OwnerDocument == null) throw new ArgumentNullException("xmlNode.OwnerDocument");

			XmlNode property = xmlNode.OwnerDocument.CreateElement("Property");
			xmlNode.AppendChild(property);
			AddAttribute(property, "Name", propertyName);
			AddAttribute(property, "Value", propertyValue);
			AddAttribute(property, "Type", propertyType);
		}

		/// <summary>
		/// Appends an empty element of the given name whose only attribute is Name, set from
		/// propertyName.
		/// </summary>
		private static void AddObject(XmlNode xmlNode, String elementName, String propertyName)
		{
			if (xmlNode == null) throw new ArgumentNullException(nameof(xmlNode));
			if (xmlNode.OwnerDocument == null) throw new ArgumentNullException("xmlNode.OwnerDocument");

			XmlNode element = xmlNode.OwnerDocument.CreateElement(elementName);
			xmlNode.AppendChild(element);
			AddAttribute(element, "Name", propertyName);
		}

		/// <summary>
		/// Builds a new list on each call. Every versioned step's target equals the next step's
		/// source, from 1.0 to 2.9. XSLT steps name a stylesheet resource in the executing
		/// assembly, and the 1.8 to 2.0 step also passes a pairing of PackageIdentifier.Standard
		/// with version 2.0. The rename steps take the lists built below.
		/// </summary>
		public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
		{
			return new List<IPackageUpgrade>
			{
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 1), new Version(1, 2), Convert1V1To1V2),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 2), new Version(1, 3), Convert1V2To1V3),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 3), new Version(1, 4), Convert1V3To1V4),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 4), new Version(1, 5), Convert1V4To1V5),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 5), new Version(1, 6), Convert1V5To1V6),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 6), new Version(1, 7), Convert1V6To1V7),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(1, 7), new Version(1, 8), Convert1V7To1V8),
				new XsltUpgrade(DmsGlobalProvider.PackageId, new Version(1, 8), new Version(2, 0), Assembly.GetExecutingAssembly(), "DmsUpgrade_1_8_to_2_0.xslt",
					new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0)) }),
				new XsltUpgrade(DmsGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), Assembly.GetExecutingAssembly(), "DmsUpgrade_2_0_to_2_1.xslt"),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2), Convert2V1To2V2),
				new XsltUpgrade(DmsGlobalProvider.PackageId, new Version(2, 2), new Version(2, 3), Assembly.GetExecutingAssembly(), "DmsUpgrade_2_2_to_2_3.xslt"),
				new XsltUpgrade(DmsGlobalProvider.PackageId, new Version(2, 3), new Version(2, 4), Assembly.GetExecutingAssembly(), "DmsUpgrade_2_3_to_2_4.xslt"),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(2, 4), new Version(2, 5), Convert2V4To2V5),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(2, 5), new Version(2, 6), Convert2V5To2V6),
				new PropertyRenamingUpgrade(DmsGlobalProvider.PackageId, new Version(2, 6), new Version(2, 7), BuildPropertiesChangesListFor2_7()),
				new PropertyRenamingUpgrade(DmsGlobalProvider.PackageId, new Version(2, 7), new Version(2, 8), BuildPropertiesChangesListFor2_8()),
				new GenericXmlUpgrade(DmsGlobalProvider.PackageId, new Version(2, 8), new Version(2, 9), Convert2V8To2V9),
				new Convert2V09To2V10(),
				new Convert2V10To2V11(),
				new Convert2V11To2V12(),
				new Convert2V12To2V13()
			};
		}

		/// <summary>
		/// Holds one rename entry, StorageDataEntity to StoreDataEntity, with DmsProcessingBlock as
		/// its only listed name; the old text equals the entity type written by CreateDataEntity.
		/// </summary>
		private static List<PropertyRenamingUpgrade.PropertyRenameInfo> BuildPropertiesChangesListFor2_8()
		{
			var changes = new List<PropertyRenamingUpgrade.PropertyRenameInfo>();
			changes.Add(new PropertyRenamingUpgrade.PropertyRenameInfo("StorageDataEntity", "StoreDataEntity", new[] { "DmsProcessingBlock" }));
			return changes;
		}

		/// <summary>
		/// Holds one rename entry, MeasureType to MeasurementType, listing DmsChannel, Axis and
		/// Channel.
		/// </summary>
		private static List<PropertyRenamingUpgrade.PropertyRenameInfo> BuildPropertiesChangesListFor2_7()
		{
			var changes = new List<PropertyRenamingUpgrade.PropertyRenameInfo>();
			changes.Add(new PropertyRenamingUpgrade.PropertyRenameInfo("MeasureType", "MeasurementType", new[] { "DmsChannel", "Axis", "Channel" }));
			return changes;
		}

		private static XmlNode Dequeue(this Dictionary<Byte, List<XmlNode>> dic, Byte type)
		{
			var node = dic[type][0];
			dic[type].RemoveAt(0);
			if (dic[type].Count == 0)
			{
				dic.Remove(type);
			}
			return node;
		}

		/// <summary>
		/// Rename table for the 1.5 to 1.6 step: each key is searched as a substring of a block's
		/// Type and replaced by its value. No value contains any key, so the order of the entries
		/// does not affect the result.
		/// </summary>
		private static readonly Dictionary<String, String> m_typeReplacementV5ToV6 = new Dictionary<String, String>
		{
			{ "Dmx_Block", "Dms_Block" },
			{ "Dmx_Channel", "Dms_Channel" },
			{ "Dmx_Storage", "Dms_Storage" },
			{ "Dmx_Processing", "Dms_Processing" }
		};
	}
}
