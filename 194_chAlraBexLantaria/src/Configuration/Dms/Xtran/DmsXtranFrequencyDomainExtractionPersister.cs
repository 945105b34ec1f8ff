using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

internal class DmsXtranFrequencyDomainExtractionPersister : PersistedElementDefinition<DmsXtranFrequencyDomainExtraction>
{
	public DmsXtranFrequencyDomainExtractionPersister()
		: base(nameof(DmsXtranFrequencyDomainExtraction), new IPropertyDefinition<DmsXtranFrequencyDomainExtraction>[]
		{
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, DmsXtranFrequencyDomainExtractionType>(PersistancePropertyNames.ExtractionType, extraction => extraction.ExtractionType, (extraction, value) => extraction.ExtractionType = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, Rectifier>(PersistancePropertyNames.Rectifier, extraction => extraction.Rectifier, (extraction, value) => extraction.Rectifier = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, PhysicalValue>(nameof(DmsXtranFrequencyDomainExtraction.BandStart), extraction => extraction.BandStart, (extraction, value) => extraction.BandStart = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, PhysicalValue>(nameof(DmsXtranFrequencyDomainExtraction.BandStop), extraction => extraction.BandStop, (extraction, value) => extraction.BandStop = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, PhysicalValue>(nameof(DmsXtranFrequencyDomainExtraction.HarmonicNumber), extraction => extraction.HarmonicNumber, (extraction, value) => extraction.HarmonicNumber = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, int>(nameof(DmsXtranFrequencyDomainExtraction.IntegrationCount), extraction => extraction.IntegrationCount, (extraction, value) => extraction.IntegrationCount = value),
			new ObjectDefinition<DmsXtranFrequencyDomainExtraction, PhysicalQuantity>(nameof(DmsXtranFrequencyDomainExtraction.IntegratedPhysicalQuantity), extraction => extraction.IntegratedPhysicalQuantity, (extraction, value) => extraction.IntegratedPhysicalQuantity = value)
		}, id => new DmsXtranFrequencyDomainExtraction(id), DmsXtranExtraction.PersistanceDefinition)
	{
	}
}
