/*
 * Supplies a min-max-first reducer for Modbus CSV packages. IsApplicable accepts a min-max-first
 * descriptor only when it comes with the Modbus content identifier. Create builds the reducer for
 * any min-max-first descriptor and returns null for every other descriptor type.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataManagement.Common.Extensions;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Modbus;

internal sealed class ModbusCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
{
	/// <summary>
	/// Single shared instance; the private constructor keeps other code from creating more.
	/// </summary>
	public static ModbusCsvTransferablePackageReducerFactory Instance { get; } = new ModbusCsvTransferablePackageReducerFactory();

	private ModbusCsvTransferablePackageReducerFactory()
	{
	}

	public ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
	{
		if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
		{
			// The extractor gets fixed arguments, so every reducer from this factory reads scalar
			// data the same way.
			ScalarCsvTransferablePackageDataExtractor dataExtractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
			return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, dataExtractor);
		}
		// Create does not check the content identifier; only IsApplicable does.
		return null;
	}

	public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
	{
		if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
		{
			return contentIdentifier.Equals(ModbusDataRepositoryContentIdentifierProvider.ModbusDataDataRepositoryContentIdentifier);
		}
		return false;
	}
}
