/*
 * Upgrades a saved correlation model list by parsing the whole stream into an XmlDocument, copying
 * each model's cursor axis settings into its graph model nodes, and saving the result into a new
 * MemoryStream. Models lacking PlotModel, CursorAxisSettings or its CursorAxisSettingsList are
 * passed through unchanged.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Class to convert correlation plot models in file version 1.0 to version 2.0
	/// </summary>
	public class CorrelationPlotTypeConverter1020 : IFileVersionConverter
	{
		public Version VersionFrom => new Version(1, 0);
		public Version VersionTo => new Version(2, 0);

		public Stream Convert(ZipArchive zipArchive, Stream stream)
		{
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(stream);
			UpdateCorrelationPlotModels(xmlDoc);

			var outputStream = new MemoryStream();
			xmlDoc.Save(outputStream);
			outputStream.Flush();

			return outputStream;
		}

		private static void UpdateCorrelationPlotModels(XmlDocument xmlDocument)
		{
			// The leading // finds model lists at any depth; model nodes must be direct children
			// of such a list.
			var modelListNodes = xmlDocument.SelectNodes(@"//PlotDocumentModelList");
			if (modelListNodes == null)
			{
				return;
			}

			foreach (XmlNode modelListNode in modelListNodes)
			{
				var modelNodeList = modelListNode.SelectNodes(@"PlotDocumentModel");
				if (modelNodeList == null)
				{
					continue;
				}

				foreach (XmlNode modelNode in modelNodeList)
				{
					var modelMainNode = modelNode.SelectSingleNode(@"PlotModel");
					var axisNode = modelNode.SelectSingleNode(@"CursorAxisSettings");
					var curveNode = axisNode?.SelectSingleNode(@"CursorAxisSettingsList");

					if (modelMainNode == null || axisNode == null || curveNode == null)
					{
						continue;
					}

					var xAxisNodeList = curveNode.SelectNodes(@"CursorAxisSetting");
					var xyPlotModelNode = modelMainNode.SelectSingleNode(@"XYModel");

					if (xAxisNodeList != null && xyPlotModelNode != null)
					{
						foreach (XmlNode node in xAxisNodeList)
						{
							// Each setting is deep-cloned rather than moved, because appending the
							// original would detach it from the node list still being enumerated.
							xyPlotModelNode.AppendChild(node.Clone());
						}

						var yAxisNodeList = curveNode.SelectNodes(@"YAxisSetting");
						var xyPlotModelYNode = modelMainNode.SelectSingleNode(@"XyGraphXYModel");
						// If XyGraphXYModel is missing, the x settings are already copied into
						// XYModel, yet CursorAxisSettings stays in place and Limits keeps its
						// type, so both the copies and the original block remain.
						if (yAxisNodeList != null && xyPlotModelYNode != null)
						{
							foreach (XmlNode node in yAxisNodeList)
							{
								xyPlotModelYNode.AppendChild(node.Clone());
							}

							// axisNode is removed from the model node, under which it is found
							// directly.
							modelNode.RemoveChild(axisNode);

							var graphicalLimitsNode = modelMainNode.SelectSingleNode(@"Limits");
							if (graphicalLimitsNode?.Attributes != null)
							{
								// Limits keeps its children; only its type attribute is rewritten
								// to the XyGraph Limits type name.
								graphicalLimitsNode.Attributes[@"type"].Value = @"ch.AlraBex.Lantaria.Graphic.Expert.XyGraph.Limits"; ;
							}
						}
					}
				}
			}
		}
	}
}
