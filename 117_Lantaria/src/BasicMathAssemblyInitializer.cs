/*
 * Registers one shared factory at assembly initialization that builds min-max-first reducers for
 * scalar CSV packages; Create checks only the reduction type, while IsApplicable also requires the
 * basic-math scalar content identifier.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.BasicMath;
using ch.AlraBex.Lantaria.Initialization;

internal class BasicMathAssemblyInitializer : IAssemblyInitializer
{
	public void InitializeAssembly()
	{
		// Passes the singleton, so every registration refers to the same factory object.
		CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(BasicMathCsvTransferablePackageReducerFactory.Instance);
	}
}

internal sealed class BasicMathCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
{
	public static BasicMathCsvTransferablePackageReducerFactory Instance { get; } = new BasicMathCsvTransferablePackageReducerFactory();

	/// <summary>
	/// Private, so Instance is the only factory object.
	/// </summary>
	private BasicMathCsvTransferablePackageReducerFactory()
	{
	}

	public ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
	{
		if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
		{
			ScalarCsvTransferablePackageDataExtractor extractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
			// The as cast yields null if the descriptor's class differs despite a matching Type.
			return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, extractor);
		}
		// Any other reduction type gets null rather than an exception.
		return null;
	}

	public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
	{
		// Both conditions must hold, so a min-max-first descriptor for other content is rejected
		// here even though Create would build a reducer for it.
		return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier && contentIdentifier.Equals(BasicMathDataRepositoryContentIdentifierProvider.BasicMathScalarDataRepositoryContentIdentifier);
	}
}
