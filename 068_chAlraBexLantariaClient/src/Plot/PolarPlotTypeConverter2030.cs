/*
 * Upgrades a polar plot XML stream from 2.0 to 3.0. The document is loaded, UpdatePolarPlotModels
 * rewrites each plot model's items in place, and the result is saved to a new memory stream. The
 * zip archive argument is not used.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  internal class PolarPlotTypeConverter2030 : IFileVersionConverter
  {
    public Version VersionFrom { get { return new Version(2, 0); } }
    public Version VersionTo { get { return new Version(3, 0); } }

    public Stream Convert(ZipArchive zipArchive, Stream stream)
    {
      var xmlDocument = new XmlDocument();
      xmlDocument.Load(stream);
      UpdatePolarPlotModels(xmlDocument);
      var outputStream = new MemoryStream();
      xmlDocument.Save(outputStream);
      outputStream.Flush();
      return outputStream;
    }

    /// <summary>
    /// For each item, clones of two groups of child nodes are appended from a source content node
    /// to two target nodes. The source node is then removed, and an attribute on the target's
    /// settings node is overwritten. A missing lookup skips only the rest of that item. An item
    /// skipped at the second group keeps both the clones already appended from the first group and
    /// its source node.
    /// </summary>
    private static void UpdatePolarPlotModels(XmlDocument xmlDocument)
    {
      var plotModelNodes = xmlDocument.SelectNodes("");
      if (plotModelNodes == null)
      {
        return;
      }

      foreach (XmlNode plotModelNode in plotModelNodes)
      {
        var itemNodes = plotModelNode.SelectNodes("");
        if (itemNodes == null)
        {
          continue;
        }

        foreach (XmlNode itemNode in itemNodes)
        {
          var targetNode = itemNode.SelectSingleNode("");
          var sourceNode = itemNode.SelectSingleNode("");
          var sourceContentNode = sourceNode?.SelectSingleNode("");
          if ((targetNode == null) || (sourceNode == null) || (sourceContentNode == null))
          {
            continue;
          }

          var firstChildNodes = sourceContentNode.SelectNodes("");
          var firstTargetNode = targetNode.SelectSingleNode("");
          if ((firstChildNodes == null) || (firstTargetNode == null))
          {
            continue;
          }

          foreach (XmlNode childNode in firstChildNodes)
          {
            // Clones are appended, so the source content stays intact until its node is removed
            // below.
            firstTargetNode.AppendChild(childNode.Clone());
          }

          var secondChildNodes = sourceContentNode.SelectNodes("");
          var secondTargetNode = targetNode.SelectSingleNode("");
          if ((secondChildNodes == null) || (secondTargetNode == null))
          {
            continue;
          }

          foreach (XmlNode childNode in secondChildNodes)
          {
            secondTargetNode.AppendChild(childNode.Clone());
          }

          // Removal happens only after both groups are copied, because the clones were taken from
          // this node's content.
          itemNode.SelectSingleNode("")?.RemoveChild(sourceNode);

          var settingsNode = targetNode.SelectSingleNode("");
          if (settingsNode?.Attributes != null)
          {
            settingsNode.Attributes[""].Value = "";
          }
        }
      }
    }
  }
}
