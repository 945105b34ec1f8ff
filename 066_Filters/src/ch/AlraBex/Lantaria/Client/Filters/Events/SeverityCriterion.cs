  /*
   * Holds the severity levels an event filter accepts, starting with
   * SeverityLevel.StandardSeverities. When the list is empty, EventFilter drops alarm entities;
   * otherwise the list becomes a SeverityConstraint. Each level writes itself inside a
   * SeverityLevel element.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.Client.Filters.Events;

[Serializable]
public class SeverityCriterion : ItemCriterion, IXmlSerializable
{
	private readonly List<SeverityLevel> m_severityLevels;

	public ICollection<SeverityLevel> SeverityLevels => m_severityLevels;

	public SeverityCriterion()
	{
		m_severityLevels = new List<SeverityLevel>();
		m_severityLevels.AddRange(SeverityLevel.StandardSeverities);
	}

	/// <summary>
	/// Replaces the whole selection; an empty sequence removes every alarm entity from
	/// EventFilter's results.
	/// </summary>
	public void SetSeverityLevels(IEnumerable<SeverityLevel> severityLevels)
	{
		m_severityLevels.Clear();
		m_severityLevels.AddRange(severityLevels);
	}

	public SeverityConstraint ExtractConstraint()
	{
		return new SeverityConstraint(m_severityLevels ?? Enumerable.Empty<SeverityLevel>());
	}

	XmlSchema IXmlSerializable.GetSchema()
	{
		return null;
	}

	void IXmlSerializable.ReadXml(XmlReader reader)
	{
		OnReadXml(reader);
	}

	void IXmlSerializable.WriteXml(XmlWriter writer)
	{
		OnWriteXml(writer);
	}

	/// <summary>
	/// The list is cleared first, so a saved empty list loads back as empty. Each SeverityLevel
	/// element goes as its own subtree to the SeverityLevel constructor, so that constructor cannot
	/// read past it. Reading stops at the SeverityCriterion end element or at the end of the
	/// reader.
	/// </summary>
	protected override void OnReadXml(XmlReader reader)
	{
		m_severityLevels.Clear();
		while (reader.Read())
		{
			if (reader.Name.Equals("SeverityLevel"))
			{
				using XmlReader reader2 = reader.ReadSubtree();
				m_severityLevels.Add(new SeverityLevel(reader2));
			}
			else if (reader.Name == "SeverityCriterion" && reader.NodeType == XmlNodeType.EndElement)
			{
				break;
			}
		}
	}

	protected override void OnWriteXml(XmlWriter writer)
	{
		writer.WriteStartElement("SeverityLevels");
		foreach (SeverityLevel m_severityLevel in m_severityLevels)
		{
			// WriteXml writes only the level's content. The element name written here is the one
			// OnReadXml matches.
			writer.WriteStartElement("SeverityLevel");
			m_severityLevel.WriteXml(writer);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}
}
