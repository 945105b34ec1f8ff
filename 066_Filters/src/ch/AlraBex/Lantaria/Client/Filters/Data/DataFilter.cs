  /*
   * Client-side filter over data entities that builds the common configuration DataFilter. The
   * configuration has to reach the criterion through SetConfiguration before ids loaded from XML
   * become entities. OnExtractFilter then combines those entities, the base class's time-range
   * constraints and the per-entity native constraints. The XML form is a DataFilter element that
   * holds the base part and a DataEntitiesCriteria element.
   */
  using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Filters.Data;

[Serializable]
public class DataFilter : Filter
{
	/// <summary>
	/// Extra constraints for each entity identifier, passed to the extracted filter unchanged.
	/// OnWriteXml does not write them.
	/// </summary>
	public Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>> NativeDataEntityConstraints { get; private set; }

	public override IEnumerable<ItemCriterion> ItemCriteria => new ItemCriterion[1] { DataEntitiesCriterion };

	public DataEntitiesCriterion DataEntitiesCriterion { get; }

	private const string XML_DATA_FILTER = "DataFilter";

	private const string XML_DATA_ENTITIES_CRITERIA = "DataEntitiesCriteria";

	private LantariaConfiguration m_configuration;

	public DataFilter()
	{
		DataEntitiesCriterion = new DataEntitiesCriterion();
		NativeDataEntityConstraints = new Dictionary<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>>();
	}

	public override void SetConfiguration(LantariaConfiguration configuration)
	{
		m_configuration = configuration;
		DataEntitiesCriterion.SetConfiguration(m_configuration);
	}

	protected override ch.AlraBex.Lantaria.Common.Configuration.Filters.Filter OnExtractFilter()
	{
		ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.DataFilter filter = new ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.DataFilter();
		// Only entities resolved by SetConfiguration are added; ids still waiting from XML add
		// nothing.
		DataEntitiesCriterion.DataEntities.ForEach(delegate(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity e)
		{
			filter.EntityIdentifiers.Add(e.Identifier);
		});
		foreach (TimeRangeCriterion timeRangeCriterion in base.TimeRangeCriteria)
		{
			IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Filters.IFilterConstraint> enumerable = timeRangeCriterion.ExtractConstraints();
			if (enumerable != null)
			{
				// A time range can produce constraints for other filter kinds. Only the
				// IDataFilterConstraint ones are kept.
				enumerable.OfType<IDataFilterConstraint>().ForEach(filter.Constraints.Add);
			}
		}
		NativeDataEntityConstraints.ForEach(delegate(KeyValuePair<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>> c)
		{
			c.Value.ForEach(delegate(IDataFilterConstraint constraint)
			{
				filter.AddDataEntityConstraint(c.Key, constraint);
			});
		});
		return filter;
	}

	protected override void OnReadXml(XmlReader reader)
	{
		if (reader == null)
		{
			throw new ArgumentNullException("reader");
		}
		// The first node read must be the DataFilter element. If it is anything else, nothing is
		// read and the criterion keeps its earlier state.
		if (reader.Read() && reader.Name == "DataFilter")
		{
			BaseReadXml(reader);
			while (reader.Read())
			{
				// The criterion's reader reads until its input ends, so ReadSubtree limits it to
				// this element. Disposing the subtree reader leaves the outer reader on the
				// element's end.
				if (reader.Name == "DataEntitiesCriteria")
				{
					using XmlReader reader2 = reader.ReadSubtree();
					((IXmlSerializable)DataEntitiesCriterion).ReadXml(reader2);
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
		writer.WriteStartElement("DataFilter");
		BaseWriteXml(writer);
		writer.WriteStartElement("DataEntitiesCriteria");
		((IXmlSerializable)DataEntitiesCriterion).WriteXml(writer);
		writer.WriteEndElement();
		writer.WriteEndElement();
	}
}
