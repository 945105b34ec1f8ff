using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series {
    /// <summary>
    /// Identifies Series Data of a Data Entity's X Correlation.
    /// </summary>
    public class XCorrelationSeriesDataIdentifier : DataEntitySeriesDataIdentifier {
        #region Overrides of SeriesDataIdentifier

        public override SeriesDataIdentifierType Type {
            get {
                return SeriesDataIdentifierType.XCorrelationSeriesDataIdentifier;
            }
        }

        public XCorrelationSeriesDataIdentifier() {

        }

        /// <summary>
        /// Correlation identifiers always refer to the main data entity of the given id.
        /// </summary>
        public XCorrelationSeriesDataIdentifier(Guid id, SeriesDataFilterDescriptors filtersDescriptors) : base(id, DataEntitySubIdProvider.MainDataEntity, filtersDescriptors) {
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance associated with <paramref name="includeFilterDescriptors"/>.
        /// </summary>
        /// <param name="includeFilterDescriptors">
        /// If <c>true</c> <see cref="ISeriesDataIdentifier.FiltersDescriptors"/> are included and cloned; <c>false</c> filters will not be included. Default is <c>true</c>.
        /// </param>
        /// <returns>
        /// A new object that is a copy of this instance with the <see cref="ISeriesDataIdentifier.FiltersDescriptors"/> initialized as defined
        /// by <paramref name="includeFilterDescriptors"/>.
        /// </returns>
        public override ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true) {
            // An empty set replaces the filters but keeps UseSharedData, so the clone still uses
            // the same shared data setting.
            var includeFilters = includeFilterDescriptors ? FiltersDescriptors : new SeriesDataFilterDescriptors(Array.Empty<ISeriesDataFilterDescriptor>(), FiltersDescriptors.UseSharedData);
            return new XCorrelationSeriesDataIdentifier(Id, includeFilters);
        }

        /// <summary>
        /// Creates a new <see cref="IEntitySeriesDataIdentifier"/> for the usage by change of entity ids.
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        public override IEntitySeriesDataIdentifier GetNewEntitySeriesDataIdentifier(Guid oldId, Guid newId) {
            // An identifier for another entity is returned unchanged, so callers can compare
            // references to see whether anything changed.
            if (Id != oldId) {
                return this;
            }

            // The filters are carried over as the same object.
            return new XCorrelationSeriesDataIdentifier(newId, FiltersDescriptors);
        }
        #endregion
    }
}
