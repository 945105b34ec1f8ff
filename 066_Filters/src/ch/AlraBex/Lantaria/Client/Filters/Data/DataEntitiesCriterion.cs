  /*
   * Keeps a selection of data entities for a filter and stores it as a list of Guid ids. ReadXml
   * only collects ids. SetConfiguration turns each id into an entity from the configuration and
   * keeps only active ones. For ids loaded from XML to be used, ReadXml must run before the first
   * SetConfiguration. WriteXml writes one DataEntity element for each entity that was resolved.
   */
  using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Client.Filters.Data;

[Serializable]
public class DataEntitiesCriterion : ItemCriterion, IXmlSerializable
{
	private LantariaConfiguration _configuration;

	private const string XML_DATA_ENTITY = "DataEntity";

	private const string XML_ID_ATTRIBUTE = "Id";

	/// <summary>
	/// Ids that are not yet resolved. Because this is a HashSet, an id that appears twice in the
	/// XML gives one entity.
	/// </summary>
	private readonly HashSet<Guid> _readIds = new HashSet<Guid>();

	private readonly List<IDataEntity> _dataEntities = new List<IDataEntity>();

	public ICollection<IDataEntity> DataEntities => _dataEntities;

	internal DataEntitiesCriterion()
	{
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

	public void SetConfiguration(LantariaConfiguration configuration)
	{
		// If a configuration is already held, the pending ids are rebuilt from the entities
		// resolved so far, so the selection carries over to the new configuration. Passing null at
		// this point drops every id and every entity.
		if (_configuration != null)
		{
			_readIds.Clear();
			if (configuration != null)
			{
				_dataEntities.ForEach(delegate(IDataEntity e)
				{
					_readIds.Add(e.Id);
				});
			}
		}
		_configuration = configuration;
		_dataEntities.Clear();
		if (_configuration != null && _readIds != null)
		{
			foreach (Guid readId in _readIds)
			{
				IDataEntity dataEntity = _configuration.FindFirst((IDataEntity c) => c.Id.Equals(readId) && c.IsActive);
				// An id is skipped if nothing matches it or its entity is inactive. The next call
				// rebuilds the ids from _dataEntities, so a skipped id is not tried again then.
				if (dataEntity != null && dataEntity.IsActive)
				{
					_dataEntities.Add(dataEntity);
				}
			}
		}
	}

	protected override void OnReadXml(XmlReader reader)
	{
		_readIds.Clear();
		while (reader.Read())
		{
			if (reader.Name == "DataEntity")
			{
				string attribute = reader.GetAttribute("Id");
				// A DataEntity element is ignored if it has no Id attribute or if Guid.TryParse
				// rejects its text.
				if (attribute != null && Guid.TryParse(attribute, out var result))
				{
					_readIds.Add(result);
				}
			}
		}
	}

	protected override void OnWriteXml(XmlWriter writer)
	{
		foreach (IDataEntity dataEntity in DataEntities)
		{
			writer.WriteStartElement("DataEntity");
			writer.WriteAttributeString("Id", dataEntity.Id);
			writer.WriteEndElement();
		}
	}
}
