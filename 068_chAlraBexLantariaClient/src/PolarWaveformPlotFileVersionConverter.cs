/*
 * Upgrades polar waveform plot models from file version 1.0 to 2.0, splitting each angular value
 * axis into one copy per Y-axis mode. Convert loads the XML and, for each plot model node, stores
 * that node in a field and runs four steps that share two dictionaries. The steps collect axes by
 * GUID, collect the nodes that refer to them along with their Y-axis mode, delete axes that
 * nothing refers to, and replace each remaining axis with Single, GroupedByPhysicalQuantity and
 * OnePerCurve copies. The two derived copies get new GUIDs, and references are repointed by mode.
 * The result is returned in a new MemoryStream.
 */
using ch.AlraBex.Lantaria.FileVersionManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;

internal class PolarWaveformPlotFileVersionConverter : ch.AlraBex.Lantaria.FileVersionManagement.IFileVersionConverter
{
    /// <summary>
    /// Holds the angular value axes of the current plot, keyed by the GUID read from each axis's
    /// identifier child. It is cleared and refilled for every plot. A GUID that appears twice in
    /// one plot makes Dictionary.Add throw ArgumentException.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<System.Guid, System.Xml.XmlNode> m_angularValueAxisNodeAndGuid = new Dictionary<Guid, XmlNode>();

    /// <summary>
    /// For each axis GUID, lists every node that points at it, together with the Y-axis mode of the
    /// selection that found the node and the name of the attribute holding the GUID, so that
    /// attribute can be rewritten later. Only GUIDs present in the axis dictionary get entries.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<System.Tuple<System.Xml.XmlNode, ch.AlraBex.Lantaria.Client.Plot.YAxisMode, string>>> m_referencingNodes = new Dictionary<Guid, List<Tuple<XmlNode, ch.AlraBex.Lantaria.Client.Plot.YAxisMode, string>>>();

    /// <summary>
    /// The plot model node that the helper methods search under. It is set in
    /// UpdatePolarWaveformPlots before each round of calls, and the helpers read it instead of
    /// taking a parameter.
    /// </summary>
    private System.Xml.XmlNode m_polarWaveformPlotModelBaseNode;

    private const string ID_ATTRIBUTE_NAME_AXES_ITEM = "Id";

    private const string ID_ATTRIBUTE_NAME_CURVES = "AxisIdentifier";

    public System.Version VersionFrom => new System.Version(1, 0);

    public System.Version VersionTo => new System.Version(2, 0);

    public System.IO.Stream Convert(System.IO.Packaging.Package zipPackage, System.IO.Stream stream)
    {
        var xmlDocument = new XmlDocument();
        xmlDocument.Load(stream);
        UpdatePolarWaveformPlots(xmlDocument);
        var memoryStream = new MemoryStream();
        xmlDocument.Save(memoryStream);
        memoryStream.Flush();
        return memoryStream;
    }

    private void UpdatePolarWaveformPlots(System.Xml.XmlDocument xmlDocument)
    {
        var plotModelNodes = xmlDocument.SelectNodes(StringTable.Get(12823));
        if (plotModelNodes != null)
        {
            // Created once per document from that document and passed to every CreateNewAxesInPlot
            // call, not once per axis.
            var yAxisModeAttribute = xmlDocument.CreateAttribute(StringTable.Get(12627));
            foreach (var obj in plotModelNodes)
            {
                var plotModelNode = (XmlNode)obj;
                // The four steps must run in this order. References are filtered by the axis keys,
                // removal depends on the reference keys, and creation assumes every remaining axis
                // has at least one reference.
                m_polarWaveformPlotModelBaseNode = plotModelNode;
                PopulateAngularAxisNodeDictionary();
                PopulateReferencingNodesDictionary();
                RemoveUnreferencedAxesFromPlot();
                CreateNewAxesInPlot(yAxisModeAttribute);
            }
        }
    }

    private void PopulateAngularAxisNodeDictionary()
    {
        m_angularValueAxisNodeAndGuid.Clear();
        var axisNodes = m_polarWaveformPlotModelBaseNode.SelectNodes(StringTable.Get(12617));
        if (axisNodes != null)
        {
            foreach (var obj in axisNodes)
            {
                var axisNode = (XmlNode)obj;
                var identifierNode = axisNode.SelectSingleNode(StringTable.Get(12581));
                if (identifierNode != null && identifierNode.Attributes != null)
                {
                    // The identifier attribute must exist and hold a valid GUID; otherwise
                    // Guid.Parse throws FormatException and the exception leaves Convert.
                    var key = Guid.Parse(identifierNode.Attributes[StringTable.Get(12544)].Value);
                    m_angularValueAxisNodeAndGuid.Add(key, axisNode);
                }
            }
        }
    }

