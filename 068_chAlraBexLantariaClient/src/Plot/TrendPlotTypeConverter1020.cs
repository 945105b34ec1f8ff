/*
 * Upgrades saved trend plot configuration XML from 1.0 to 2.0 by tagging each x-axis tuple
 * configuration with a boolean attribute. Convert loads the stream into an XmlDocument and runs
 * UpdateTrendPlotModels with two XPaths. The paths differ in whether DocumentTypeId is matched by
 * @key or by @name, and in the node they end on. The edited document is then saved into a new
 * MemoryStream.
 */
using System;
using System.IO;
using System.Xml;

using ch.AlraBex.Lantaria.FileVersionManagement;

using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class TrendPlotTypeConverter1020 : IFileVersionConverter
    {
        public Version VersionFrom => new Version(1, 0);

        public Version VersionTo => new Version(2, 0);

        public Stream Convert(ZipArchive zipArchive, Stream stream)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(stream);

            // The predicate only requires that some array element carry the id; the path then
            // descends into every array element of that configuration and keeps axis
            // configurations whose xillexIdReference is 2.
            UpdateTrendPlotModels(xmlDocument, @"/baseElement/globalConfigurations[@key='Lantaria.Plot'][array/element[string[@key='DocumentTypeId']/text() = '32060113-0205-28F6-39DE-FC44DA966F94']]/array/element/globalConfigurations[@key='Lantaria.Plot.Trend']/trend/documentLayoutConfiguration/axisConfigurations/element[axisConfiguration/xillexIdReference/text()='2']/axisConfiguration");

            UpdateTrendPlotModels(xmlDocument, @"/baseElement/globalConfigurations[@key='Lantaria.Plot'][array/element[string[@name='DocumentTypeId']/text() = '32060113-0205-28F6-39DE-FC44DA966F94']]/array/element/globalConfigurations[@key='Lantaria.Plot.Trend']/trend/documentLayoutConfiguration/axisConfigurations/element[axisConfiguration/xillexIdReference/text()='2']/array/element");


            var resultStream = new MemoryStream();
            xmlDocument.Save(resultStream);
            resultStream.Flush();

            return resultStream;
        }

        private void UpdateTrendPlotModels(XmlDocument xmlDocument, string trendPlotModelBaseNodesPath)
        {
            var trendPlotModelNodes = xmlDocument.SelectNodes(trendPlotModelBaseNodesPath);

            if (trendPlotModelNodes != null)
            {
                foreach (XmlNode node in trendPlotModelNodes)
                {
                    // Nodes that lack the DimensionId guid, or hold a value that does not parse,
                    // are skipped unchanged.
                    var dimensionNameAttribute = node.SelectSingleNode("settings/globalConfigurations[@key='Lantaria.Dimension.DimensionNameAttribute']/guid[@name='DimensionId']")?.Attributes?["value"];
                    if (dimensionNameAttribute != null && Guid.TryParse(dimensionNameAttribute.Value, out Guid dimensionId))
                    {
                        // Any dimension other than RotationSpeed counts as vibration. For example,
                        // a parsed id equal to RotationSpeed.Id yields False, and every other id
                        // yields True.
                        var isVibrationDimension = dimensionId != DimensionIdentifier.RotationSpeed.Id;

                        var tupleElements = node.SelectNodes(@".//globalConfigurations[@key='Lantaria.Plot.XAxisTupleConfiguration']");

                        if (tupleElements != null)
                        {
                            foreach (XmlNode tuple in tupleElements)
                            {
                                var attribute = xmlDocument.CreateAttribute("boolean");

                                attribute.Value = isVibrationDimension ? bool.TrueString : bool.FalseString;
                                // XmlAttributeCollection.Append replaces an existing attribute of
                                // the same name, so running the converter twice still leaves one
                                // boolean attribute.
                                tuple.Attributes?.Append(attribute);
                            }
                        }
                    }
                }
            }

        }
    }
}
