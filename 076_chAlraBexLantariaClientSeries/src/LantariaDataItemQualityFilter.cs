/*
 * Filters data items by quality through a shared quality filter definition. When the definition is
 * inactive, every non-null item passes. When it is active, an item passes only if its quality
 * equals one of the definition's qualities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series
{
    public class LantariaDataItemQualityFilter : ILantariaDataItemFilter, IEquatable<LantariaDataItemQualityFilter>
    {
        private readonly SeriesQualityFilterDefinition m_qualityFilterDefinition;

        public LantariaDataItemQualityFilter(SeriesQualityFilterDefinition qualityFilterDefinition)
        {
            m_qualityFilterDefinition = qualityFilterDefinition;
        }

        public bool Equals(LantariaDataItemQualityFilter other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Definitions are compared by content, so two filters over distinct but equal
            // definitions are equal.
            return m_qualityFilterDefinition.Equals(other.m_qualityFilterDefinition);
        }

        public bool IsValid(ILantariaDataItem dataItem)
        {
            if (dataItem == null)
            {
                return false;
            }

            // An active definition with an empty quality set rejects every item.
            return !m_qualityFilterDefinition.Active || m_qualityFilterDefinition.Qualities.Any(q => q.Equals(dataItem.Quality));
        }

        public IEnumerable<ILantariaDataItem> FilterDataItems(IEnumerable<ILantariaDataItem> dataItems)
        {
            // Filtering is lazy, so IsValid runs during enumeration and uses the definition's
            // state at that moment.
            return dataItems.Where(IsValid);
        }
    }
}