    private void PopulateReferencingNodesDictionary()
    {
        // Runs twelve selections, four per Y-axis mode, each pairing a node path with one of two
        // GUID-holding attribute names. The mode recorded here decides which new axis copy a
        // reference is later redirected to.
        m_referencingNodes.Clear();
        var nodeSelection = StringTable.Get(12797);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.Single, StringTable.Get(12705));
        nodeSelection = StringTable.Get(12702);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.Single, StringTable.Get(12320));
        nodeSelection = StringTable.Get(12305);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity, StringTable.Get(12705));
        nodeSelection = StringTable.Get(12450);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity, StringTable.Get(12320));
        nodeSelection = StringTable.Get(14096);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve, StringTable.Get(12705));
        nodeSelection = StringTable.Get(14255);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve, StringTable.Get(12320));
        nodeSelection = StringTable.Get(13867);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.Single, StringTable.Get(12705));
        nodeSelection = StringTable.Get(14030);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.Single, StringTable.Get(12320));
        nodeSelection = StringTable.Get(13647);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity, StringTable.Get(12705));
        nodeSelection = StringTable.Get(13791);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity, StringTable.Get(12320));
        nodeSelection = StringTable.Get(13388);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve, StringTable.Get(12705));
        nodeSelection = StringTable.Get(13546);
        AddNodesToReferencingNodesDictionary(nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve, StringTable.Get(12320));
    }

    private void AddNodesToReferencingNodesDictionary(string nodeSelection, ch.AlraBex.Lantaria.Client.Plot.YAxisMode axisMode, string attributeName)
    {
        var referencingNodeList = m_polarWaveformPlotModelBaseNode.SelectNodes(nodeSelection);
        if (referencingNodeList != null)
        {
            foreach (var obj in referencingNodeList)
            {
                var referencingNode = (XmlNode)obj;
                if (referencingNode.Attributes != null)
                {
                    // The named attribute must exist and parse as a GUID, or Guid.Parse throws. A
                    // GUID that names no collected angular axis is skipped by the check below.
                    var guid = Guid.Parse(referencingNode.Attributes[attributeName].Value);
                    if (m_angularValueAxisNodeAndGuid.Keys.Contains(guid))
                    {
                        var tuple = new Tuple<XmlNode, ch.AlraBex.Lantaria.Client.Plot.YAxisMode, string>(referencingNode, axisMode, attributeName);
                        // Collects all references to one axis in a single list, creating the list
                        // on the first hit. A node matched by two selections is listed twice.
                        if (m_referencingNodes.ContainsKey(guid))
                        {
                            m_referencingNodes[guid].Add(tuple);
                        }
                        else
                        {
                            m_referencingNodes.Add(guid, new List<Tuple<XmlNode, ch.AlraBex.Lantaria.Client.Plot.YAxisMode, string>>
                            {
                                tuple
                            });
                        }
                    }
                }
            }
        }
    }

    private void RemoveUnreferencedAxesFromPlot()
    {
        var unreferencedKeys = new List<Guid>();
        // Where is evaluated lazily over the dictionary's keys, so keys are gathered here and
        // removed only after the loop. Removing them inside the loop would make the enumeration
        // throw InvalidOperationException.
        var enumerable = m_angularValueAxisNodeAndGuid.Keys.Where(axisKey => !m_referencingNodes.Keys.Contains(axisKey));
        foreach (var key in enumerable)
        {
            System.ObjectExtension.DoIfNotNull<System.Xml.XmlNode>(m_angularValueAxisNodeAndGuid[key].ParentNode, p => p.RemoveChild(m_angularValueAxisNodeAndGuid[key]));
            unreferencedKeys.Add(key);
        }

        foreach (var key in unreferencedKeys)
        {
            m_angularValueAxisNodeAndGuid.Remove(key);
        }
    }

    /// <summary>
    /// Replaces each remaining axis with three siblings, one per YAxisMode. Example: axis A is
    /// referenced by one Single curve and one OnePerCurve curve. It ends as a Single copy still
    /// holding A, a GroupedByPhysicalQuantity copy with new GUID G and no references moved, and a
    /// OnePerCurve copy with new GUID O that the OnePerCurve curve now points at.
    /// </summary>
    private void CreateNewAxesInPlot(System.Xml.XmlAttribute yAxisModeAttribute)
    {
        // The loop changes only the XML nodes, never the dictionary, so enumerating its keys does
        // not throw.
        foreach (var key in m_angularValueAxisNodeAndGuid.Keys)
        {
            if (m_angularValueAxisNodeAndGuid[key].Attributes != null)
            {
                m_angularValueAxisNodeAndGuid[key].Attributes.Append(yAxisModeAttribute);
                // The mode attribute, looked up by name, must exist after the append. It is set to
                // Single before cloning so that all three copies start from that value.
                m_angularValueAxisNodeAndGuid[key].Attributes[StringTable.Get(15205)].Value = ch.AlraBex.Lantaria.Client.Plot.YAxisMode.Single.ToString();
            }

            // The Single copy keeps the original GUID, so references recorded with Single mode
            // need no rewrite.
            var singleAxisNode = m_angularValueAxisNodeAndGuid[key].Clone();
            var groupedByPhysicalQuantityAxisNode = singleAxisNode.Clone();
            if (groupedByPhysicalQuantityAxisNode.Attributes != null)
            {
                groupedByPhysicalQuantityAxisNode.Attributes[StringTable.Get(15205)].Value = ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity.ToString();
            }

            var identifierNode = groupedByPhysicalQuantityAxisNode.SelectSingleNode(StringTable.Get(15195));
            if (identifierNode != null && identifierNode.Attributes != null)
            {
                // Each derived copy gets a fresh GUID, and only references recorded with the
                // matching mode are pointed at it.
                var uuidIdentifier = System.Guid.NewGuid();
                identifierNode.Attributes[StringTable.Get(15158)].Value = uuidIdentifier.ToString();
                ChangeReferencesToNewAxes(key, uuidIdentifier, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.GroupedByPhysicalQuantity);
            }

            var onePerCurveAxisNode = singleAxisNode.Clone();
            if (onePerCurveAxisNode.Attributes != null)
            {
                onePerCurveAxisNode.Attributes[StringTable.Get(15205)].Value = ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve.ToString();
            }

            identifierNode = onePerCurveAxisNode.SelectSingleNode(StringTable.Get(15195));
            if (identifierNode != null && identifierNode.Attributes != null)
            {
                var uuidIdentifier = System.Guid.NewGuid();
                identifierNode.Attributes[StringTable.Get(15158)].Value = uuidIdentifier.ToString();
                ChangeReferencesToNewAxes(key, uuidIdentifier, ch.AlraBex.Lantaria.Client.Plot.YAxisMode.OnePerCurve);
            }

            // ParentNode is read from the original on every line, so the original must stay
            // attached until all three copies are appended. Removing it first would leave no
            // parent to append to.
            System.ObjectExtension.DoIfNotNull<System.Xml.XmlNode>(m_angularValueAxisNodeAndGuid[key].ParentNode, p => p.AppendChild(singleAxisNode));
            System.ObjectExtension.DoIfNotNull<System.Xml.XmlNode>(m_angularValueAxisNodeAndGuid[key].ParentNode, p => p.AppendChild(groupedByPhysicalQuantityAxisNode));
            System.ObjectExtension.DoIfNotNull<System.Xml.XmlNode>(m_angularValueAxisNodeAndGuid[key].ParentNode, p => p.AppendChild(onePerCurveAxisNode));
            System.ObjectExtension.DoIfNotNull<System.Xml.XmlNode>(m_angularValueAxisNodeAndGuid[key].ParentNode, p => p.RemoveChild(m_angularValueAxisNodeAndGuid[key]));
        }
    }

    private void ChangeReferencesToNewAxes(System.Guid oldRef, System.Guid newRef, ch.AlraBex.Lantaria.Client.Plot.YAxisMode mode)
    {
        // The indexer finds oldRef here because RemoveUnreferencedAxesFromPlot kept only axes with
        // at least one reference.
        var enumerable = m_referencingNodes[oldRef].Where(t => t.Item2 == mode);
        foreach (var tuple in enumerable)
        {
            if (tuple.Item1.Attributes != null)
            {
                // Item3 is the attribute name stored when the reference was found, so each node is
                // updated in the same attribute that held the old GUID.
                tuple.Item1.Attributes[tuple.Item3].Value = newRef.ToString();
            }
        }
    }
}
