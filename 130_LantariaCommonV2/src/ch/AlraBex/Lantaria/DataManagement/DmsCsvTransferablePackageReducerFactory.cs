/*
 * Builds min/max/first reducers for CSV transferable packages holding DMS scalar, frequency line,
 * phasor or vector content. Create accepts only descriptors whose Type equals the min/max/first
 * identifier and hands off to CreateMinMaxFirstReducer, which picks a content-specific extractor
 * and wraps it in a static-data reducer. IsApplicable checks the same type and the same four
 * content identifiers, so it is true exactly when Create returns a non-null reducer. One shared
 * instance is exposed through Instance.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataManagement;

internal sealed class DmsCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
{
    /// <summary>
    /// Private so the only instance is the one held by Instance.
    /// </summary>
    private DmsCsvTransferablePackageReducerFactory()
    {
    }

    public ICsvTransferablePackageReducer? Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
        {
            return CreateMinMaxFirstReducer(reductionDescriptor, contentIdentifier);
        }

        // Any other descriptor type yields null, meaning this factory offers no reducer.
        return null;
    }

    public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier &&
               (contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsScalarDataRepositoryContentIdentifier) ||
                contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsFrequencyLineDataRepositoryContentIdentifier) ||
                contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsPhasorDataRepositoryContentIdentifier) ||
                contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsVectorDataRepositoryContentIdentifier));
    }

    private StaticDataCsvTransferablePackageMinMaxFirstDataReducer? CreateMinMaxFirstReducer(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        IStaticDataCsvTransferablePackageDataExtractor extractor;

        if (contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsScalarDataRepositoryContentIdentifier))
        {
            // All four extractors receive the same argument values in the same order.
            extractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        }
        else if (contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsFrequencyLineDataRepositoryContentIdentifier))
        {
            extractor = new FrequencyLineCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        }
        else if (contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsPhasorDataRepositoryContentIdentifier))
        {
            extractor = new PhasorCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        }
        else if (contentIdentifier.Equals(DmsDataRepositoryContentIdentifierProvider.DmsVectorDataRepositoryContentIdentifier))
        {
            extractor = new VectorCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        }
        else
        {
            // Unrecognised content yields null, matching IsApplicable returning false for it.
            return null;
        }

        // The as cast passes the descriptor typed for the reducer; Create has already matched its
        // Type identifier.
        return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, extractor);
    }

    public static DmsCsvTransferablePackageReducerFactory Instance { get; } = new();
}
