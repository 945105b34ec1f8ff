/*
 * Plugs Modbus data into CSV data reduction: at assembly initialization the singleton factory is
 * registered with CsvTransferablePackageReducerProvider. The factory serves only min/max/first
 * reduction, building a reducer from the content identifier, the descriptor and a scalar extractor
 * with fixed arguments. IsApplicable checks both the descriptor type and the Modbus content
 * identifier.
 */
using System;

using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Modbus;
using ch.AlraBex.Lantaria.Initialization;

namespace Lantaria.DataManagement.Modbus
{
    internal class ModbusDataDataManagementInitializer : IAssemblyInitializer
    {
        //initializer for csvTransferablePackageReducerFactory
        public void InitializeAssembly()
        {
            // Registers the shared singleton, so lookups through the provider reach this one
            // factory instance.
            CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(ModbusDataCsvTransferablePackageReducerFactory.Instance);
        }
    }

    internal sealed class ModbusDataCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory
    {
        public static ModbusDataCsvTransferablePackageReducerFactory Instance { get; } = new ModbusDataCsvTransferablePackageReducerFactory();

        /// <summary>
        /// Private, so Instance is the only way to obtain the factory.
        /// </summary>
        private ModbusDataCsvTransferablePackageReducerFactory()
        {
        }
        /// <summary>
        /// Create checks only the descriptor type; the content identifier is passed through to the
        /// reducer unchecked.
        /// </summary>
        public ICsvTransferablePackageReducer? Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
        {
            if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
            {
                ScalarCsvTransferablePackageDataExtractor csvTransferablePackageDataExtractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
                return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, csvTransferablePackageDataExtractor);
            }
            // Any other descriptor type yields null, meaning no reducer.
            return null;
        }
        public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier) =>
                reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier
            && contentIdentifier.Equals(ModbusDataRepositoryContentIdentifierProvider.ModbusDataDataRepositoryContentIdentifier);
    }
}
