using System.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

public static partial class LantariaSerializationVersionConversions
{
	public static XmlNode GetNodeByRefId(XmlDocument configuration, string refId)
	{
		if (configuration == null)
		{
			throw new ArgumentNullException(nameof(configuration));
		}
		foreach (XmlNode node in configuration.SelectNodes("//*[@id]"))
		{
			if (node.Attributes["id"].Value == refId)
			{
				return node;
			}
		}
		return null;
	}

	public static void ClearOldPoints(this XmlDocument configuration, string xpath)
	{
		if (configuration == null)
		{
			throw new ArgumentNullException(nameof(configuration));
		}
		foreach (XmlNode node in configuration.SelectNodes("//" + xpath).Cast<XmlNode>().ToList())
		{
			node.ParentNode?.RemoveChild(node);
		}
	}

	public static void AddAssociatedMachineryNodesItem(this XmlDocument configuration, XmlNode node, string facilityUnitRefId)
	{
		XmlNode items = node.SelectSingleNode("AssociatedMachineryNodes") ?? node.AppendChild(configuration.CreateElement("AssociatedMachineryNodes"));
		XmlElement item = configuration.CreateElement("MachineryNode");
		item.SetAttribute("refid", facilityUnitRefId);
		items.AppendChild(item);
	}

	public static void AddPointName(this XmlDocument configuration, XmlNode node, string pointName)
	{
		XmlNode nameNode = node.SelectSingleNode("PointName") ?? node.AppendChild(configuration.CreateElement("PointName"));
		nameNode.InnerText = pointName ?? string.Empty;
	}

	public static void SetFacilityUnitPointRef(this XmlDocument configuration, XmlNode facilityUnit, string refId)
	{
		XmlElement pointRef = (XmlElement)(facilityUnit.SelectSingleNode("PointRef") ?? facilityUnit.AppendChild(configuration.CreateElement("PointRef")));
		pointRef.SetAttribute("refid", refId);
	}
}
