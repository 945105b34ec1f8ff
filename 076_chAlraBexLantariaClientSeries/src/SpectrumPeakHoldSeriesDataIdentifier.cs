/*
 * Identifies series data of the main data entity and also holds a reference to the series it
 * derives from, BaseSeriesIdentifier. Cloning shares that reference rather than copying it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public class SpectrumPeakHoldSeriesDataIdentifier : DataEntitySeriesDataIdentifier
	{
		public override SeriesDataIdentifierType Type { get { return SeriesDataIdentifierType.SpectrumPeakHoldSeriesDataIdentifier; } }
		public ISeriesDataIdentifier BaseSeriesIdentifier { get; private set; }

		public SpectrumPeakHoldSeriesDataIdentifier() { }

		public SpectrumPeakHoldSeriesDataIdentifier(
													Guid id,
													ISeriesDataIdentifier baseSeriesIdentifier,
													SeriesDataFilterDescriptors filterDescriptors)
			: base(id, DataEntitySubIdProvider.MainDataEntity, filterDescriptors) {
			BaseSeriesIdentifier = baseSeriesIdentifier;
		}

		public override ISeriesDataIdentifier Clone(bool includeFilterDescriptors = true) {
			// Keeps the current filter object, or passes an empty set with the same UseSharedData
			// value.
			var includeFilters = includeFilterDescriptors ? FiltersDescriptors : new SeriesDataFilterDescriptors(new ISeriesDataFilterDescriptor[] { }, FiltersDescriptors.UseSharedData);
			return new SpectrumPeakHoldSeriesDataIdentifier(Id, BaseSeriesIdentifier, includeFilters);
		}

		public override void ReadXml(XmlReader reader) {
			base.ReadXml(reader);
			// The base identifier is not read from XML; it is rebuilt from the Id and filters just
			// read.
			BaseSeriesIdentifier = new DataEntitySeriesDataIdentifier(Id, DataEntitySubIdProvider.MainDataEntity, FiltersDescriptors);
		}
	}
}
