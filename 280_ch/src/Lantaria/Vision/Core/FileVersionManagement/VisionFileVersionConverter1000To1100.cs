/*
 * Migrates a project XML stream from format 10.0 to 11.0. When the TEST application's properties
 * are at version 1.0.0 and hold a 'Specific' time range whose DataEntities carries both begin and
 * end timestamps, every DataEntities element in the document gets a nested
 * AbsolutePeriods/Value/PeriodList/Item element with that one period. The document is saved into a
 * new MemoryStream even when no condition matches, so callers always receive a re-serialized copy.
 */
using System;
using System.IO;
using System.Xml;
using Rebex.IO.Compression;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace Lantaria.Vision.Core.FileVersionManagement
{
    internal class VisionFileVersionConverter1000To1100 : IFileVersionConverter
    {
        public Version VersionFrom => new Version(10, 0);

        public Version VersionTo => new Version(11, 0);


        public Stream Convert(ZipArchive zipArchive, Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);

            // The XPath takes the Properties of the first Application whose type attribute is
            // TEST; the null-conditional chain makes a missing node or attribute skip the
            // migration instead of throwing.
            XmlNode appProperties = document.SelectSingleNode("LantariaProject/Applications/Application[@type='TEST']/Properties");
            if (appProperties?.Attributes?["version"]?.Value == "1.0.0")
            {
                // Matches only a TimeRangeProperties child that has a Type child element whose
                // text is 'Specific'.
                XmlNode timeRangeProperties = appProperties.SelectSingleNode("TimeRangeProperties[./Type='Specific']");
                if (timeRangeProperties?.Attributes?["type"]?.Value == "ch.AlraBex.Lantaria.Client.Settings.TimeRangeSettings")
                {
                    XmlNode dataEntities = timeRangeProperties.SelectSingleNode("DataEntities");

                    // The timestamps are copied as raw attribute strings without parsing, and the
                    // update runs only when both exist.
                    string beginTimestamp = dataEntities?.Attributes?["beginTimestamp"]?.Value;
                    string endTimestamp = dataEntities?.Attributes?["endTimestamp"]?.Value;
                    if (beginTimestamp != null && endTimestamp != null)
                    {
                        UpdateDataEntitySplitModeDescriptors(document, beginTimestamp, endTimestamp);
                    }
                }
            }

            MemoryStream updatedStream = new MemoryStream();
            document.Save(updatedStream);
            updatedStream.Flush();

            return updatedStream;
        }

        /// <summary>
        /// Walks every DataEntities element in the whole document, not just the one that supplied
        /// the timestamps. Each pass creates fresh elements because an XmlNode can have only one
        /// parent, and the chain is appended under the existing node in place.
        /// </summary>
        private static void UpdateDataEntitySplitModeDescriptors(XmlDocument coreProjectXmlDocument, string beginTimestamp, string endTimestamp)
        {
            // Xpath "DataEntities" nodes can't be replaced due to LantariaConfigurationItem reference kept in DataEntityPlot instances
            foreach (XmlNode dataEntitiesNode in coreProjectXmlDocument.GetElementsByTagName("DataEntities"))
            {
                XmlNode absolutePeriodsNode = coreProjectXmlDocument.CreateElement("AbsolutePeriods");
                dataEntitiesNode.AppendChild(absolutePeriodsNode);

                XmlNode valueNode = coreProjectXmlDocument.CreateElement("Value");
                absolutePeriodsNode.AppendChild(valueNode);

                XmlNode periodListNode = coreProjectXmlDocument.CreateElement("PeriodList");
                valueNode.AppendChild(periodListNode);

                XmlElement dataEntityPeriodNode = coreProjectXmlDocument.CreateElement("Item");
                periodListNode.AppendChild(dataEntityPeriodNode);
                dataEntityPeriodNode.SetAttribute("beginTimestamp", beginTimestamp);
                dataEntityPeriodNode.SetAttribute("endTimestamp", endTimestamp);
                // The single period starts with an empty exclusion list.
                dataEntityPeriodNode.SetAttribute("excludedDataIds", String.Empty);
            }
        }
    }
}
