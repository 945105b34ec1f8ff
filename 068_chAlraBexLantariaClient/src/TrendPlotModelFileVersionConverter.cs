/// <summary>
/// Upgrades trend plot models from file version 1.0 to 2.0 by adding an overline flag to their
/// child entries. Convert loads the XML, runs the update on two base paths in turn, and returns the
/// saved document in a new MemoryStream. Each model's dimension GUID sets the flag: false for
/// rotation speed and true for anything else.
/// </summary>
internal class TrendPlotModelFileVersionConverter : ch.AlraBex.Lantaria.FileVersionManagement.IFileVersionConverter
{
    public System.Version VersionFrom => new System.Version(1, 0);

    public System.Version VersionTo => new System.Version(2, 0);

    public System.IO.Stream Convert(System.IO.Packaging.Package zipPackage, System.IO.Stream stream)
    {
        var xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.Load(stream);
        UpdateTrendPlotModels(xmlDocument, StringTable.Get(15962));
        UpdateTrendPlotModels(xmlDocument, StringTable.Get(16064));
        var memoryStream = new System.IO.MemoryStream();
        xmlDocument.Save(memoryStream);
        memoryStream.Flush();
        return memoryStream;
    }

    private void UpdateTrendPlotModels(System.Xml.XmlDocument xmlDocument, string trendPlotModelBaseNodesPath)
    {
        var trendPlotModelNodes = xmlDocument.SelectNodes(trendPlotModelBaseNodesPath);
        if (trendPlotModelNodes == null)
        {
            return;
        }

        foreach (var obj in trendPlotModelNodes)
        {
            var trendPlotModelNode = (System.Xml.XmlNode)obj;
            var dimensionAttribute = trendPlotModelNode.SelectSingleNode(StringTable.Get(15655))?.Attributes?[StringTable.Get(15619)];
            System.Guid uuidIdentifier;
            // Models with no dimension attribute, or with a value that is not a GUID, are skipped
            // rather than causing an error.
            if (dimensionAttribute == null || !System.Guid.TryParse(dimensionAttribute.Value, out uuidIdentifier))
            {
                continue;
            }

            var shouldShowOverlines = uuidIdentifier != ch.AlraBex.Lantaria.DimensionIdentifier.RotationSpeed.Id;
            var childNodes = trendPlotModelNode.SelectNodes(StringTable.Get(15616));
            if (childNodes == null)
            {
                continue;
            }

            foreach (System.Xml.XmlNode childNode in childNodes)
            {
                // A separate attribute is created for each child, because an XmlAttribute has a
                // single owner element. bool.ToString writes True or False.
                var xmlAttribute = xmlDocument.CreateAttribute(StringTable.Get(15475));
                xmlAttribute.Value = shouldShowOverlines.ToString();
                // Nodes whose Attributes is null, such as non-element nodes, are passed over.
                childNode.Attributes?.Append(xmlAttribute);
            }
        }
    }
}
