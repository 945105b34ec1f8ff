/*
 * Upgrades a saved orbit plot model list in memory: the stream is parsed into an XmlDocument, each
 * model's cursor axis settings are copied into the graph model, the old settings block is removed,
 * and the document is saved into a fresh MemoryStream that is returned. A model missing PlotModel,
 * CursorAxisSettings or CursorAxisSettingsList is skipped untouched.
 */
using System;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.FileVersionManagement;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Class to convert orbit plot models in file version 1.0 to version 2.0
	/// </summary>
	public class OrbitPlotTypeConverter1020 : IFileVersionConverter
	{
		public Version VersionFrom => new Version(1, 0);
		public Version VersionTo => new Version(2, 0);

		public Stream Convert(ZipArchive zipArchive, Stream stream)
		{
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(stream);
			UpdateOrbitPlotModels(xmlDoc);

			var outputStream = new MemoryStream();
			xmlDoc.Save(outputStream);
			outputStream.Flush();

			return outputStream;
		}

		private static void UpdateOrbitPlotModels(XmlDocument xmlDocument)
		{
			// Because of the leading //, model lists are found at any depth, while each
			// PlotDocumentModel must sit directly under one.
			var modelListNodes = xmlDocument.SelectNodes(@"//PlotDocumentModelList");
			if (modelListNodes == null)
			{
				return;
			}

			foreach (XmlNode modelListNode in modelListNodes)
			{
				XmlNodeList modelNodeList = modelListNode.SelectNodes(@"PlotDocumentModel");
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
							// Clone makes a deep copy, so the original setting stays in the list
							// being enumerated; appending it directly would move it out of
							// CursorAxisSettingsList during the loop.
							xyPlotModelNode.AppendChild(node.Clone());
						}

						var yAxisNodeList = curveNode.SelectNodes(@"YAxisSetting");
						var xyPlotModelYNode = modelMainNode.SelectSingleNode(@"XyGraphXYModel");
						// Removal and the Limits change run only when XyGraphXYModel also exists;
						// otherwise the x settings have been copied but CursorAxisSettings is left
						// where it was.
						if (yAxisNodeList != null && xyPlotModelYNode != null)
						{
							foreach (XmlNode node in yAxisNodeList)
							{
								xyPlotModelYNode.AppendChild(node.Clone());
							}

							// axisNode is a direct child of the model node, so it is removed
							// from there.
							modelNode.RemoveChild(axisNode);

							var graphicalLimitsNode = modelMainNode.SelectSingleNode(@"Limits");
							if (graphicalLimitsNode?.Attributes != null)
							{
								// Only the type attribute of Limits changes, to the XyGraph Limits
								// type name; its child content is kept.
								graphicalLimitsNode.Attributes[@"type"].Value = @"ch.AlraBex.Lantaria.Graphic.Expert.XyGraph.Limits"; ;
							}
						}
					}
				}
			}
		}
	}
}
