/*
 * Abstract base for series identifiers that point at a single data entity id plus filter
 * descriptors. It supplies the one-element Ids list, the lazily created filter set, and default
 * overlap and exact-match checks. Subclasses provide the type, cloning, id remapping, equality and
 * the XML form.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series;

public abstract class EntitySeriesDataIdentifier : IEntitySeriesDataIdentifier
{ 
    private SeriesDataFilterDescriptors _filtersDescriptors;

    public abstract SeriesDataIdentifierType Type { get; }
    public abstract ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true);

    public abstract bool Equals(ISeriesDataIdentifier other);

    public abstract IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId);

    public IEnumerable<Guid> Ids
    {
        get { return [Id]; }
    }
    
    public Guid Id { get; protected set; }

    public SeriesDataFilterDescriptors FiltersDescriptors
    {
        get
        {
            // Falls back to an empty filter set with shared data enabled whenever nothing, or
            // null, was assigned.
            if (_filtersDescriptors == null)
            {
                _filtersDescriptors = new SeriesDataFilterDescriptors([], true);
            }

            return _filtersDescriptors;
        }
        protected set
        {
            _filtersDescriptors = value;
        }
    }

    protected EntitySeriesDataIdentifier()
    {
    }

    protected EntitySeriesDataIdentifier(Guid id, SeriesDataFilterDescriptors filtersDescriptors)
    {
        Id = id;
        FiltersDescriptors = filtersDescriptors;
    }

    public virtual bool ContainsData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
    {
        // Any entity identifier qualifies, and an overlap of ids is enough. The one-argument
        // filter Equals also compares UseSharedData.
        if (identifier is IEntitySeriesDataIdentifier typedIdentifier)
        {

            if (!typedIdentifier.Ids.Intersect(Ids).Any())
            {
                return false;
            }

            if (compareFilterDescriptors)
            {
                return typedIdentifier.FiltersDescriptors.Equals(FiltersDescriptors);
            }

            return true;
        }

        return false;
    }

    public virtual bool ContainsExactlySameData(ISeriesDataIdentifier identifier, bool compareFilterDescriptors)
    {
        if (identifier is IEntitySeriesDataIdentifier typedIdentifier)
        { 
            // Here the id lists must match through ContentEquals. When filters are compared,
            // UseSharedData is ignored.
            if (!typedIdentifier.Ids.ContentEquals(Ids))
            {
                return false;
            }

            if (compareFilterDescriptors)
            {
                return typedIdentifier.FiltersDescriptors.Equals(FiltersDescriptors, false);
            }

            return true;
        }

        return false;
    }
    
    public IEnumerable<UpdateEntityIdInfo> GetUpdateEntityIdInfos(IEntitySeriesDataIdentifier newEntitySeriesDataIdentifier)
    {
        // The new identifier must derive from EntitySeriesDataIdentifier or the cast throws. The
        // single pair maps this Id to its Id.
        return [new UpdateEntityIdInfo(Id, ((EntitySeriesDataIdentifier)newEntitySeriesDataIdentifier).Id)];
    }

    public XmlSchema GetSchema()
    {
        return null;
    }

    public abstract void ReadXml(XmlReader reader);
    public abstract void WriteXml(XmlWriter writer);

}
