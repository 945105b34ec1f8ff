/*
 * Registers a factory that builds CSV package reducers for min/max/first reduction of basic-math
 * scalar data. The assembly initializer passes the shared factory instance to the reducer
 * provider. IsApplicable requires both the min/max/first descriptor type and the basic-math scalar
 * content identifier. Create checks only the descriptor type and returns null for any other type.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository.BasicMath;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.Initialization {
    internal class BasicMathAssemblyInitializer : IAssemblyInitializer {
        public void InitializeAssembly() {
            CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(BasicMathCsvTransferablePackageReducerFactory.Instance);
        }
    }
    internal sealed class BasicMathCsvTransferablePackageReducerFactory : ICsvTransferablePackageReducerFactory {
        /// <summary>
        /// The private constructor makes this property the only source of instances.
        /// </summary>
        public static BasicMathCsvTransferablePackageReducerFactory Instance { get; } = new BasicMathCsvTransferablePackageReducerFactory();
        private BasicMathCsvTransferablePackageReducerFactory() { }
        public ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier) {
            if (reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier) {
                // The four index arguments are passed to the extractor as fixed values.
                var extractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
                // If the type identifier matches but the descriptor is not a
                // MinMaxFirstDataReductionDescriptor, the as-cast passes null to the reducer.
                return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, extractor);
            }

            return null;
        }
        public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier) {
            // The && operator skips the content-identifier comparison when the type does not
            // match.
            return reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier
                && contentIdentifier.Equals(BasicMathDataRepositoryContentIdentifierProvider.BasicMathScalarDataRepositoryContentIdentifier);
        }
    }
}
