  /*
   * Holds the event levels an event filter accepts, starting with every LantariaEventLevel value.
   * EventFilter uses the list to drop system-generated entities whose level is not listed, and
   * also to build a LevelConstraint. Levels are stored as enum names in EventLevel elements.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Filters.Events;

[Serializable]
public class EventLevelCriterion : ItemCriterion, IXmlSerializable
{
	private readonly List<LantariaEventLevel> m_eventLevels;

	public ICollection<LantariaEventLevel> EventLevels => m_eventLevels;

	public EventLevelCriterion()
	{
		m_eventLevels = new List<LantariaEventLevel>();
		LantariaEventLevel[] array = (LantariaEventLevel[])Enum.GetValues(typeof(LantariaEventLevel));
		foreach (LantariaEventLevel item in array)
		{
			m_eventLevels.Add(item);
		}
	}

	/// <summary>
	/// Replaces the whole selection. The list does not remove duplicates, so the same level can
	/// appear twice.
	/// </summary>
	public void SetEventLevels(IEnumerable<LantariaEventLevel> eventLevels)
	{
		m_eventLevels.Clear();
		m_eventLevels.AddRange(eventLevels);
	}

	public void RemoveEventLevel(LantariaEventLevel eventLevel)
	{
		// Removes one occurrence. A level that is not in the list is ignored.
		if (m_eventLevels.Contains(eventLevel))
		{
			m_eventLevels.Remove(eventLevel);
		}
	}

	public LevelConstraint ExtractConstraint()
	{
		return new LevelConstraint(m_eventLevels ?? Enumerable.Empty<LantariaEventLevel>());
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
	/// The list is cleared first, so a saved empty list loads back as empty, not as all levels.
	/// Enum.Parse throws on a name the enum lacks, and the wrapping EventLevels element is not
	/// checked. Reading stops at the EventLevelCriterion end element or at the end of the reader.
	/// </summary>
	protected override void OnReadXml(XmlReader reader)
	{
		m_eventLevels.Clear();
		while (reader.Read())
		{
			if (reader.Name == "EventLevel")
			{
				m_eventLevels.Add((LantariaEventLevel)Enum.Parse(typeof(LantariaEventLevel), reader.ReadString()));
			}
			else if (reader.Name == "EventLevelCriterion" && reader.NodeType == XmlNodeType.EndElement)
			{
				break;
			}
		}
	}

	protected override void OnWriteXml(XmlWriter writer)
	{
		writer.WriteStartElement("EventLevels");
		foreach (LantariaEventLevel m_eventLevel in m_eventLevels)
		{
			writer.WriteElementString("EventLevel", m_eventLevel.ToString());
		}
		writer.WriteEndElement();
	}
}
