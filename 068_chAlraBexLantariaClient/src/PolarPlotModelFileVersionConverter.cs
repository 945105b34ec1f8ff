/// <summary>
/// Upgrades polar plot models from file version 2.0 to 3.0 by editing their XML in memory. Convert
/// loads the stream into an XmlDocument, restructures every polar plot model node picked by a
/// string-table XPath, and returns the saved document in a new MemoryStream. For each child entry,
/// nodes held in a container under a source node are copied into two target nodes. The source node
/// is then detached, and a setting attribute on the target is overwritten with a fixed value.
/// </summary>
internal class PolarPlotModelFileVersionConverter : ch.AlraBex.Lantaria.FileVersionManagement.IFileVersionConverter
{
    public System.Version VersionFrom => new System.Version(2, 0);

    public System.Version VersionTo => new System.Version(3, 0);

    public System.IO.Stream Convert(System.IO.Packaging.Package zipPackage, System.IO.Stream stream)
    {
        var xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.Load(stream);
        UpdatePolarPlotModels(xmlDocument);
        var memoryStream = new System.IO.MemoryStream();
        xmlDocument.Save(memoryStream);
        memoryStream.Flush();
        return memoryStream;
    }

    private static void UpdatePolarPlotModels(System.Xml.XmlDocument xmlDocument)
    {
        var polarPlotModelNodes = xmlDocument.SelectNodes(StringTable.Get(14762));
        if (polarPlotModelNodes == null)
        {
            return;
        }

        foreach (var obj in polarPlotModelNodes)
        {
            var polarPlotModelNode = (System.Xml.XmlNode)obj;
            var childNodes = polarPlotModelNode.SelectNodes(StringTable.Get(14358));
            if (childNodes == null)
            {
                continue;
            }

            foreach (System.Xml.XmlNode childNode in childNodes)
            {
                var targetNode = childNode.SelectSingleNode(StringTable.Get(14573));
                var sourceNode = childNode.SelectSingleNode(StringTable.Get(14477));
                var sourceContainerNode = sourceNode?.SelectSingleNode(StringTable.Get(16177));
                // An entry that lacks the target, the source, or the container under the source is
                // left unchanged.
                if (targetNode == null || sourceNode == null || sourceContainerNode == null)
                {
                    continue;
                }

                var firstSourceNodes = sourceContainerNode.SelectNodes(StringTable.Get(16155));
                var firstTargetNode = targetNode.SelectSingleNode(StringTable.Get(16363));
                if (firstSourceNodes == null || firstTargetNode == null)
                {
                    continue;
                }

                // Clones are appended so that the originals stay in the container. Appending a
                // node that is already in the document would move it out of its current place.
                foreach (System.Xml.XmlNode node in firstSourceNodes)
                {
                    firstTargetNode.AppendChild(node.Clone());
                }

                var secondSourceNodes = sourceContainerNode.SelectNodes(StringTable.Get(16342));
                var secondTargetNode = targetNode.SelectSingleNode(StringTable.Get(16313));
                // If the second group or its target is missing, the first group has already been
                // copied, but the source node is kept and the setting is not changed for this
                // entry.
                if (secondSourceNodes == null || secondTargetNode == null)
                {
                    continue;
                }

                foreach (System.Xml.XmlNode node in secondSourceNodes)
                {
                    secondTargetNode.AppendChild(node.Clone());
                }

                // The source is removed only from the node this path selects, so that node must be
                // its direct parent, or RemoveChild throws ArgumentException. If the path matches
                // nothing, the source stays in place.
                childNode.SelectSingleNode(StringTable.Get(16290))?.RemoveChild(sourceNode);
                var settingNode = targetNode.SelectSingleNode(StringTable.Get(16278));
                if (((settingNode != null) ? settingNode.Attributes : null) != null)
                {
                    // The named attribute must already exist on the setting node, because the
                    // indexer yields null for a missing attribute. Its value is replaced outright.
                    settingNode.Attributes[StringTable.Get(16262)].Value = StringTable.Get(15985);
                }
            }
        }
    }
}
