  /*
   * Client-side event filter that combines the base class's time ranges with five item criteria
   * and produces the common configuration EventFilter. ExtractEntities picks matching event
   * entities from the configuration, ExtractConstraints collects the event constraints, and
   * ExtractHistoricalEventsFilter puts both together. Call SetConfiguration first, because without
   * a configuration no entities are found. SetConfiguration passes the configuration only to the
   * definitions and configuration-nodes criteria. In XML each criterion sits in its own named
   * element, and the elements are read back in any order.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Filters.Events;

[Serializable]
public class EventFilter : Filter, IXmlSerializable
{
	private const string XML_LIVE_HISTORICAL_TIME_CRITERIA = "LiveHistoricalTimeCriteria";

	private const string XML_EVENT_LEVEL_CRITERION = "EventLevelCriterion";

	private const string XML_SEVERITY_CRITERION = "SeverityCriterion";

	private const string XML_ACKNOWLEDGEMENT_CRITERION = "AcknowledgementCriterion";

	private const string XML_EVENT_DEFINITIONS_CRITERION = "EventDefinitionsCriterion";

	private const string XML_CONFIGURATION_NODES_CRITERION = "ConfigurationNodesCriterion";

	private readonly SeverityCriterion m_severityCriterion;

	private readonly EventLevelCriterion m_eventLevelCriterion;

	private readonly AcknowledgementCriterion m_acknowledgementCriterion;

	private readonly EventDefinitionsCriterion m_eventDefinitionCriterion;

	private readonly ConfigurationNodesCriterion m_configurationNodeCriterion;

	private LantariaConfiguration m_configuration;

	/// <summary>
	/// Returns a new array on each call, always in this order: severity, level, acknowledgement,
	/// definitions, nodes.
	/// </summary>
	public override IEnumerable<ItemCriterion> ItemCriteria => new ItemCriterion[5] { m_severityCriterion, m_eventLevelCriterion, m_acknowledgementCriterion, m_eventDefinitionCriterion, m_configurationNodeCriterion };

	public SeverityCriterion SeverityCriterion => m_severityCriterion;

	public EventLevelCriterion EventLevelCriterion => m_eventLevelCriterion;

	public AcknowledgementCriterion AcknowledgementCriterion => m_acknowledgementCriterion;

	public EventDefinitionsCriterion EventDefinitionCriterion => m_eventDefinitionCriterion;

	public ConfigurationNodesCriterion ConfigurationNodeCriterion => m_configurationNodeCriterion;

	public EventFilter()
	{
		// Makes sure a new filter has at least one enabled time range. If the base class already
		// supplies ranges, none is added.
		if (base.TimeRangeCriteria.Count == 0)
		{
			base.TimeRangeCriteria.Add(new TimeRangeCriterion
			{
				Enabled = true
			});
		}
		m_severityCriterion = new SeverityCriterion();
		m_eventLevelCriterion = new EventLevelCriterion();
		m_acknowledgementCriterion = new AcknowledgementCriterion();
		m_eventDefinitionCriterion = new EventDefinitionsCriterion();
		m_configurationNodeCriterion = new ConfigurationNodesCriterion();
	}

	public override void SetConfiguration(LantariaConfiguration configuration)
	{
		m_configuration = configuration;
		m_eventDefinitionCriterion.SetConfiguration(m_configuration);
		m_configurationNodeCriterion.SetConfiguration(m_configuration);
	}

	/// <summary>
	/// Narrows the configuration's event entities step by step. When a step can match nothing, the
	/// method returns an empty array at once.
	/// </summary>
	public ILantariaEventEntityIdentifier[] ExtractEntities()
	{
		// If both acknowledgement states are off, no event can match.
		if (!m_acknowledgementCriterion.Acknowledged && !m_acknowledgementCriterion.NotAcknowledged)
		{
			return new ILantariaEventEntityIdentifier[0];
		}
		if (m_configurationNodeCriterion.ConfigurationNodes == null || m_configurationNodeCriterion.ConfigurationNodes.Count == 0)
		{
			return new ILantariaEventEntityIdentifier[0];
		}
		List<ILantariaEventEntity> list = new List<ILantariaEventEntity>();
		// Without a configuration the list stays empty, so the result is an empty array.
		if (m_configuration != null)
		{
			list = m_configuration.GetEventEntities().ToList();
		}
		list.RemoveAll((ILantariaEventEntity e) => !m_configurationNodeCriterion.ConfigurationNodes.Contains(e.ConfigurationNode));
		// AllDefinitions skips the definition check. Otherwise an empty definition selection
		// matches nothing.
		if (!m_eventDefinitionCriterion.AllDefinitions)
		{
			if (m_eventDefinitionCriterion.EventDefinitions == null || m_eventDefinitionCriterion.EventDefinitions.Count == 0)
			{
				return new ILantariaEventEntityIdentifier[0];
			}
			list.RemoveAll((ILantariaEventEntity e) => !m_eventDefinitionCriterion.EventDefinitions.Contains(e.Definition));
		}
		// An empty severity selection removes every alarm entity. A non-empty selection keeps all
		// alarms at this step and leaves severity to the SeverityConstraint added by
		// ExtractConstraints.
		if (m_severityCriterion.SeverityLevels == null || m_severityCriterion.SeverityLevels.Count == 0)
		{
			list.RemoveAll((ILantariaEventEntity e) => e is ILantariaAlarmEventEntity);
		}
		// The level selection affects only system-generated entities that are not alarms. Example:
		// with levels {A}, a system-generated entity whose definition level is B is removed, one
		// with level A stays, and an alarm stays either way. Entities that are neither kind pass
		// both checks.
		if (m_eventLevelCriterion.EventLevels == null || m_eventLevelCriterion.EventLevels.Count == 0)
		{
			list.RemoveAll((ILantariaEventEntity e) => e is ILantariaSystemGeneratedEventEntity && !(e is ILantariaAlarmEventEntity));
		}
		else
		{
			list.RemoveAll((ILantariaEventEntity e) => e is ILantariaSystemGeneratedEventEntity && !(e is ILantariaAlarmEventEntity) && !m_eventLevelCriterion.EventLevels.Contains(((ILantariaSystemGeneratedEventEntity)e).Definition.Level));
		}
		return list.Select((ILantariaEventEntity e) => e.Identifier).ToArray();
	}

	public IEnumerable<IEventFilterConstraint> ExtractConstraints(bool isLiveEventFilterController)
	{
		List<IEventFilterConstraint> list = new List<IEventFilterConstraint>();
		// A live controller gets no time-range constraints. The historical path passes false, so
		// time-range constraints are included, keeping only those that implement
		// IEventFilterConstraint.
		if (!isLiveEventFilterController)
		{
			foreach (TimeRangeCriterion timeRangeCriterion in base.TimeRangeCriteria)
			{
				IEnumerable<IFilterConstraint> enumerable = timeRangeCriterion.ExtractConstraints();
				if (enumerable != null)
				{
					list.AddRange(enumerable.OfType<IEventFilterConstraint>());
				}
			}
		}
		// These three are added even when a selection is empty, so every result ends with
		// severity, acknowledgement and level constraints in that order.
		list.Add(m_severityCriterion.ExtractConstraint());
		list.Add(m_acknowledgementCriterion.ExtractConstraint());
		list.Add(m_eventLevelCriterion.ExtractConstraint());
		return list;
	}

	public ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.EventFilter ExtractFilter()
	{
		return ExtractHistoricalEventsFilter();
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

	protected override void OnReadXml(XmlReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException("reader");
		}
		// Reads every remaining node. The element name chooses the target, unknown names are
		// skipped, and the order of the elements in the XML does not matter.
		while (reader.Read())
		{
			switch (reader.Name)
			{
			// Each subtree reader is disposed before the next Read. This leaves the outer reader
			// on the element's end, so the loop carries on after it.
			case XML_LIVE_HISTORICAL_TIME_CRITERIA:
			{
				using (XmlReader reader3 = reader.ReadSubtree())
				{
					BaseReadXml(reader3);
				}
				break;
			}
			case "AcknowledgementCriterion":
			{
				using (XmlReader reader2 = reader.ReadSubtree())
				{
					((IXmlSerializable)m_acknowledgementCriterion).ReadXml(reader2);
				}
				break;
			}
			case "EventLevelCriterion":
			{
				using (XmlReader reader2 = reader.ReadSubtree())
				{
					((IXmlSerializable)m_eventLevelCriterion).ReadXml(reader2);
				}
				break;
			}
			case "SeverityCriterion":
			{
				using (XmlReader reader2 = reader.ReadSubtree())
				{
					((IXmlSerializable)m_severityCriterion).ReadXml(reader2);
				}
				break;
			}
			case "EventDefinitionsCriterion":
			{
				using (XmlReader reader2 = reader.ReadSubtree())
				{
					((IXmlSerializable)m_eventDefinitionCriterion).ReadXml(reader2);
				}
				break;
			}
			case "ConfigurationNodesCriterion":
			{
				using XmlReader reader2 = reader.ReadSubtree();
				((IXmlSerializable)m_configurationNodeCriterion).ReadXml(reader2);
				break;
			}
			}
		}
	}

	protected override void OnWriteXml(XmlWriter writer)
	{
		if (writer == null)
		{
			throw new ArgumentNullException("writer");
		}
		BaseWriteXml(writer);
		// Each criterion writes only its content. The wrapping element name written here is what
		// OnReadXml switches on, so both places must use the same names.
		writer.WriteStartElement("AcknowledgementCriterion");
		((IXmlSerializable)m_acknowledgementCriterion).WriteXml(writer);
		writer.WriteEndElement();
		writer.WriteStartElement("EventLevelCriterion");
		((IXmlSerializable)m_eventLevelCriterion).WriteXml(writer);
		writer.WriteEndElement();
		writer.WriteStartElement("SeverityCriterion");
		((IXmlSerializable)m_severityCriterion).WriteXml(writer);
		writer.WriteEndElement();
		writer.WriteStartElement("EventDefinitionsCriterion");
		((IXmlSerializable)m_eventDefinitionCriterion).WriteXml(writer);
		writer.WriteEndElement();
		writer.WriteStartElement("ConfigurationNodesCriterion");
		((IXmlSerializable)m_configurationNodeCriterion).WriteXml(writer);
		writer.WriteEndElement();
	}

	protected override ch.AlraBex.Lantaria.Common.Configuration.Filters.Filter OnExtractFilter()
	{
		return ExtractHistoricalEventsFilter();
	}

	private ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.EventFilter ExtractHistoricalEventsFilter()
	{
		// Entity identifiers plus constraints, with time ranges included.
		ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.EventFilter filter = new ch.AlraBex.Lantaria.Common.Configuration.Filters.Events.EventFilter();
		ExtractEntities().ForEach(delegate(ILantariaEventEntityIdentifier e)
		{
			filter.EntityIdentifiers.Add(e);
		});
		ExtractConstraints(isLiveEventFilterController: false).ForEach(delegate(IEventFilterConstraint c)
		{
			filter.Constraints.Add(c);
		});
		return filter;
	}
}
