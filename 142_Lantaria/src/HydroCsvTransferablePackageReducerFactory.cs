/*
 * Builds min/max/first data reducers for hydro CSV transferable packages through one shared
 * factory instance. Create checks the descriptor's type identifier, then CreateMinMaxFirstReducer
 * picks a scalar or vector extractor from the content identifier and wraps it with the descriptor
 * in a reducer. IsApplicable applies the same two checks up front, so any content identifier it
 * accepts also gets a reducer from Create.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

internal sealed class HydroCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
{
    /// <summary>
    /// Private so the static Instance is the only object; it holds no state, so one shared copy
    /// serves every registration.
    /// </summary>
    private HydroCsvTransferablePackageReducerFactory()
    {
    }

    public static HydroCsvTransferablePackageReducerFactory Instance { get; } = new HydroCsvTransferablePackageReducerFactory();

    public ICsvTransferablePackageReducer? Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        // Any other descriptor type yields null without looking at the content identifier; a
        // matching type with an unlisted content identifier also ends in null, through the
        // fallback below.
        return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier
            ? CreateMinMaxFirstReducer(reductionDescriptor, contentIdentifier)
            : null;
    }

    public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier
               && (contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroPoleDataRepositoryContentIdentifier)
                   || contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroScalarDataRepositoryContentIdentifier)
                   || contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroVectorDataRepositoryContentIdentifier));
    }

    private StaticDataCsvTransferablePackageMinMaxFirstDataReducer? CreateMinMaxFirstReducer(
        IDataReductionDescriptor reductionDescriptor,
        DataRepositoryContentIdentifier contentIdentifier)
    {
        IStaticDataCsvTransferablePackageDataExtractor dataExtractor;

        // Pole and scalar content share the scalar extractor with the same arguments; only vector
        // content takes the vector extractor.
        if (contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroPoleDataRepositoryContentIdentifier))
        {
            dataExtractor = new ScalarCsvTransferablePackageDataExtractor(3, 2, 1, 0);
        }
        else if (contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroScalarDataRepositoryContentIdentifier))
        {
            dataExtractor = new ScalarCsvTransferablePackageDataExtractor(3, 2, 1, 0);
        }
        else if (contentIdentifier.Equals(HydroDataRepositoryContentIdentifierProvider.HydroVectorDataRepositoryContentIdentifier))
        {
            dataExtractor = new VectorCsvTransferablePackageDataExtractor(3, 2, 1, 0);
        }
        else
        {
            return null;
        }

        return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, dataExtractor);
    }
}
