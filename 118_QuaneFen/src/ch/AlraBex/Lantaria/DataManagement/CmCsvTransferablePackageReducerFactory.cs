using System;

using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Cm;

namespace ch.AlraBex.Lantaria.DataManagement;

/// <summary>
/// Defines a class that implements the <see cref="ICsvTransferablePackageReducerFactory"/> interface. <br />
/// This class creates reducers for CM scalar and frequency line data.
/// </summary>
/// <seealso cref="ICsvTransferablePackageReducerFactory" />
internal sealed class CmCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
{
    /// <summary>Create the reducer for a given content identifier and reduction descriptor.</summary>
    /// <param name="reductionDescriptor">The reduction descriptor for the requested data.</param>
    /// <param name="contentIdentifier">The content identifier of the repository.</param>
    /// <returns>The reducer if set otherwise <c>null</c>.</returns>
    /// <seealso cref="ICsvTransferablePackageReducerFactory.Create" />
    public ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        // Only the min/max/first reduction is handled here; the content identifier is checked
        // later, so an unsupported content still returns null.
        if(reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
            return CreateMinMaxFirstReducer(reductionDescriptor, contentIdentifier);
        return null;
    }

    /// <summary>Determines whether the reduction is applicable in a specified content identifier.</summary>
    /// <param name="reductionDescriptor">The reduction descriptor for testing.</param>
    /// <param name="contentIdentifier">The content identifier.</param>
    /// <returns><c>true</c> if the reduction descriptor is applicable to the given content identifier; <c>false</c> otherwise.</returns>
    /// <seealso cref="ICsvTransferablePackageReducerFactory.IsApplicable" />
    public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        // Must accept exactly the cases Create builds a reducer for, otherwise a caller that
        // checks this first may get null from Create.
        return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier &&
               (contentIdentifier.Equals(CmDataRepositoryContentIdentifierProvider.CmFrequencyLineDataRepositoryContentIdentifier) ||
                contentIdentifier.Equals(CmDataRepositoryContentIdentifierProvider.CmScalarDataRepositoryContentIdentifier)
               );
    }

    /// <summary>Creates the minimum maximum first data reducer depending on the content.</summary>
    /// <param name="reductionDescriptor">The reduction descriptor.</param>
    /// <param name="contentIdentifier">The content identifier.</param>
    /// <returns>A <see cref="StaticDataCsvTransferablePackageMinMaxFirstDataReducer" /> if created.</returns>
    private StaticDataCsvTransferablePackageMinMaxFirstDataReducer CreateMinMaxFirstReducer(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
    {
        // Scalar and frequency line data use different extractors but the same argument values (3,
        // 0, 2, 1); any change to their meaning must be kept in step for both kinds.
        IStaticDataCsvTransferablePackageDataExtractor extractor;
        if (contentIdentifier.Equals(CmDataRepositoryContentIdentifierProvider.CmScalarDataRepositoryContentIdentifier))
            extractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        else if (contentIdentifier.Equals(CmDataRepositoryContentIdentifierProvider.CmFrequencyLineDataRepositoryContentIdentifier))
            extractor = new FrequencyLineCsvTransferablePackageDataExtractor(3, 0, 2, 1);
        else
            return null;
        // The cast yields null if the descriptor's Type matches but it is not a
        // MinMaxFirstDataReductionDescriptor; the reducer then receives null.
        return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, extractor);
    }
    /// <summary>
    /// The private constructor makes this the only instance, the one registered when the assembly
    /// is initialized.
    /// </summary>
    public static CmCsvTransferablePackageReducerFactory Instance { get { return m_instance; } }
    private CmCsvTransferablePackageReducerFactory() { }
    /// <summary>Static constant holding the instance of the factory</summary>
    private static readonly CmCsvTransferablePackageReducerFactory m_instance = new CmCsvTransferablePackageReducerFactory();

}
