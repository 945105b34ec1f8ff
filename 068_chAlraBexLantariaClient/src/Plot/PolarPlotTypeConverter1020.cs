/*
 * Upgrades a polar plot XML stream from 1.0 to 2.0. The overall settings element found under
 * either old root name is renamed to PolarPlotModel.Properties.Overall, keeping its content,
 * attributes and position among its siblings. Its XAxisMode value is then copied onto each nested
 * XAxisModeUserChoice element. The zip archive argument is not used, and the result is a new
 * memory stream holding the rewritten document.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  internal class PolarPlotTypeConverter1020 : IFileVersionConverter
  {
    public Version VersionFrom { get { return new Version(1, 0); } }
    public Version VersionTo { get { return new Version(2, 0); } }

    public Stream Convert(ZipArchive zipArchive, Stream stream)
    {
      var xmlDocument = new XmlDocument();
      xmlDocument.Load(stream);
      // The union matches both old root names, and only elements at the document root are
      // selected.
      var rootNodes = xmlDocument.SelectNodes("/PolarWaveformPlot.Properties | /PolarWaveformPlotModel.Properties");
      if (rootNodes != null)
      {
        foreach (XmlNode rootNode in rootNodes)
        {
          var overallSettingsNode = rootNode.SelectSingleNode("PolarWaveformPlotModel.Properties.Overall | PolarWaveformPlot.Overall");
          if (overallSettingsNode != null)
          {
            var polarWaveformPlotOverallSettingsNode = xmlDocument.CreateElement("PolarPlotModel.Properties.Overall");
            // Copying InnerXml keeps the child elements under their old names, which is why the
            // XAxisModeUserChoice path below still uses the old prefixes.
            polarWaveformPlotOverallSettingsNode.InnerXml = overallSettingsNode.InnerXml;
            if (overallSettingsNode.Attributes != null)
            {
              foreach (XmlAttribute attribute in overallSettingsNode.Attributes)
              {
                var neuerAttribut = xmlDocument.CreateAttribute(attribute.Name);
                neuerAttribut.Value = attribute.Value;
                polarWaveformPlotOverallSettingsNode.Attributes.Append(neuerAttribut);
              }
            }
            // Inserting before the old node and then removing it keeps the renamed element at the
            // same place among its siblings.
            rootNode.InsertBefore(polarWaveformPlotOverallSettingsNode, overallSettingsNode);
            rootNode.RemoveChild(overallSettingsNode);

            // This throws when the overall element has no XAxisMode attribute. Example:
            // XAxisMode="A" on the overall element gives every XAxisModeUserChoice child
            // XAxisMode="A".
            var xAxisModeValue = polarWaveformPlotOverallSettingsNode.Attributes["XAxisMode"].Value;
            var xModeUserChoiceNodes = polarWaveformPlotOverallSettingsNode.SelectNodes("PolarWaveformPlotModel.Properties.Overall.XAxisItems.XAxisModeUserChoice | PolarWaveformPlot.Overall.XAxisItems.XAxisModeUserChoice");
            if (xModeUserChoiceNodes != null)
            {
              foreach (XmlNode xModeUserChoiceNode in xModeUserChoiceNodes)
              {
                var xAxisModeAttribute = xmlDocument.CreateAttribute("XAxisMode");
                xAxisModeAttribute.Value = xAxisModeValue;
                xModeUserChoiceNode.Attributes.Append(xAxisModeAttribute);
              }
            }
          }
        }
      }
      var outputStream = new MemoryStream();
      xmlDocument.Save(outputStream);
      outputStream.Flush();
      return outputStream;
    }
  }
}
