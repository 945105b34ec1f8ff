/*
 * Upgrades polar waveform plot XML from 1.0 to 2.0 by splitting each referenced angular value axis
 * into three copies, one per Y axis mode. For the root model it indexes axes by Id, collects the
 * cursor, curve item and marker nodes pointing at them, and drops axes nothing points at. It then
 * replaces each remaining axis with Single, GroupedByPhysicalQuantity and OnePerCurve copies,
 * moving references for the last two modes to new Guids. The dictionaries and base node are
 * instance state rebuilt per model, so these steps must run in this order.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  internal class PolarWaveformPlotTypeConverter : IFileVersionConverter
  {
    /// <summary>
    /// Cursor line and curve item nodes refer to an axis through Id, and marker nodes through
    /// AxisIdentifier.
    /// </summary>
    private const string ID_ATTRIBUTE_NAME_AXES_ITEM = "Id";
    private const string ID_ATTRIBUTE_NAME_CURVES = "AxisIdentifier";
    /// <summary>
    /// Holds the model element being converted. UpdatePolarWaveformPlots sets it for each model,
    /// and the populate methods read it.
    /// </summary>
    private XmlNode _polarWaveformPlotModelBaseNode;

    public Version VersionFrom { get { return new Version(1, 0); } }
    public Version VersionTo { get { return new Version(2, 0); } }

    public Stream Convert(ZipArchive zipArchive, Stream stream)
    {
      var xmlDocument = new XmlDocument();
      xmlDocument.Load(stream);
      UpdatePolarWaveformPlots(xmlDocument);
      var outputStream = new MemoryStream();
      xmlDocument.Save(outputStream);
      outputStream.Flush();
      return outputStream;
    }

    private void UpdatePolarWaveformPlots(XmlDocument xmlDocument)
    {
      // A document has a single root element, so this loop runs at most once.
      var nodeList = xmlDocument.SelectNodes("/PolarWaveformPlotModel");
      if (nodeList != null)
      {
        var yAxisModeAttribute = xmlDocument.CreateAttribute("YAxisMode");
        foreach (XmlNode node in nodeList)
        {
          _polarWaveformPlotModelBaseNode = node;

          // Order matters. References are kept only for Guids already in the axis dictionary.
          // CreateNewAxesInPlot indexes the reference dictionary by each remaining axis, which
          // would throw KeyNotFoundException for an unreferenced axis that had not been dropped
          // first.
          PopulateAngularAxisNodeDictionary();
          PopulateReferencingNodesDictionary();

          RemoveUnreferencedAxesFromPlot();
          
          CreateNewAxesInPlot(yAxisModeAttribute);
        }
      }
    }

    private void PopulateAngularAxisNodeDictionary()
    {
      _angularValueAxisNodeAndGuid.Clear();
      var angularValueAxisNodeList = _polarWaveformPlotModelBaseNode.SelectNodes("PolarWaveformPlotModel.AngularValueAxes.AngularValueAxis");
      if (angularValueAxisNodeList != null)
      {
        foreach (XmlNode axisNode in angularValueAxisNodeList)
        {
          var axisProperties = axisNode.SelectSingleNode("AngularValueAxis.Properties");
          if ((axisProperties != null) && (axisProperties.Attributes != null))
          {
            // A missing Id attribute or a value that is not a Guid throws here. Two axes with the
            // same Id make Add throw ArgumentException.
            var guid = Guid.Parse(axisProperties.Attributes[ID_ATTRIBUTE_NAME_AXES_ITEM].Value);
            _angularValueAxisNodeAndGuid.Add(guid, axisNode);
          }
        }
      }
    }

    private void PopulateReferencingNodesDictionary()
    {
      _referencingNodes.Clear();
      // These XPaths are absolute, so they are evaluated from the document root rather than from
      // the base node. Some paths are registered under more than one mode, so one node can be
      // listed for the same axis once per mode.
      var nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.CursorLine";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.Single, ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.Cursor/PolarWaveformPlotModel.Marker";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.Single, ID_ATTRIBUTE_NAME_CURVES);
      nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.CursorLine/PolarWaveformPlotModel.CursorLine.Curves/PolarWaveformPlotModel.CursorLine.Curves.Item";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.GroupedByPhysicalQuantity, ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.Cursor/PolarWaveformPlotModel.Marker/PolarWaveformPlotModel.Marker.Properties";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.GroupedByPhysicalQuantity, ID_ATTRIBUTE_NAME_CURVES);
      nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.CursorLine/PolarWaveformPlotModel.CursorLine.Curves/PolarWaveformPlotModel.CursorLine.Curves.Item";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.OnePerCurve,  ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlotModel/PolarWaveformPlotModel.Cursor/PolarWaveformPlotModel.Marker/PolarWaveformPlotModel.Marker.Properties";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.OnePerCurve, ID_ATTRIBUTE_NAME_CURVES);

      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.CursorLine";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.Single, ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.Cursor/PolarWaveformPlot.Marker";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.Single, ID_ATTRIBUTE_NAME_CURVES);
      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.CursorLine/PolarWaveformPlot.CursorLine.Curves/PolarWaveformPlot.CursorLine.Curves.Item";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.GroupedByPhysicalQuantity, ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.Cursor/PolarWaveformPlot.Marker/PolarWaveformPlot.Marker.Properties";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.GroupedByPhysicalQuantity, ID_ATTRIBUTE_NAME_CURVES);
      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.CursorLine/PolarWaveformPlot.CursorLine.Curves/PolarWaveformPlot.CursorLine.Curves.Item";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.OnePerCurve,  ID_ATTRIBUTE_NAME_AXES_ITEM);
      nodeSelection = "/PolarWaveformPlot/PolarWaveformPlot.Cursor/PolarWaveformPlot.Marker/PolarWaveformPlot.Marker.Properties";
      AddNodesToReferencingNodesDictionary(nodeSelection, YAxisMode.OnePerCurve, ID_ATTRIBUTE_NAME_CURVES);
    }

    private void AddNodesToReferencingNodesDictionary(string nodeSelection, YAxisMode axisMode, string attributeName)
    {
      var nodeList = _polarWaveformPlotModelBaseNode.SelectNodes(nodeSelection);
      if (nodeList != null)
      {
        foreach (XmlNode node in nodeList)
        {
          if (node.Attributes != null)
          {
            // Every selected node must carry the named attribute with a Guid value, or parsing
            // throws. Guids that are not known axes are ignored.
            var guid = Guid.Parse(node.Attributes[attributeName].Value);
            if (_angularValueAxisNodeAndGuid.Keys.Contains(guid))
            {
              // The tuple records the node, its mode and the attribute holding the Guid, so
              // ChangeReferencesToNewAxes can rewrite the right attribute for one mode only.
              var referencingNode = new Tuple<XmlNode, YAxisMode, string>(node, axisMode, attributeName);
              if (_referencingNodes.ContainsKey(guid))
              {
                _referencingNodes[guid].Add(referencingNode);
              }
              else
              {
                _referencingNodes.Add(guid, new List<Tuple<XmlNode, YAxisMode, string>>() { referencingNode });
              }
            }
          }
        }
      }
    }

    private void RemoveUnreferencedAxesFromPlot()
    {
      var unreferencedAxes = new List<Guid>();
      // Keys are collected first and removed after the loop, because removing from a dictionary
      // while enumerating it throws InvalidOperationException.
      foreach (var key in _angularValueAxisNodeAndGuid.Keys.Where(key => !_referencingNodes.Keys.Contains(key)))
      {
        _angularValueAxisNodeAndGuid[key].ParentNode.DoIfNotNull(m => m.RemoveChild(_angularValueAxisNodeAndGuid[key]));
        unreferencedAxes.Add(key);
      }

      foreach (var guid in unreferencedAxes)
      {
        _angularValueAxisNodeAndGuid.Remove(guid);
      }
    }

    private void CreateNewAxesInPlot(XmlAttribute yAxisModeAttribute)
    {
      foreach (var key in _angularValueAxisNodeAndGuid.Keys)
      {
        if (_angularValueAxisNodeAndGuid[key].Attributes != null)
        {
          // YAxisMode is set to Single on the original before cloning, so every clone already has
          // the attribute that the following lines overwrite.
          _angularValueAxisNodeAndGuid[key].Attributes.Append(yAxisModeAttribute);
          _angularValueAxisNodeAndGuid[key].Attributes["YAxisMode"].Value = YAxisMode.Single.ToString();
        }

        // Example: axis A becomes three siblings. One keeps Id A and is marked Single, and the
        // others get fresh Guids G1 (GroupedByPhysicalQuantity) and G2 (OnePerCurve). References
        // held only by Single tuples keep A.
        var singleAxisNode = _angularValueAxisNodeAndGuid[key].Clone();
        var groupedByPhysicalQuantityAxisNode = singleAxisNode.Clone();
        if (groupedByPhysicalQuantityAxisNode.Attributes != null)
        {
          groupedByPhysicalQuantityAxisNode.Attributes["YAxisMode"].Value = YAxisMode.GroupedByPhysicalQuantity.ToString();
        }

        var properties = groupedByPhysicalQuantityAxisNode.SelectSingleNode("AngularValueAxis.Properties");
        if ((properties != null) && (properties.Attributes != null))
        {
          var guid = Guid.NewGuid();
          properties.Attributes["Id"].Value = guid.ToString();
          ChangeReferencesToNewAxes(key, guid, YAxisMode.GroupedByPhysicalQuantity);
        }

        var onePerCurveAxisNode = singleAxisNode.Clone();
        if (onePerCurveAxisNode.Attributes != null)
        {
          onePerCurveAxisNode.Attributes["YAxisMode"].Value = YAxisMode.OnePerCurve.ToString();
        }
        properties = onePerCurveAxisNode.SelectSingleNode("AngularValueAxis.Properties");
        if ((properties != null) && (properties.Attributes != null))
        {
          var guid = Guid.NewGuid();
          properties.Attributes["Id"].Value = guid.ToString();
          ChangeReferencesToNewAxes(key, guid, YAxisMode.OnePerCurve);
        }

        // The three copies are appended to the parent before the original is removed, so the
        // copies come after the parent's other children.
        _angularValueAxisNodeAndGuid[key].ParentNode.DoIfNotNull(m => m.AppendChild(singleAxisNode));
        _angularValueAxisNodeAndGuid[key].ParentNode.DoIfNotNull(m => m.AppendChild(groupedByPhysicalQuantityAxisNode));
        _angularValueAxisNodeAndGuid[key].ParentNode.DoIfNotNull(m => m.AppendChild(onePerCurveAxisNode));
        _angularValueAxisNodeAndGuid[key].ParentNode.DoIfNotNull(m => m.RemoveChild(_angularValueAxisNodeAndGuid[key]));
      }
    }

    private void ChangeReferencesToNewAxes(Guid oldRef, Guid newRef, YAxisMode mode)
    {
      // Only tuples recorded for the given mode change, and each tuple's stored attribute name
      // decides whether Id or AxisIdentifier is rewritten. oldRef is always present, because
      // RemoveUnreferencedAxesFromPlot keeps only referenced axes.
      foreach (var t in _referencingNodes[oldRef].Where(t => t.Item2 == mode))
      {
        if (t.Item1.Attributes != null)
        {
          t.Item1.Attributes[t.Item3].Value = newRef.ToString();
        }
      }
    }

    /// <summary>
    /// Maps an axis Guid to its AngularValueAxis element for the current model. It is cleared on
    /// each populate call and then pruned to the axes that are referenced.
    /// </summary>
    private readonly Dictionary<Guid, XmlNode> _angularValueAxisNodeAndGuid = new Dictionary<Guid, XmlNode>();
    /// <summary>
    /// Maps an axis Guid to every node pointing at it, each entry holding the registered mode and
    /// the name of the attribute that carries the Guid.
    /// </summary>
    private readonly Dictionary<Guid, List<Tuple<XmlNode, YAxisMode, string>>> _referencingNodes = new Dictionary<Guid, List<Tuple<XmlNode, YAxisMode, string>>>();
  }
}
