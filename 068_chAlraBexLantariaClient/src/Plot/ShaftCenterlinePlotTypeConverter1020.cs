/*
 * Upgrades a saved plot configuration XML from version 1.0 to 2.0 by moving data out of a
 * per-series global configuration into that series' element derivation. Convert parses the whole
 * input stream into an XmlDocument and edits it in place with UpdateShaftCenterlinePlotModels. It
 * then writes the result into a new MemoryStream and returns that stream.
 */
using System;
using System.IO;
using System.Xml;

using ch.AlraBex.Lantaria.FileVersionManagement;

using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ShaftCenterlinePlotTypeConverter1020 : IFileVersionConverter
    {
        public Version VersionFrom => new Version(1, 0);

        public Version VersionTo => new Version(2, 0);

        public Stream Convert(ZipArchive zipArchive, Stream stream)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(stream);

            UpdateShaftCenterlinePlotModels(xmlDocument);

            var resultStream = new MemoryStream();
            xmlDocument.Save(resultStream);
            resultStream.Flush();

            return resultStream;
        }

        private static void UpdateShaftCenterlinePlotModels(XmlDocument xmlDocument)
        {
            // Matches each element of the Lantaria.Plot array whose DocumentTypeId string equals
            // the given GUID; the other paths below are evaluated relative to each series element
            // found under such a plot.
            const string nodeXPathPlotDocuments = "/baseElement/globalConfigurations[@key='Lantaria.Plot']/array/element[string[@name='DocumentTypeId']/text()='32060113-0205-28F6-39DE-FC44DA966F94']";
            const string nodeXPathSeries = @"series/element";
            const string nodeXPathGlobalConfigurations = "baseElement/globalConfigurations[@key='Lantaria.Plot.Series.ScalarFromCartesianBasedSeriesModel']";
            const string nodeXPathCartesianBasedSeriesModel = @"baseElement/elementDerivation[@baseType='Lantaria.Plot.Series.ScalarBasedSeriesModel']";
            const string nodeXPathReferenceCartesian = @"import/reference";
            const string nodeXPathBaseElement = @"baseElement";
            const string attributeXillexIdReference = "xillexIdReference";

            var ShaftCenterlinePlotNodes = xmlDocument.SelectNodes(nodeXPathPlotDocuments);
            if (ShaftCenterlinePlotNodes == null)
            {
                return;
            }

            foreach (var ShaftCenterlinePlotNode in ShaftCenterlinePlotNodes)
            {
                var trendPlotNodes = ((XmlNode)ShaftCenterlinePlotNode).SelectNodes(nodeXPathSeries);
                if (trendPlotNodes != null)
                {
                    foreach (XmlNode seriesNode in trendPlotNodes)
                    {
                        var cartesianBasedSeriesModelNode = seriesNode.SelectSingleNode(nodeXPathCartesianBasedSeriesModel);
                        var globalConfigurationNode = seriesNode.SelectSingleNode(nodeXPathGlobalConfigurations);
                        var referenceCartesianNode = globalConfigurationNode?.SelectSingleNode(nodeXPathReferenceCartesian);

                        // A series is changed only when it has all three parts: the
                        // ScalarBasedSeriesModel derivation, the
                        // ScalarFromCartesianBasedSeriesModel configuration, and an
                        // import/reference inside that configuration. Otherwise the series is left
                        // as it is.
                        if (cartesianBasedSeriesModelNode != null && globalConfigurationNode != null && referenceCartesianNode != null)
                        {
                            // The .// path collects reference descendants of the import/reference
                            // node but not the node itself, so an import with no nested reference
                            // copies nothing here.
                            var newReferenceNodes = referenceCartesianNode.SelectNodes(".//reference");
                            var cartesianBasedNode = cartesianBasedSeriesModelNode.SelectSingleNode(nodeXPathBaseElement);

                            if (newReferenceNodes != null && cartesianBasedNode != null)
                            {
                                foreach (XmlNode newReferenceNode in newReferenceNodes)
                                {
                                    // Clone is a deep copy, so each appended reference keeps its
                                    // whole subtree while the originals stay under the
                                    // configuration that is removed below.
                                    cartesianBasedNode.AppendChild(newReferenceNode.Clone());
                                }
                                // Derivations are taken only from direct children of
                                // import/reference, and they are appended after the references to
                                // the same baseElement that received them.
                                var elementDerivationNodes =
                                    referenceCartesianNode.SelectNodes("elementDerivation[@baseType='Lantaria.Plot.Series.ScalarFromCartesianBasedSeriesModel']");

                                var baseElementNode = cartesianBasedSeriesModelNode.SelectSingleNode(nodeXPathBaseElement);
                                if (elementDerivationNodes != null && baseElementNode != null)
                                {
                                    foreach (XmlNode node in elementDerivationNodes)
                                    {
                                        baseElementNode.AppendChild(node.Clone());
                                    }

                                    var globalConfigurationsNode = seriesNode.SelectSingleNode(nodeXPathBaseElement);
                                    // The configuration was found as a direct child of the series'
                                    // baseElement, so removing it there drops the old data once
                                    // its parts have been copied. This step and the next run only
                                    // when the derivation list and baseElement were found.
                                    globalConfigurationsNode?.RemoveChild(globalConfigurationNode);

                                    var cartesianBasedSeriesBaseElementNode = cartesianBasedSeriesModelNode.SelectSingleNode(nodeXPathBaseElement);
                                    if (cartesianBasedSeriesBaseElementNode?.Attributes != null)
                                    {
                                        // Points the derivation's baseElement at xillexIdReference
                                        // 2, overwriting any earlier value.
                                        cartesianBasedSeriesBaseElementNode.Attributes[attributeXillexIdReference].Value = "2";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


    }
}
