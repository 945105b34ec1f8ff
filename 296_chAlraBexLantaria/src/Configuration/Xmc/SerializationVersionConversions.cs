/*
 * Builds the ordered chain of package upgrades that carry a stored XMC configuration XML document
 * from package version 1.0 up through 2.8. GetPackagesUpgrades pairs each from/to version with a
 * conversion method, an embedded XSLT resource or a dedicated upgrade object, and the version
 * ranges join end to end. Each conversion method here takes an XDocument, turns it into an
 * XmlDocument with ToXmlDocument, edits nodes in place through XPath queries, and returns a new
 * XDocument from ToXDocument. The private helpers retype xsi:type attributes, swap or move nodes,
 * and append child elements or attributes. The only state shared across calls is the read-only
 * lookup tables, the TimeSpan serializer, and the demodulation node cached on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
   internal static class SerializationVersionConversions
   {
      

      #region Fields

      private const string SHAFT_TYPE = "ch.AlraBex.Lantaria.Configuration.Shaft, LantariaCommon";

      /// <summary>
      /// These assembly-qualified type names are compared with == against whole xsi:type values in
      /// TreatPoint, so a match needs the exact text, including the ", XmcCommon" suffix and its
      /// space.
      /// </summary>
      private const string XMC_DYNAMIC_PROCESSINGBLOCK_TYPE =
         "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock, XmcCommon";

      private const string XMC_TACHO_PROCESSINGBLOCK_TYPE =
         "ch.AlraBex.Lantaria.Configuration.Xmc.XmcTachoProcessingBlock, XmcCommon";

      private const string XMC_RELATIVESHAFT_PROCESSINGBLOCK_TYPE =
         "ch.AlraBex.Lantaria.Configuration.Xmc.XmcRelativeShaftProcessingBlock, XmcCommon";

      private const string XMC_VOLTAGE_PROCESSINGBLOCK_TYPE =
         "ch.AlraBex.Lantaria.Configuration.Xmc.XmcVoltageProcessingBlock, XmcCommon";

      private const string XMC_TEMPERATURE_PROCESSINGBLOCK_TYPE =
         "ch.AlraBex.Lantaria.Configuration.Xmc.XmcTemperatureProcessingBlock, XmcCommon";

      /// <summary>
      /// Matched by exact equality in TreatDynamicProcessingBlock; a channel whose xsi:type differs
      /// in any character is not linked to its facility unit.
      /// </summary>
      private const string XMC_DYNAMIC_INPUTCHANNEL_TYPE = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicInputChannel, XmcCommon";

      private const string XMC_TACHO_INPUTCHANNEL_TYPE = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcTachoInputChannel, XmcCommon";

      private const string XMCC_CARD_TYPE = "ch.AlraBex.Lantaria.Configuration.Xmc.XmccCard, XmcCommon";

      private const string XMCV_CARD_TYPE = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcvCard, XmcCommon";

      /// <summary>
      /// Keys and values leave out the assembly part, so Convert1V12To1V13 finds them with Contains
      /// and swaps them with String.Replace, which keeps any ", XmcCommon" suffix. Every key starts
      /// with "Xmc.XmcDynamic" or "Xmc.XmcTacho" and no value contains either prefix, so a value
      /// already rewritten never matches another key and the loop order over this dictionary does
      /// not change the result.
      /// </summary>
      private static readonly Dictionary<string, string> m_typeReplacementV12ToV13 = new Dictionary<string, string>
                                                                                       {
                                                                                          {
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock",
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcIntegratingDynamicProcessingBlock"
                                                                                          },
                                                                                          {
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicInputChannel",
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcIntegratingDynamicInputChannel"
                                                                                          },
                                                                                          {
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcTachoInputChannel",
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoInputChannel"
                                                                                          },
                                                                                          {
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcTachoProcessingBlock",
                                                                                             "ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock"
                                                                                          }, 
                                                                                       };

      /// <summary>
      /// Used only by SwitchEntityWithRealOwner, to report a T0 node whose referenced entity cannot
      /// be found.
      /// </summary>
      private static readonly Logger _logger = LoggerProvider.GetLogger("SerializationVersionConversions");

      /// <summary>
      /// Upper limit for the sum of short, medium and long buffer counts that FixNodeBufferSizes
      /// enforces on each input channel.
      /// </summary>
      private const int MAX_NUM_BUFFERS = 42;

      /// <summary>
      /// One shared serializer converts the buffer-length attribute strings to TimeSpan values and
      /// back, so values read and written by FixNodeBufferSizes use the same text format.
      /// </summary>
      private static readonly Lantaria.Persistance.Engine.Xml.Serializers.XmlGenericTypeSerializer<TimeSpan> m_timeSpanReader = new Lantaria.Persistance.Engine.Xml.Serializers.XmlGenericTypeSerializer<TimeSpan>();

      #endregion

      #region private methods

      /// <summary>
      /// Runs three passes over the same XmlDocument: it retypes the Cmss nodes, adds a Filter flag
      /// to the buffering lists and retypes them, then merges CMSS buffering blocks inside each
      /// ProcessingBlocks container by ratio and kind, and deletes the point references to the
      /// blocks that were absorbed.
      /// </summary>
      private static XDocument Convert1V0To1V1(XDocument document)
      {
         var xmlDocument = document.ToXmlDocument();

         // Every node matched by the union must already have an xsi:type attribute, because the
         // indexer returns null for a missing attribute and the .Value access then throws.
         foreach (XmlNode node in xmlDocument.SelectNodes("/*/CmsConfiguration/Cmss | /*/CmsDetection/Cmss"))
         {
            node.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1Cmss, XmcCommon";
         }

         foreach (string xpathSelect in new[] { "/*/CmsConfiguration/Cmss/Bufferings", "/*/CmsDetection/Cmss/Bufferings", "/*/FacilityUnits/MachinerySpeedManager/Bufferings" })
         {
            foreach (XmlNode bufferingNode in xmlDocument.SelectNodes(xpathSelect))
            {                           
               // Filter is true only when a Ratio is read and is neither 0 nor 1. For example,
               // Ratio 2.5 gives true, Ratio 1 gives false, and a buffering with no usable Ratio
               // keeps false.
               var toFilter = false;

               if (bufferingNode.TryGetElement("Ratio", out float ratio, 0, float.TryParse))
               {
                  toFilter = (ratio != 0) && (ratio != 1);
               }

               var filterElement = xmlDocument.CreateElement("Filter");
               // XmlConvert.ToString(bool) writes the lowercase XML forms "true" or "false".
               filterElement.InnerXml = XmlConvert.ToString (toFilter);
               bufferingNode.AppendChild(filterElement);
               bufferingNode.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssBuffering, XmcCommon";
            }
         }


         // For each ProcessingBlocks container, its CMSS bufferings are grouped first by exact
         // float Ratio and then by a kind code from 0 to 4. Code 0 is Peak, 1 is Rms, 2 is
         // Harmonic Order, 3 is Harmonic Order With Phase and 4 is True Peak. The groups are then
         // folded so that one retyped node stands in for each compatible combination.
         foreach (XmlNode cmssBufferingNode in xmlDocument.SelectNodes("/*/FacilityUnits/*/ProcessingBlocks"))
         {
            var cmssBufferings = cmssBufferingNode.SelectNodes(ProjectConstant.XPath.CMSS_BUFFERING);
            var bufferingsByRatio = new Dictionary<float, Dictionary<byte, List<XmlNode>>>();

            foreach (XmlNode cmssBuffering in cmssBufferings)
            {
               // The third argument is the fallback given to TryGetElement. The classification
               // below treats an RmsAveragingTime of -1 as "no Rms" and a PeakAveragingTime of 2
               // as True Peak.
               cmssBuffering.TryGetElement("Ratio", out float ratio, 1, float.TryParse);
               cmssBuffering.TryGetElement("PeakAveragingTime", out int peakAveragingTime, 0, int.TryParse);
               cmssBuffering.TryGetElement("RmsAveragingTime",  out int rmsAveragingTime,  -1, int.TryParse);
               var bufferingBlockNode = cmssBuffering.SelectSingleNode("BufferingBlock");
               byte buffereType;
               // Outside HarmonicAverage the peak test comes first. So PeakAveragingTime 2 with
               // RmsAveragingTime 5 gives kind 4, not Rms, and only a non-(-1) Rms with a peak
               // other than 2 gives kind 1.
               if ((bufferingBlockNode == null || bufferingBlockNode.InnerXml  != "HarmonicAverage"))
               {
                  if (peakAveragingTime  == 2)
                  {                    
                     buffereType = 4; //True Peak;
                  }
                  else
                  {
                     if (rmsAveragingTime  != -1)
                     {
                        buffereType= 1; //Rms;
                     }                         
                     else
                     {
                        buffereType = 0; //Peak
                     }
                  }
               }
               else
               {
                  buffereType = (peakAveragingTime  != -1) ? (byte)3 /*Harmonic Order With Phase*/ : (byte)2 /*Harmonic Order*/;
               }

               // Ratios are float keys compared exactly, so 0.5 and 0.50001 form separate groups
               // and are never merged together.
               if (!bufferingsByRatio.ContainsKey(ratio))
               {            
                  bufferingsByRatio.Add(ratio, new Dictionary<byte, List<XmlNode>>());
               }

               if (!bufferingsByRatio[ratio].ContainsKey(buffereType))
               {
                  bufferingsByRatio[ratio].Add(buffereType, new List<XmlNode>());
               }
               bufferingsByRatio[ratio][buffereType].Add(cmssBuffering);
            }

            // Collects the refids of buffering blocks absorbed into another block. Their
            // references under Points are deleted after all groups of this container are folded.
            List<string> refIdToRemove = new List<string>();

            foreach (KeyValuePair<float, Dictionary<byte, List<XmlNode>>> keypair in bufferingsByRatio)
            {
               var bufferings = keypair.Value;
               // Each pass of this loop dequeues at least one node, and Dequeue drops keys whose
               // list becomes empty, so Count reaches 0 and the loop ends. If none of the keys 1,
               // 0, 2 or 3 is left, only key 4 can remain, which the final else relies on.
               while (bufferings.Count > 0)
               {

                  // An Rms block takes in at most one Harmonic With Phase (3) and one True Peak
                  // (4) from the same ratio group. Rms+3+4 becomes a numerical buffering, Rms+3 a
                  // harmonic buffering, Rms+4 a numerical buffering with TPPHour set, and Rms
                  // alone a plain buffering with only a Filter added.
                  if (bufferings.ContainsKey(1))
                  {

                     XmlNode rms = bufferings.Dequeue(1);

                     if (bufferings.ContainsKey(3))
                     {
                        XmlNode hoRms = bufferings.Dequeue(3);

                        if (bufferings.ContainsKey(4))
                        {
                           XmlNode tppHotRms = bufferings.Dequeue(4);
                           rms.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssNumericalBuffering, XmcCommon";

                           XmlElement filterRms = xmlDocument.CreateElement("Filter");
                           // The Filter value comes from the group's ratio key, so every block
                           // folded from one group gets the same flag. For example, key 0 gives
                           // false and key 3 gives true.
                           filterRms.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                           rms.AppendChild(filterRms);

                           // The surviving block loses its PeakAveragingTime, RmsAveragingTime and
                           // BufferingBlock children. Each removal is guarded, so a block lacking
                           // any of them is still converted.
                           var rmsNode = rms.SelectSingleNode("PeakAveragingTime");
                           if (rmsNode != null)
                           {
                              rms.RemoveChild(rmsNode);
                           }
                           rmsNode = rms.SelectSingleNode("RmsAveragingTime");
                           if (rmsNode != null)
                           {
                              rms.RemoveChild(rmsNode);
                           }
                           rmsNode = rms.SelectSingleNode("BufferingBlock");
                           if (rmsNode != null)
                           {
                              rms.RemoveChild(rmsNode);
                           }

                        
                           // The refids are read before the nodes are detached, and each absorbed
                           // node must carry a refid attribute or .Value throws.
                           refIdToRemove.Add(hoRms.Attributes["refid"].Value);
                           refIdToRemove.Add(tppHotRms.Attributes["refid"].Value);

                           // RemoveChild throws ArgumentException unless the absorbed nodes are
                           // children of the same parent as the surviving Rms node.
                           rms.ParentNode.RemoveChild(hoRms);
                           rms.ParentNode.RemoveChild(tppHotRms);
                        }
                        else
                        {
                           rms.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssHarmonicBuffering, XmcCommon";

                           XmlElement filterRms = xmlDocument.CreateElement("Filter");
                           filterRms.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                           rms.AppendChild(filterRms);

                           var hoNode = rms.SelectSingleNode("PeakAveragingTime");
                           if (hoNode != null)
                           {
                              rms.RemoveChild(hoNode);
                           }
                           hoNode = rms.SelectSingleNode("RmsAveragingTime");
                           if (hoNode != null)
                           {
                              rms.RemoveChild(hoNode);
                           }
                           hoNode = rms.SelectSingleNode("BufferingBlock");
                           if (hoNode != null)
                           {
                              rms.RemoveChild(hoNode);
                           }
                           refIdToRemove.Add(hoRms.Attributes["refid"].Value);  
                           rms.ParentNode.RemoveChild(hoRms);                         
                        }
                     }
                     else if (bufferings.ContainsKey(4))
                     {
                           // Rms paired only with True Peak: the numerical type gets TPPHour=true,
                           // which marks that the True Peak block was folded into it.
                           XmlNode tppHot = bufferings.Dequeue(4);
                           rms.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssNumericalBuffering, XmcCommon";

                           XmlElement filter = xmlDocument.CreateElement("Filter");
                           filter.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                           rms.AppendChild(filter);

                           XmlElement tppHotElement = xmlDocument.CreateElement("TPPHour");
                           tppHotElement.InnerXml = XmlConvert.ToString(true);
                           rms.AppendChild(tppHotElement);

                           var tppHotNode = rms.SelectSingleNode("PeakAveragingTime");
                           if (tppHotNode != null)
                           {
                              rms.RemoveChild(tppHotNode);
                           }
                           tppHotNode = rms.SelectSingleNode("RmsAveragingTime");
                           if (tppHotNode != null)
                           {
                              rms.RemoveChild(tppHotNode);
                           }
                           tppHotNode = rms.SelectSingleNode("BufferingBlock");
                           if (tppHotNode != null)
                           {
                              rms.RemoveChild(tppHotNode);
                           }
                           refIdToRemove.Add(tppHot.Attributes["refid"].Value);
                           rms.ParentNode.RemoveChild(tppHot);                        
                     }
                     else
                     {
                        rms.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssBuffering, XmcCommon";

                        XmlElement filterRms = xmlDocument.CreateElement("Filter");
                        filterRms.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                        rms.AppendChild(filterRms);
                     }
                  }
                  //No Rms
                  else
                  {                               
                     // Without Rms, a Peak (0) and a True Peak (4) fold into one numerical
                     // buffering with TPPHour. Otherwise a single node is taken, in the order 0,
                     // 2, 3, 4, and only retyped. For example, a group {2:[a], 3:[b]} yields a
                     // then b on two passes, each a plain buffering with its own Filter.
                     if (bufferings.ContainsKey(0) && bufferings.ContainsKey(4))
                     {
                        XmlNode pp = bufferings.Dequeue(0);
                        XmlNode tpp = bufferings.Dequeue(4);
                        pp.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssNumericalBuffering, XmcCommon";

                        XmlElement filterPp = xmlDocument.CreateElement("Filter");
                        filterPp.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                        pp.AppendChild(filterPp);

                        XmlElement tppElement = xmlDocument.CreateElement("TPPHour");
                        tppElement.InnerXml = XmlConvert.ToString(true);
                        pp.AppendChild(tppElement);

                        var tppNode = pp.SelectSingleNode("PeakAveragingTime");
                        if (tppNode != null)
                        {
                           pp.RemoveChild(tppNode);
                        }
                        tppNode = pp.SelectSingleNode("RmsAveragingTime");
                        if (tppNode != null)
                        {
                           pp.RemoveChild(tppNode);
                        }
                        tppNode = pp.SelectSingleNode("BufferingBlock");
                        if (tppNode != null)
                        {
                           pp.RemoveChild(tppNode);
                        }

                        refIdToRemove.Add(tpp.Attributes["refid"].Value);
                        pp.ParentNode.RemoveChild(tpp);
                     }
                     else
                     {
                        XmlNode buffering;
                        if (bufferings.ContainsKey(0))
                        {
                           buffering = bufferings.Dequeue(0);
                        }
                        else if (bufferings.ContainsKey(2))
                        {
                           buffering = bufferings.Dequeue(2);
                        }
                        else if(bufferings.ContainsKey(3))
                        {
                           buffering = bufferings.Dequeue(3);
                        }
                        else
                        {
                           buffering = bufferings.Dequeue(4);
                        }
                        buffering.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssBuffering, XmcCommon";

                        XmlElement filterBuffering = xmlDocument.CreateElement("Filter");
                        filterBuffering.InnerXml = XmlConvert.ToString(keypair.Key != 0 && keypair.Key != 1);
                        buffering.AppendChild(filterBuffering);
                     }
                  }
               }
            }

            // Runs once per ProcessingBlocks container, using the list rebuilt for that container.
            // Every element under any CmssBufferingBlock in the points whose refid matches an
            // absorbed block is deleted.
            foreach (var refId in refIdToRemove)
            {
               XmlNodeList bufferingsToRemove = xmlDocument.SelectNodes(String.Format("/*/FacilityUnits/*/Points/*/ProcessingBlocks/*/CmssBufferingBlock/*[@refid='{0}']", refId));
               if (bufferingsToRemove != null)
               {
                  foreach (XmlElement bufferingToRemove in bufferingsToRemove)
                  {
                     bufferingToRemove.ParentNode.RemoveChild(bufferingToRemove);
                  }
               }
            }
         }

         //Convert to XDocument to fix xdoc.Root of calling function
         return xmlDocument.ToXDocument();
      }

      /// <summary>
      /// Rewrites the xsi:type of StandardPointConfiguration elements found exactly four levels
      /// below the root. String.Replace changes every occurrence of "Velocity" in the value to
      /// "Speed", and values without it stay as they are.
      /// </summary>
      private static XDocument Convert1V10To1V11(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList nodes = configuration.SelectNodes("/*/*/*/*/StandardPointConfiguration");
         if (nodes != null)
         {
            foreach (XmlNode node in nodes)
            {
               if ((node.Attributes != null) && node.Attributes["xsi:type"].Value.Contains("Velocity"))
               {
                  string xsitype = node.Attributes["xsi:type"].Value;
                  node.Attributes["xsi:type"].Value = xsitype.Replace("Velocity", "Speed");
               }
            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Both additions share one Random instance for the whole document. The detection blocks are
      /// appended before NumberOfStoredEvents, so in units that get both, the new elements appear
      /// in that order.
      /// </summary>
      private static XDocument Convert1V11To1V12(XDocument document)
      {
         var configuration = document.ToXmlDocument();
         // random.Next() returns a non-negative Int32 below Int32.MaxValue, and each detection
         // algorithm Id is taken from it.
         var random = new Random();

         AddDirectProcessingBlock(configuration, random);
         AddNumberOfStoredEvents(configuration);

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Only KineticHealthIndexDetection units whose xsi:type contains
      /// XmcKineticHealthIndexEventDetection get a NumberOfStoredEvents element with text 250,
      /// appended as their last child. Matched units need an xsi:type attribute.
      /// </summary>
      private static void AddNumberOfStoredEvents(XmlDocument configuration)
      {
         XmlNodeList knchannelNodes = configuration.SelectNodes("/*/FacilityUnits/KineticHealthIndexDetection");
         if (knchannelNodes != null)
         {
            foreach (XmlNode node in knchannelNodes)
            {
               if (node.Attributes["xsi:type"].Value.Contains("XmcKineticHealthIndexEventDetection"))
               {
                  XmlElement arg = configuration.CreateElement("NumberOfStoredEvents");
                  arg.InnerText = "250";
                  node.AppendChild(arg);
               }
            }
         }
      }

      /// <summary>
      /// The // path reaches FacilityUnits elements at any depth. Each one gets a Detection child
      /// holding a nested DetectionAlgorithm and, after it, a WithProcessing=true sibling. All
      /// three refids come from fresh GUIDs, so repeated conversions never reuse them.
      /// </summary>
      private static void AddDirectProcessingBlock(XmlDocument configuration, Random random)
      {
         XmlNodeList nodes = configuration.SelectNodes("//FacilityUnits");
         if (nodes != null)
         {
            foreach (XmlNode defaultDetectionNode in nodes)
            {
               XmlElement detectionProcessingBlock = configuration.CreateElement("Detection");
               // Guid.ToString() without a format gives the 36-character hyphenated form without
               // braces, unlike the "B" form used for ref_id in the 2.5 upgrade.
               detectionProcessingBlock.SetAttribute("refid", Guid.NewGuid().ToString());
               detectionProcessingBlock.SetAttribute("xsi:type", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDefaultDetection, XmcCommon");

               XmlElement arg = configuration.CreateElement("SampleFrequency");
               arg.InnerText = "1000000";
               detectionProcessingBlock.AppendChild(arg);

               arg = configuration.CreateElement("GapFilterEntityId");
               arg.InnerText = "";
               detectionProcessingBlock.AppendChild(arg);

               arg = configuration.CreateElement("StartPointEntityId");
               arg.InnerText = "";
               detectionProcessingBlock.AppendChild(arg);

               arg = configuration.CreateElement("SampleFrequency");
               arg.InnerText = "1000000";
               detectionProcessingBlock.AppendChild(arg);

               arg = configuration.CreateElement("MaximumInputsToSample");
               arg.InnerText = "10000";
               detectionProcessingBlock.AppendChild(arg);

               // The algorithm element is filled completely and only then appended to Detection,
               // so its children come after the Detection block's own settings in document order.
               XmlElement detectionAlgorithm = configuration.CreateElement("DetectionAlgorithm");
               detectionAlgorithm.SetAttribute("refid", Guid.NewGuid().ToString());
               detectionAlgorithm.SetAttribute("xsi:type", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcDefaultDetectionAlgorithm, XmcCommon");

               arg = configuration.CreateElement("IsLearningValue");
               arg.InnerText = "false";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("EventsToLearn");
               arg.InnerText = "300";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("DetectionSensitivityPercentage");
               arg.InnerText = "80";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("UpperLimit");
               arg.InnerText = "0";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("LowerLimit");
               arg.InnerText = "9223372036854775807";
               detectionAlgorithm.AppendChild(arg);

               // IdGenerator gets only a refid and xsi:type, no child elements.
               arg = configuration.CreateElement("IdGenerator");
               arg.SetAttribute("refid", Guid.NewGuid().ToString());
               arg.SetAttribute("xsi:type", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcInt64IdGenerator, XmcCommon");
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("ReasonOfLastLearning");
               arg.InnerText = "0";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("Id");
               arg.InnerText = random.Next().ToString();
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("GapFilterEntityId");
               arg.InnerText = "63";
               detectionAlgorithm.AppendChild(arg);

               arg = configuration.CreateElement("StartPointEntityId");
               arg.InnerText = "";
               detectionAlgorithm.AppendChild(arg);

               detectionProcessingBlock.AppendChild(detectionAlgorithm);

               // Detection is appended before WithProcessing, so the flag always follows the new
               // block as the unit's last child.
               defaultDetectionNode.AppendChild(detectionProcessingBlock);

               arg = configuration.CreateElement("WithProcessing");
               arg.InnerText = "true";
               defaultDetectionNode.AppendChild(arg);
            }
         }
      }

      /// <summary>
      /// Checks every element exactly five levels below the root against each entry of
      /// m_typeReplacementV12ToV13. Matching uses substring search on xsi:type, so a processing
      /// block, input channel or tacho type is renamed wherever it sits in the value.
      /// </summary>
      private static XDocument Convert1V12To1V13(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList nodes = configuration.SelectNodes("/*/*/*/*/*");
         if (nodes != null)
         {
            foreach (XmlNode node in nodes)
            {
               if (node.Attributes != null)
               {
                  foreach (KeyValuePair<string, string> typeToReplace in m_typeReplacementV12ToV13)
                  {
                     if (node.Attributes["xsi:type"].Value.Contains(typeToReplace.Key))
                     {
                        String xsitype = node.Attributes["xsi:type"].Value;
                        node.Attributes["xsi:type"].Value = xsitype.Replace(typeToReplace.Key, typeToReplace.Value);
                     }
                  }
               }

            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// TransmissionMode values are swapped only on exact text equality: "Ethernet" becomes "Eth1"
      /// and "RF" becomes "AntOut". Any other value, including padded ones such as " RF", stays
      /// unchanged.
      /// </summary>
      private static XDocument Convert1V13To1V14(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList nodes = configuration.SelectNodes("/*/*/*/*/TransmissionMode");
         if (nodes != null)
         {
            var transModeReplacement = new Dictionary<String, string>
            {
               { "Ethernet", "Eth1" },
               { "RF", "AntOut" },
            };
            foreach (XmlElement node in nodes)
            {
               if (transModeReplacement.ContainsKey(node.InnerXml))
               {
                  node.InnerXml = transModeReplacement[node.InnerXml];
               }
            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Three passes exchange T0 processing blocks with the gap-filter, slave-tacho and
      /// start-point entities their refids point to. Each SelectNodes runs after the previous swap
      /// has changed the tree, so a later query sees nodes already moved and renamed by an earlier
      /// pass. The namespace manager is needed because the predicates use the xsi prefix.
      /// </summary>
      private static XDocument Convert1V14To1V15(XDocument document)
      {
         var configuration = document.ToXmlDocument();
         var namespaceManager = CreateNamespaceManager(configuration);

         XmlNodeList gapEntityT0List = configuration.SelectNodes("/*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock, XmcCommon\"] | /*/*/*/*/FacilityUnits/*[not(self::Shaft)]/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveCompositeProcessingBlock, XmcCommon\"] | /*/FacilityUnits/AxialPosition/Points/*/ProcessingBlocks/*[self::AxialPositionProcessingBlockT0 or self::DirectRelativeShaftProcessingBlockT0] | /*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"] | /*/*/*/*/FacilityUnits/MachinerySpeed[not(contains(FacilityParameters/*/Unit/Status, \"Invalid\"))]/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"]", namespaceManager);
         SwitchEntityWithRealOwner(configuration, gapEntityT0List, ProjectConstant.XPath.GAP_FILTER_ENTITY_FORMAT);

         XmlNodeList tachoEntityT0List = configuration.SelectNodes("/*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock, XmcCommon\"] | /*/*/*/*/FacilityUnits/*[not(self::Shaft)]/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveCompositeProcessingBlock, XmcCommon\"] | /*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"] | /*/*/*/*/FacilityUnits/MachinerySpeed[not(contains(FacilityParameters/*/Unit/Status, \"Invalid\"))]/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"]", namespaceManager);
         SwitchEntityWithRealOwner(configuration, tachoEntityT0List, ProjectConstant.XPath.SLAVE_TACHO);

         XmlNodeList startPointT0List = configuration.SelectNodes("/*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcDynamicProcessingBlock, XmcCommon\"] | /*/FacilityUnits/AxialPosition/Points/*/ProcessingBlocks/*[self::AxialPositionProcessingBlockT0 or self::DirectRelativeShaftProcessingBlockT0] | /*/*/*/*/*/FacilityUnits/Shaft/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"] | /*/*/*/*/FacilityUnits/MachinerySpeed[not(contains(FacilityParameters/*/Unit/Status, \"Invalid\"))]/Points/*/ProcessingBlocks/*[@xsi:type=\"ch.AlraBex.Lantaria.Configuration.Xmc.XmcMasterSlaveTachoProcessingBlock, XmcCommon\"]", namespaceManager);
         SwitchEntityWithRealOwner(configuration, startPointT0List, ProjectConstant.XPath.START_POINT);

         return configuration.ToXDocument();
      }

      /// <summary>
      /// For each node, its refid fills the {0} slot of xPathResearch, and the first match is
      /// exchanged with it. The two nodes swap parents, each being appended at the end of the
      /// other's former parent rather than at the former position, and then each is renamed with
      /// the other's former element name. For example, T0 node X under P0 and entity Y under P1 end
      /// with Y last under P0 named like X, and X last under P1 named like Y.
      /// </summary>
      private static void SwitchEntityWithRealOwner(XmlDocument configuration, XmlNodeList gapEntityList, string xPathResearch)
      {
         if (gapEntityList != null)
         {
            foreach (XmlNode node in gapEntityList)
            {
               if (node.Attributes != null)
               {
                  var idEntity = node.Attributes["refid"].Value;
                  var xpath = String.Format(xPathResearch, idEntity);
                  XmlNode entityReferenced = configuration.SelectSingleNode(xpath);
                  XmlNode parentT0Node = node.ParentNode;
                  if (entityReferenced != null)
                  {
                     XmlNode parentT1Node = entityReferenced.ParentNode;

                     parentT0Node.RemoveChild(node);
                     parentT1Node.RemoveChild(entityReferenced);
                     parentT0Node.AppendChild(entityReferenced);
                     parentT1Node.AppendChild(node);

                     var oldNameT0 = node.Name;
                     node.Rename(entityReferenced.Name);
                     entityReferenced.Rename(oldNameT0);
                  }
                  else
                  {
                     // The warning logs the full formatted XPath rather than only the refid, and
                     // the node stays where it was.
                     _logger.Warning("Entity targeted by the gap : {0} is not found", xpath);
                  }
               }
            }
         }

      }

      /// <summary>
      /// First, channel elements under NetworksDefinition whose entire inner XML equals a listed
      /// identifier are remapped, so only channels holding bare text can match. Two keys map to the
      /// same target, ID_10217. Then every Value element under the channels is remapped by its own
      /// table and renamed to Int whether or not its text matched.
      /// </summary>
      private static XDocument Convert1V1To1V2(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList spekdraChanelNodes = configuration.SelectNodes("/*/NetworksDefinition/*/Channels/*");
         if (spekdraChanelNodes != null)
         {
            Dictionary<string, string> attriubuteReplacement = new Dictionary<string, string>
                                                               {
                                                                  { "ID_225", "ID_10217" },
                                                                  { "ID_246", "ID_10238" },
                                                                  { "ID_310", "ID_10217" },
                                                                  { "ID_330", "ID_10322" },
                                                                  { "ID_67", "ID_71" },
                                                                  { "ID_103", "ID_163" },
                                                                  { "ID_191", "ID_332" },
                                                               };
            foreach (XmlElement node in spekdraChanelNodes)
            {
               if (attriubuteReplacement.ContainsKey(node.InnerXml))
               {
                  node.InnerXml = attriubuteReplacement[node.InnerXml];
               }

            }
         }

         var valueNodes = configuration.SelectNodes("/*/NetworksDefinition/*/Channels/*/Value");
         if (valueNodes != null)
         {
            Dictionary<string, string> valueReplacement = new Dictionary<string, string>
                                                                  {
                                                                     {  "ID_1575",  "ID_10337" },
                                                                     {  "ID_1605",  "ID_10359" },
                                                  
                                                                  };
            foreach (XmlElement node in valueNodes)
            {
               if (valueReplacement.ContainsKey(node.InnerXml))
               {
                  node.InnerXml = valueReplacement[node.InnerXml];
               }
               node.Rename("Int");

                     
            }
         }
         return configuration.ToXDocument();
      }

      private static XDocument Convert1V2To1V3(XDocument document)
      {
         var configuration = document.ToXmlDocument();
         // Each entry selects the Channels lists of the Xmpioe_One card directly below
         // NetworksDefinition.
         foreach (var xPathChannels in new[] { "/*/NetworksDefinition/Xmpioe_One/Card/Channels", "/*/NetworksDefinition/Xmpioe_One/Card/Channels" })
         {
            var channelsNodes = configuration.SelectNodes(xPathChannels);
            if (channelsNodes != null)
            {
               foreach (XmlNode channel in channelsNodes)
               {
                  // Setting InnerXml re-serializes the existing children and parses them again
                  // with the new fragment, so the existing child nodes are replaced by new
                  // instances. The xsi prefix in the fragment must be declared on an ancestor of
                  // the node, or parsing throws XmlException.
                  channel.InnerXml += @"<Channel xsi:type=""ch.AlraBex.Lantaria.Configuration.Xmc.Xmpioe1Channel, XmcCommon""/>";
               }
            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Every Point two levels below the root is retyped as XmcPointConfiguration when it has an
      /// xsi:type. Each XmcOpcSpeed or XmcRawSpeed child is renamed XmcOpcSpeedMeasure and moved
      /// into a new Entities element, which becomes the point's last child.
      /// </summary>
      private static XDocument Convert1V3To1V4(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList pointNodeList = configuration.SelectNodes("/*/*/Points/Point");
         if (pointNodeList != null)
         {
            foreach (XmlElement pointNode in pointNodeList)
            {
               if (pointNode.Attributes["xsi:type"] != null)
               {
                  pointNode.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcPointConfiguration, XmcCommon";
               }

               // The Entities element is created for every point, so even a point with no speed
               // child gets an empty one.
               XmlElement entitiesNode = CreateEntitiesElement(configuration);

               XmlNodeList speedNodeList = pointNode.SelectNodes("XmcOpcSpeed | XmcRawSpeed");
               if (speedNodeList != null)
               {
                  foreach (XmlNode speedNode in speedNodeList)
                  {
                     // The node returned by Rename is the one detached from pointNode, so that
                     // returned element must be a child of the point for RemoveChild to succeed.
                     var newNode = ((XmlElement)speedNode).Rename("XmcOpcSpeedMeasure");
                     pointNode.RemoveChild(newNode);
                     entitiesNode.AppendChild(newNode);
                  }
               }

               pointNode.AppendChild(entitiesNode);
            }
         }
         return configuration.ToXDocument();
      }

      /// <summary>
      /// Returns a detached Entities element with a fresh GUID refid and a type attribute; it
      /// becomes part of the tree only when the caller appends it.
      /// </summary>
      private static XmlElement CreateEntitiesElement(XmlDocument configuration)
      {
         XmlElement mainNode = configuration.CreateElement("Entities");
         XmlAttribute idAttribute = configuration.CreateAttribute("refid");
         idAttribute.Value = Guid.NewGuid().ToString();
         mainNode.Attributes.Append(idAttribute);
         XmlAttribute typeAttribute = configuration.CreateAttribute("xsi:Type");
         typeAttribute.Value = "ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.LantariaConfigurationVersion1V3";
         mainNode.Attributes.Append(typeAttribute);
         return mainNode;
      }

      /// <summary>
      /// Each point gets a deep clone inserted directly after it as a machinery-speed
      /// configuration. The clone has a new refid, a prepended Unit=MachineSpeed element, no
      /// speed-measure children, and two digital inputs given new refids, Machinery types, fresh
      /// Ids and Installed=true.
      /// </summary>
      private static XDocument Convert1V4To1V5(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         // One id provider serves the whole document, so Ids are drawn in document order: both
         // inputs of the first point, then those of the next, and so on.
         var idGenerator = LantariaSerializationVersionConversions.GetIntIdProvider(configuration);

         XmlNodeList pointNodeList = configuration.SelectNodes("/*/*/Points/Point");
         if (pointNodeList != null)
         {
            foreach (XmlElement pointNode in pointNodeList)
            {
               XmlNode machineryNode = pointNode.CloneNode(true);
               if (machineryNode.Attributes?["refid"] != null)
               {
                  // XmlConvert.ToString(Guid) writes the hyphenated lowercase form without braces.
                  machineryNode.Attributes["refid"].Value = XmlConvert.ToString(Guid.NewGuid());
               }
               if (machineryNode.Attributes?["xsi:type"] != null)
               {
                  machineryNode.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcMachinerySpeedConfiguration, XmcCommon";
               }

               XmlElement unitNode = configuration.CreateElement("Unit");
               unitNode.InnerXml = "MachineSpeed";
               machineryNode.PrependChild(unitNode);

               // SelectSingleNode here looks only at direct children of the clone, and RemoveChild
               // throws when given null, so both measure elements are expected directly under each
               // point.
               machineryNode.RemoveChild(machineryNode.SelectSingleNode("XmcOpcSpeedMeasure"));
               machineryNode.RemoveChild(machineryNode.SelectSingleNode("XmcRawSpeedMeasure"));

               // Both digital input children must exist, since their Attributes are read without a
               // null check. Their Type, Id and Installed children are rewritten only when the
               // input has a refid.
               var digitalInput1 = machineryNode.SelectSingleNode("XmcOpcDigitalInput1");
               if (digitalInput1.Attributes["refid"] != null)
               {
                  digitalInput1.Attributes["refid"].Value = XmlConvert.ToString(Guid.NewGuid());
                  digitalInput1.SelectSingleNode("Type").InnerXml = digitalInput1.SelectSingleNode("Type").InnerXml.Replace("Speed", "Machinery");
                  digitalInput1.SelectSingleNode("Id").InnerXml = idGenerator.GetId().ToString();
                  digitalInput1.SelectSingleNode("Installed").InnerXml = XmlConvert.ToString(true);
               }
               var digitalInput2 = machineryNode.SelectSingleNode("XmcOpcDigitalInput2");
               if (digitalInput2.Attributes["refid"] != null)
               {
                  digitalInput2.Attributes["refid"].Value = XmlConvert.ToString(Guid.NewGuid());
                  digitalInput2.SelectSingleNode("Type").InnerXml = digitalInput2.SelectSingleNode("Type").InnerXml.Replace("Speed", "Machinery");
                  digitalInput2.SelectSingleNode("Id").InnerXml = idGenerator.GetId().ToString();
                  digitalInput2.SelectSingleNode("Installed").InnerXml = XmlConvert.ToString(true);
               }

               // InsertAfter places the clone right after its source point, so each original is
               // immediately followed by its machinery variant.
               pointNode.ParentNode.InsertAfter(machineryNode, pointNode);
               ((XmlElement)machineryNode).Rename("Point");
            }
         }
         return configuration.ToXDocument();
      }

      /// <summary>
      /// Links the input channels used by points to their owning facility units and point names,
      /// first for the points of each facility unit and then for points inside relative-shaft
      /// global processing blocks. The five ClearOldPoints calls run only after both loops, so
      /// every GetNodeByRefId lookup in TreatPoint sees the document before those clean-ups.
      /// </summary>
      private static XDocument Convert1V5To1V6(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         var facilityUnitList = configuration.SelectNodes("/*/FacilityUnits/*");
         if (facilityUnitList != null)
         {
            foreach (XmlNode facilityUnit in facilityUnitList)
            {
               XmlNodeList pointList = facilityUnit.SelectNodes("Points/Point");
               if (pointList != null)
               {
                  foreach (XmlNode point in pointList)
                  {
                     TreatPoint(configuration, facilityUnit, point);
                  }
               }
            }
         }

         // The type name is placed into the @xsi:type predicate through String.Format, and the
         // namespace manager resolves the xsi prefix that the predicate uses.
         var globalProcessingBlockList = configuration.SelectNodes(String.Format("/*/FacilityUnits/GlobalProcessingBlocks[@xsi:type = '{0}']/*", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcRelativeShaftProcessingBlockConfiguration, XmcCommon"), CreateNamespaceManager(configuration));
         if(globalProcessingBlockList != null)
         {
            foreach (XmlNode globalProcessingBlock in globalProcessingBlockList)
            {
               XmlNodeList pointList = globalProcessingBlock.SelectNodes("Points/Point");
               if (pointList != null)
               {
                  foreach (XmlNode point in pointList)
                  {
                     TreatPoint(configuration, globalProcessingBlock, point);
                  }
               }
            }
         }

         configuration.ClearOldPoints(ProjectConstant.XPath.MEMORYMAP_CHANNEL);
         configuration.ClearOldPoints(ProjectConstant.XPath.PHASEREFERENCE_CHANNEL);
         configuration.ClearOldPoints(ProjectConstant.XPath.SPEEDREFERENCE_CHANNEL);
         configuration.ClearOldPoints(ProjectConstant.XPath.OPCSPEEDMEASURE_CHANNEL);
         configuration.ClearOldPoints(ProjectConstant.XPath.RAWSPEEDMEASURE_CHANNEL);

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Entries under ProcessingBlocks are references resolved by refid through GetNodeByRefId.
      /// The resolved definition's exact xsi:type then selects the dynamic, tacho or relative-shaft
      /// handler, and any other type is skipped. The point name defaults to an empty string when
      /// the point has no Name child.
      /// </summary>
      private static void TreatPoint(XmlDocument configuration, XmlNode facilityUnit, XmlNode point)
      {
         var pointName = "";
         XmlNode pointNameNode = point.SelectSingleNode("Name");
         if (pointNameNode != null)
         {
            pointName = pointNameNode.InnerText;
         }

         XmlNodeList processingBlocks = point.SelectNodes("ProcessingBlocks/*");
         if (processingBlocks != null)
         {
            foreach (XmlNode processingBlock in processingBlocks)
            {
               if (processingBlock.Attributes["refid"] != null)
               {
                  XmlNode processingBlockToFindOut = LantariaSerializationVersionConversions.GetNodeByRefId(configuration, processingBlock.Attributes["refid"].Value);
                  if ((processingBlockToFindOut != null) && (processingBlockToFindOut.Attributes["xsi:type"] != null))
                  {
                     switch (processingBlockToFindOut.Attributes["xsi:type"].Value)
                     {
                        case XMC_DYNAMIC_PROCESSINGBLOCK_TYPE:
                           TreatDynamicProcessingBlock(configuration, facilityUnit, processingBlockToFindOut, pointName);
                           break;
                        case XMC_TACHO_PROCESSINGBLOCK_TYPE:
                           TreatTachoProcessingBlock(configuration, facilityUnit, processingBlockToFindOut, pointName);
                           break;
                        case XMC_RELATIVESHAFT_PROCESSINGBLOCK_TYPE:
                           TreatRelativeShaftProcessingBlock(configuration, facilityUnit, processingBlockToFindOut, pointName);
                           break;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// The block's Input child refers by refid to its channel. The three document updates happen
      /// only when that channel resolves, its type is exactly the dynamic input channel type, and
      /// the facility unit has a refid. If any check fails, nothing is written.
      /// </summary>
      private static void TreatDynamicProcessingBlock(XmlDocument configuration, XmlNode facilityUnit, XmlNode processingBlock, String pointName)
      {
         XmlNode inputChannelNode = processingBlock.SelectSingleNode("Input");
         if ((inputChannelNode != null) && (inputChannelNode.Attributes["refid"] != null))
         {
            String inputChannelRefId = inputChannelNode.Attributes["refid"].Value;
            XmlNode inputChannelToFindOut = LantariaSerializationVersionConversions.GetNodeByRefId(configuration, inputChannelRefId);
            if ((inputChannelToFindOut != null) && (inputChannelToFindOut.Attributes["xsi:type"] != null) && (inputChannelToFindOut.Attributes["xsi:type"].Value == XMC_DYNAMIC_INPUTCHANNEL_TYPE)
                && (facilityUnit.Attributes["refid"] != null))
            {

               configuration.AddAssociatedMachineryNodesItem(inputChannelToFindOut, facilityUnit.Attributes["refid"].Value);
               configuration.AddPointName(inputChannelToFindOut, pointName);
               configuration.SetFacilityUnitPointRef(facilityUnit, inputChannelRefId);

            }
         }
      }

      /// <summary>
      /// Same flow as the dynamic case, except the reference child is named InputChannel and the
      /// resolved channel must be exactly the tacho input channel type.
      /// </summary>
      private static void TreatTachoProcessingBlock(XmlDocument configuration, XmlNode facilityUnit, XmlNode processingBlock, String pointName)
      {
         XmlNode inputChannelNode = processingBlock.SelectSingleNode("InputChannel");
         if ((inputChannelNode != null) && (inputChannelNode.Attributes["refid"] != null))
         {
            String inputChannelRefId = inputChannelNode.Attributes["refid"].Value;
            XmlNode inputChannelToFindOut = LantariaSerializationVersionConversions.GetNodeByRefId(configuration, inputChannelRefId);
            if ((inputChannelToFindOut != null) && (inputChannelToFindOut.Attributes["xsi:type"] != null) && (inputChannelToFindOut.Attributes["xsi:type"].Value == XMC_TACHO_INPUTCHANNEL_TYPE) && (facilityUnit.Attributes["refid"] != null))
            {

               configuration.AddAssociatedMachineryNodesItem(inputChannelToFindOut, facilityUnit.Attributes["refid"].Value);
               configuration.AddPointName(inputChannelToFindOut, pointName);
               configuration.SetFacilityUnitPointRef(facilityUnit, inputChannelRefId);

            }
         }
      }

      /// <summary>
      /// Here the processing block itself takes the place of the input channel. Each update is
      /// guarded separately, so AddPointName always runs even when the unit or the block has no
      /// refid.
      /// </summary>
      private static void TreatRelativeShaftProcessingBlock(XmlDocument configuration, XmlNode facilityUnit, XmlNode processingBlock, String pointName)
      {
         if (facilityUnit.Attributes["refid"] != null)
         {
            configuration.AddAssociatedMachineryNodesItem(processingBlock, facilityUnit.Attributes["refid"].Value);
         }
         configuration.AddPointName(processingBlock, pointName);

         if (processingBlock.Attributes["refid"] != null)
         {
            configuration.SetFacilityUnitPointRef(facilityUnit, processingBlock.Attributes["refid"].Value);
         }
      }

      /// <summary>
      /// Each Point's xsi:type value is used as the refid when searching the PointUnits entries.
      /// When a matching unit has a Unit child, a new Unit element with a copy of that child's
      /// xsi:type is appended to the point's parent. The point itself is then removed whether or
      /// not a unit was found.
      /// </summary>
      private static XDocument Convert1V6To1V7(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList pointNodeList = configuration.SelectNodes("/*/*/Points/Point");
         if (pointNodeList != null)
         {
            foreach (XmlNode pointNode in pointNodeList)
            {
               if (pointNode.Attributes["xsi:type"] != null)
               {
                  string pointUnitRefid = pointNode.Attributes["xsi:type"].Value;
                  var unitNode = configuration.SelectSingleNode("/*/*/PointUnits/ch.AlraBex.Lantaria.Configuration.Xmc.XmcPointUnitConfiguration[@refid='" + pointUnitRefid + "']");
                  if (unitNode != null)
                  {
                     var unitNameNode = unitNode.SelectSingleNode("Unit");
                     if (unitNameNode != null)
                     {
                        XmlAttribute typeAttribut = configuration.CreateAttribute("xsi:type");
                        // The Unit child found must carry an xsi:type attribute, otherwise .Value
                        // throws on the null attribute.
                        typeAttribut.Value = unitNameNode.Attributes["xsi:type"].Value;
                        XmlElement newNode = configuration.CreateElement("Unit");
                        newNode.Attributes.Append(typeAttribut);
                        pointNode.ParentNode.AppendChild(newNode);
                     }
                  }
               }
               pointNode.ParentNode.RemoveChild(pointNode);
            }
         }
         return configuration.ToXDocument();
      }

      /// <summary>
      /// Each XmvRmsBuffering block inside a Lantaria1CmssBuffering is retyped. It becomes a
      /// band-peak buffering only when it has band-peak outputs and none of the other six features.
      /// For example, band peak together with a phasor, or no band peak at all, gives a numerical
      /// buffering, whose Name is then also updated.
      /// </summary>
      private static XDocument Convert1V7To1V8(XDocument document)
      {
         var configuration = document.ToXmlDocument();

        XmlNodeList xmvCmssBufferong = configuration.SelectNodes("/*/*/*[@xsi:type='ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssBuffering, XmcCommon']/BufferingBlock/*[@xsi:type='ch.AlraBex.Lantaria.Configuration.Xmc.XmvRmsBuffering, XmcCommon']", CreateNamespaceManager(configuration));
        if (xmvCmssBufferong != null)
        {
           foreach (XmlNode cmssBuffering in xmvCmssBufferong)
           {
              var hasOrderTracking = HasOrderTracking(cmssBuffering);
              var hasSpeedReference = HasSpeedReference(cmssBuffering);
              var hasVector = HasVector(cmssBuffering);
              var hasPhasor = HasPhasor(cmssBuffering);
              var hasScalarWithPhaseOutput = HasScalarWithPhaseOutput(cmssBuffering);
              var hasOnlyHarmonic = HasOnlyHarmonic(cmssBuffering);
              var hasBandPeak = HasBandPeak(cmssBuffering);

              if (hasBandPeak && !(hasOrderTracking || hasSpeedReference || hasVector || hasPhasor || hasScalarWithPhaseOutput || hasOnlyHarmonic))
              {
                  cmssBuffering.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssBandPeakBuffering, XmcCommon";
              }
              else 
              {
                 cmssBuffering.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.Lantaria1CmssNumericalBuffering, XmcCommon";
                 UpdateXmvCardName(cmssBuffering);
              }
           }
        }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Both replacements run one after the other on the Name text, so "Card_MedialRms" becomes
      /// "Card_Numerical". A name containing both spellings has both replaced, and a node without
      /// Name is left alone.
      /// </summary>
      private static void UpdateXmvCardName(XmlNode cardNode)
      {
        var cardName = cardNode.SelectSingleNode("Name");
        if (cardName != null)
        {
           if (cardName.InnerText.Contains("MedialRms"))
           {
              cardName.InnerText = cardName.InnerText.Replace("MedialRms", "Numerical");
           }

           if (cardName.InnerText.Contains("Medial_Rms"))
           {
              cardName.InnerText = cardName.InnerText.Replace("Medial_Rms", "Numerical");
           }
        }
      }

      /// <summary>
      /// Each Has* probe runs a relative XPath from the buffering block and returns true as soon as
      /// at least one node matches. Order-tracking and speed-reference outputs sit two levels down,
      /// band-peak outputs one level down.
      /// </summary>
      private static bool HasOrderTracking(XmlNode cardNode)
      {
        var otNodes = cardNode.SelectNodes("*/*/OtOutputs/OtOutput");
        return otNodes != null && otNodes.Count > 0;
      }

      private static bool HasSpeedReference(XmlNode cardNode)
      {
       var srNodes = cardNode.SelectNodes("*/*/SrOutputs/SrOutput");
       return srNodes != null && srNodes.Count > 0;
      }

      private static bool HasBandPeak(XmlNode cardNode)
      {
        var bpNodes = cardNode.SelectNodes("*/BpOutputs/BpOutput");
        return bpNodes != null && bpNodes.Count > 0;
      }

      private static bool HasVector(XmlNode cardNode)
      {
        var vectorNodes = cardNode.SelectNodes("*/*/IIR2opVmGroupCH*vector_ch_m*_*");
        return vectorNodes != null && vectorNodes.Count > 0;
      }

      private static bool HasPhasor(XmlNode cardNode)
      {
        // Phasor outputs are found by the presence of a Slow output under the constant_mode5
        // detections.
        var phasorNodes = cardNode.SelectNodes("*/*/Modes/ModeConstants/constant_mode5/Detections/Detection/Outs/Slow");
        return phasorNodes != null && phasorNodes.Count > 0;
      }

      private static bool HasScalarWithPhaseOutput(XmlNode cardNode)
      {
        // Matches children whose xsi:type equals one of four literal values. The namespace manager
        // is built from the node's owner document because the predicate uses the xsi prefix.
        var swphaseNodes = cardNode.SelectNodes("*/*[@xsi:type='FixedFreqArgWithVm_HC_PW_PHI'] | */*[@xsi:type='FixedFreqArgWithVm_HC_PW_TSq'] | */*[@xsi:type='FixedFreqArgWithVm_Arg_PW'] | */*[@xsi:type='FixedFreqArgWithVm_Arg_MT_ABS']", CreateNamespaceManager(cardNode.OwnerDocument));
        return swphaseNodes != null && swphaseNodes.Count > 0;
      }

      private static bool HasOnlyHarmonic(XmlNode cardNode)
      {
        // True when any constant_mode3 extraction has one of the four ArithmeticIntegrator
        // xsi:type values.
        var ariaINodes =  cardNode.SelectNodes("*/*/Modes/ModeConstants/constant_mode3/Extractions/Extraction[@xsi:type='ArithmeticIntegrator_PW'] | */*/Modes/ModeConstants/constant_mode3/Extractions/Extraction[@xsi:type='ArithmeticIntegrator_HC_PW_TSq'] | */*/Modes/ModeConstants/ constant_mode3/Extractions/Extraction[@xsi:type='ArithmeticIntegrator_SSQ2'] | */*/Modes/ModeConstants/constant_mode3/Extractions/Extraction[@xsi:type='ArithmeticIntegrator_HC_PW_PHI']", CreateNamespaceManager(cardNode.OwnerDocument));
        return ariaINodes != null && ariaINodes.Count > 0;
      }

      /// <summary>
      /// Every processing-block entry under a point gets UseAppliedPhysicalValues=false appended.
      /// The InnerXml append re-parses each block's existing children.
      /// </summary>
      private static XDocument Convert1V8To1V9(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         var pointNodeList = configuration.SelectNodes("/*/FacilityUnits/*/Points/*/ProcessingBlocks/*");
         if (pointNodeList != null)
         {
            foreach (XmlNode node in pointNodeList)
            {
               node.InnerXml += "<UseAppliedPhysicalValues>false</UseAppliedPhysicalValues>";
            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Every FacilityUnits element at any depth is retyped when it already has an xsi:type. It
      /// then gets an AdmkCom1Present=false child and an AdmkCom3IcpItem child. Because the
      /// assigned fragment has its own AdmkCom3IcpItem root, the result is an AdmkCom3IcpItem
      /// wrapping another one that holds the four Present=false flags.
      /// </summary>
      private static XDocument Convert1V9To1V10(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         XmlNodeList nodes = configuration.SelectNodes("//FacilityUnits");
         if (nodes != null)
         {
            foreach (XmlElement node in nodes)
            {
               if (node.Attributes["xsi:type"] != null)
               {
                  node.Attributes["xsi:type"].Value = "ch.AlraBex.Lantaria.Configuration.Xmc.XmcFacilityUnitConfiguration, XmcCommon";
               }
               XmlElement admkCommon = configuration.CreateElement("AdmkCom1Present");
               admkCommon.InnerXml = "false";
               node.AppendChild(admkCommon);
               XmlElement admkICP3item = configuration.CreateElement("AdmkCom3IcpItem");
               admkICP3item.InnerXml =
                  "<AdmkCom3IcpItem><AdmkCom3IcpItem1Present>false</AdmkCom3IcpItem1Present><AdmkCom3IcpItem2Present>false</AdmkCom3IcpItem2Present><AdmkCom3IcpItem3Present>false</AdmkCom3IcpItem3Present><AdmkCom3IcpItem4Present>false</AdmkCom3IcpItem4Present></AdmkCom3IcpItem>";
               node.AppendChild(admkICP3item);
            }
         }
         return configuration.ToXDocument();
      }

      /// <summary>
      /// Every InputChannel element at any depth has its buffer lengths checked, and they are
      /// rewritten only when their counts exceed MAX_NUM_BUFFERS.
      /// </summary>
      private static XDocument Convert2V2To2V3(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         var inputList = configuration.SelectNodes("//InputChannel");
         // Is the node inputChannel exists
         if (inputList != null && inputList.Count > 0)
         {
            // The cast assumes SelectNodes returns only elements, which a plain element name test
            // guarantees.
            foreach (XmlElement channel in inputList)
            {
               FixNodeBufferSizes(channel);
            }
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// The three lengths become counts by integer division: short in 100 ms units, medium in 1 s
      /// units, long in 10 s units. For example, 150 ms gives 1 short buffer. A missing short
      /// length counts as 10, but a missing medium or long length counts as 0. Attributes are
      /// rewritten only when the total exceeds 42, and the long count is reduced before the medium
      /// count.
      /// </summary>
      private static void FixNodeBufferSizes(XmlElement node)
      {
         XmlAttribute attributeShortBufferSize;
         XmlAttribute attributeMediumBufferSize;
         XmlAttribute attributeLongBufferSize;

         var shortBufferSize = GetBufferLenMsecAndValueAttribute(node, "ShortBufferLength", out attributeShortBufferSize) / 100; // 100ms for one buffer
         if (attributeShortBufferSize == null) // Short buffer is disable
         {
            shortBufferSize = 10; // 10 buffer = 1 second = default value
         }

         var mediumBufferSize = GetBufferLenMsecAndValueAttribute(node, "MediumBufferLength", out attributeMediumBufferSize) / 1000; // 1 second for one buffer
         var longBufferSize = GetBufferLenMsecAndValueAttribute(node, "LongBufferLength", out attributeLongBufferSize) / 10000; // 10 seconds for one buffer

         // To fix each sum of long < 10 seconds
         if (shortBufferSize + longBufferSize + mediumBufferSize > MAX_NUM_BUFFERS)
         {
            // A short count above the limit takes the whole budget. For example, 5000 ms gives 50,
            // which is set to 42 and exported as 4200 ms, and medium and long become 0.
            if (shortBufferSize > MAX_NUM_BUFFERS)
            {
               shortBufferSize = MAX_NUM_BUFFERS;
               longBufferSize = 0;
               mediumBufferSize = 0;
            }
            else
            {
               // The excess is the total minus 42, taken from long first, and any shortfall is
               // passed on to medium. Example: short 20, medium 15, long 10 gives an excess of 3
               // and long 7 (70000 ms). Example: short 30, medium 20, long 5 gives an excess of 13
               // and long -8, so medium becomes 12 and long 0. Medium always ends at 42 minus
               // short or more, so it never goes negative.
               var totalOfOtherBuffersExceededSum = longBufferSize + mediumBufferSize - MAX_NUM_BUFFERS + shortBufferSize;
               longBufferSize -= totalOfOtherBuffersExceededSum;
               if (longBufferSize < 0)
               {
                  // We have to take from medium buffer
                  mediumBufferSize += longBufferSize;
                  longBufferSize = 0;
               }
            }

            // Only attributes that already exist are rewritten, and a length missing from the
            // document stays missing even though its count took part in the sum.
            if (attributeShortBufferSize != null)
            {
               attributeShortBufferSize.Value = m_timeSpanReader.Export(TimeSpan.FromMilliseconds(shortBufferSize * 100));
            }
            if (attributeMediumBufferSize != null)
            {
               attributeMediumBufferSize.Value = m_timeSpanReader.Export(TimeSpan.FromMilliseconds(mediumBufferSize * 1000));
            }
            if (attributeLongBufferSize != null)
            {
               attributeLongBufferSize.Value = m_timeSpanReader.Export(TimeSpan.FromMilliseconds(longBufferSize * 10000));
            }
         }
      }

      /// <param name="propertyName">Ex : "ShortBufferLength", "MediumBufferLength", "LongBufferLength"</param>
      private static int GetBufferLenMsecAndValueAttribute(XmlElement parentNode, String propertyName, out XmlAttribute valueAttribute)
      {
         // A value is read only when exactly one Nanosecond element exists. Its "value" attribute
         // is parsed as a TimeSpan and truncated to whole milliseconds. With zero or several
         // matches the method returns 0 and sets valueAttribute to null. A single match without a
         // "value" attribute makes .Value throw.
         XmlNodeList shortMediumLongBufferNodes = parentNode.SelectNodes("FacilityParameters/" + propertyName + "/Nanosecond");

         if ((shortMediumLongBufferNodes != null) && (shortMediumLongBufferNodes.Count == 1) && (shortMediumLongBufferNodes[0].Attributes != null))
         {
            valueAttribute = shortMediumLongBufferNodes[0].Attributes["value"];
            return (int)m_timeSpanReader.Parse(valueAttribute.Value).TotalMilliseconds;
         }

         valueAttribute = null;
         return 0;
      }

      /// <summary>
      /// Gap filters, dynamic input channels and tacho input channels each get a ref_id and the
      /// IsDisabled and IsAutoNaming properties. Dynamic input channels also get a copy of the
      /// demodulation template and a DemodulationSpectrum reference element.
      /// </summary>
      private static XDocument Convert2V4To2V5(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         foreach (XmlNode gfiltre in configuration.SelectNodes("/*/FacilityUnits/*/Points/*/ProcessingBlocks/*/GapFilter"))
         {
            AddIsDisabledAndIsAutoNaming(gfiltre);
         }
            
         foreach (XmlNode dynInputChannel in configuration.SelectNodes(ProjectConstant.XPath.DYNAMIC_INPUT_CHANNEL))
         {
            AddIsDisabledAndIsAutoNaming(dynInputChannel);
            AddDemodulation(dynInputChannel);
         }

         foreach (XmlNode tachoInputChannel in configuration.SelectNodes(ProjectConstant.XPath.TACHO_INPUT_CHANNEL))
         {
            AddIsDisabledAndIsAutoNaming(tachoInputChannel);
         }

         return configuration.ToXDocument();
      }

      /// <summary>
      /// Guid.ToString("B") gives the braced form, 38 characters long, for the new ref_id. Both
      /// property elements start as false.
      /// </summary>
      private static void AddIsDisabledAndIsAutoNaming(XmlNode node)
      {
         AddAttribute(node, "ref_id", Guid.NewGuid().ToString("B"));
         AddPropertyNode(node, "IsDisabled", "false", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcConfigurationBoolean, XmcCommon");
         AddPropertyNode(node, "IsAutoNaming", "false", "ch.AlraBex.Lantaria.Configuration.Xmc.XmcConfigurationBoolean, XmcCommon");
      }

      /// <summary>
      /// The /Demodulation element loaded from the embedded resource is kept here after the first
      /// AddDemodulation call. It belongs to its own XmlDocument and is reused by later calls and
      /// later conversions.
      /// </summary>
      private static XmlNode _demodulationSpectrumNode;

      private static void AddDemodulation(XmlNode auxiliaryDynamicProcessingNode)
      {
         if (_demodulationSpectrumNode == null)
         {
            // GetManifestResourceStream returns null when no resource has this name, and the
            // StreamReader constructor then throws ArgumentNullException.
            using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("XmcCommon.Resources.DemodulationSpectrum.xml"))
            {
               var doc = new XmlDocument();
               using (var reader = new StreamReader(resourceStream, Encoding.UTF8))
               {
                  doc.Load(reader);
               }
               _demodulationSpectrumNode = doc.SelectSingleNode("/Demodulation");
            }
         }

         // ImportNode makes a deep copy owned by the target document, so the cached template is
         // never attached or changed. Only the copy gets a fresh ref_id, which requires the
         // template's root to carry a ref_id attribute.
         var imported = auxiliaryDynamicProcessingNode.OwnerDocument.ImportNode(_demodulationSpectrumNode, true);
         imported.Attributes["ref_id"].Value = Guid.NewGuid().ToString("B");
         auxiliaryDynamicProcessingNode.AppendChild(imported);

         var demodulationSpectrumReference = auxiliaryDynamicProcessingNode.OwnerDocument.CreateElement("DemodulationSpectrum");
         auxiliaryDynamicProcessingNode.AppendChild(demodulationSpectrumReference);
         AddAttribute(demodulationSpectrumReference, "lantaria_ref", "/*/DemodulationSpectrum");
      }

      /// <summary>
      /// Appends a Property element as the node's last child, with name, value and type attributes
      /// in that order.
      /// </summary>
      private static void AddPropertyNode(XmlNode node, string nameValue, string valueValue, string typeValue)
      {
         XmlElement propertyNode = node.OwnerDocument.CreateElement("Property");
         node.AppendChild(propertyNode);

         AddAttribute(propertyNode, "name", nameValue);
         AddAttribute(propertyNode, "value", valueValue);
         AddAttribute(propertyNode, "type", typeValue);
      }

      /// <summary>
      /// Throws ArgumentNullException for a null node, a node without an owner document (such as
      /// the XmlDocument itself) or one without an attribute collection.
      /// XmlAttributeCollection.Append replaces an existing attribute of the same name instead of
      /// adding a second one.
      /// </summary>
      private static void AddAttribute(XmlNode xmlNode, String attributeName, String attributeValue)
      {
         if (xmlNode == null)
         {
            throw new ArgumentNullException("xmlNode");
         }
         if (xmlNode.OwnerDocument == null)
         {
            throw new ArgumentNullException("xmlNode.OwnerDocument");
         }
         if (xmlNode.Attributes == null)
         {
            throw new ArgumentNullException("xmlNode.Attributes");

         }
         XmlAttribute attribute = xmlNode.OwnerDocument.CreateAttribute(attributeName);
         attribute.Value = attributeValue;
         xmlNode.Attributes.Append(attribute);
      }

      /// <summary>
      /// Facility units whose ethernet_domain attribute is "Speed" get it changed to "Unknown".
      /// Units with any other value, or without the attribute, are untouched.
      /// </summary>
      private static XDocument Convert2V5To2V6(XDocument document)
      {
         var configuration = document.ToXmlDocument();

         var unitsWithOrderTracking = configuration.SelectNodes("/*/FacilityUnits/*[@ethernet_domain = 'Speed']");
         if (unitsWithOrderTracking != null)
         {
            foreach (XmlElement unit in unitsWithOrderTracking)
            {
               var ethernetDomainAttribute = unit.Attributes?["ethernet_domain"];
               if (ethernetDomainAttribute != null && ethernetDomainAttribute.Value == "Speed")
               {
                  ethernetDomainAttribute.Value = "Unknown";
               }
            }
         }

         return configuration.ToXDocument();
      }

      #endregion

      #region Public method

      /// <summary>
      /// The returned upgrades run as a chain. Each entry's target version is the next entry's
      /// source version, so a new step must start at the last target and removing one breaks the
      /// chain.
      /// </summary>
      public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
      {
         // The 1.15→2.0 and 2.0→2.1 steps apply XSLT resources from this assembly by name, 2.1→2.2
         // only raises the version, and 2.3→2.4 applies the renaming list below. The 1.15→2.0 and
         // 2.4→2.5 entries also carry a list pairing PackageIdentifier.Standard with versions 2.0
         // and 3.0.
         var packageUpgrades = new List<IPackageUpgrade>
                               {
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 0), new Version(1, 1), Convert1V0To1V1),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 1), new Version(1, 2), Convert1V1To1V2),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 2), new Version(1, 3), Convert1V2To1V3),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 3), new Version(1, 4), Convert1V3To1V4),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 4), new Version(1, 5), Convert1V4To1V5),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 5), new Version(1, 6), Convert1V5To1V6),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 6), new Version(1, 7), Convert1V6To1V7),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 7), new Version(1, 8), Convert1V7To1V8),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 8), new Version(1, 9), Convert1V8To1V9),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 9), new Version(1, 10), Convert1V9To1V10),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 10), new Version(1, 11), Convert1V10To1V11),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 11), new Version(1, 12), Convert1V11To1V12),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 12), new Version(1, 13), Convert1V12To1V13),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 13), new Version(1, 14), Convert1V13To1V14),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(1, 14), new Version(1, 15), Convert1V14To1V15),
                                  new XsltUpgrade(XmcGlobalProvider.PackageId,
                                                   new Version(1, 15),
                                                   new Version(2, 0),
                                                   Assembly.GetExecutingAssembly(),
                                                   "ch.AlraBex.Lantaria.Configuration.Xmc.Convert1V15To2V0.xslt",
                                                   new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(2, 0)) }),
                                  new XsltUpgrade(XmcGlobalProvider.PackageId, new Version(2, 0), new Version(2, 1), Assembly.GetExecutingAssembly(), "ch.AlraBex.Lantaria.Configuration.Xmc.Convert2V0To2V1.xslt"),
                                  new IncrementPackageVersionUpgrade(XmcGlobalProvider.PackageId, new Version(2, 1), new Version(2, 2)),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(2, 2), new Version(2, 3), Convert2V2To2V3),
                                  new PropertyRenamingUpgrade(XmcGlobalProvider.PackageId, new Version(2, 3), new Version(2, 4), BuildPropertiesChangesListFor2_4() ),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(2, 4), new Version(2, 5), Convert2V4To2V5, new List<Tuple<PackageIdentifier, Version>> { new Tuple<PackageIdentifier, Version>(PackageIdentifier.Standard, new Version(3, 0)) }),
                                  new GenericXmlUpgrade(XmcGlobalProvider.PackageId, new Version(2, 5), new Version(2, 6), Convert2V5To2V6),
                                  new Convert02V06To02V07(),
                                  new Convert02V07To02V08(),
                                };

         return packageUpgrades;
      }

      private static XmlNamespaceManager CreateNamespaceManager(XmlDocument configuration)
      {
         var namespaceManager = new XmlNamespaceManager(configuration.NameTable);
         namespaceManager.AddNamespace("xsi", PersistanceNamespaceManager.XmlSchemaInstance.NamespaceName);
         return namespaceManager;
      }

      /// <summary>
      /// Holds a single entry for XmcUdpDispatcherConfiguration, with the argument "true" and the
      /// property name IsProxy. The meaning of these arguments is defined by PropertyRenameInfo.
      /// </summary>
      private static List<PropertyRenamingUpgrade.PropertyRenameInfo> BuildPropertiesChangesListFor2_4()
      {
         var items = new List<PropertyRenamingUpgrade.PropertyRenameInfo>();
         items.Add(new PropertyRenamingUpgrade.PropertyRenameInfo("ch.AlraBex.Lantaria.Configuration.Discovery.XmcUdpDispatcherConfiguration", "true", new[] { "IsProxy" }));
         return items;
      }

      /// <summary>
      /// Removes and returns the oldest node of the given kind, so nodes are taken in the order
      /// they were grouped. The key is dropped once its list is empty, which keeps ContainsKey and
      /// Count in line with what remains. An absent key throws KeyNotFoundException, so callers
      /// check ContainsKey first.
      /// </summary>
      private static XmlNode Dequeue(this Dictionary<byte, List<XmlNode>> dic, byte type)
      {
         var value = dic[type][0];
         dic[type].RemoveAt(0);
         if (dic[type].Count == 0)
         {
            dic.Remove(type);
         }

         return value;
      }
      #endregion
   }
}
