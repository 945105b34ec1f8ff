/*
 * Registers a factory that builds min/max/first reducers for CSV transferable packages of five Xmc
 * content kinds: scalar, vector, phasor, frequency line and Cartesian pair. When the assembly is
 * initialized, the initializer hands the single shared factory instance to the provider. Callers
 * then ask the factory whether a reduction descriptor and content identifier apply, and ask it to
 * create a reducer. Create checks only the descriptor type and leaves the content check to a
 * helper, which returns null for any content identifier it does not know.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Xmc
{
    /// <summary>
    /// Assembly initializer whose only job is to register the Xmc reducer factory with the
    /// provider.
    /// </summary>
    internal class CsvTransferablePackageReducer
    : IAssemblyInitializer
    {
        #region IAssemblyInitializer Members

        public void InitializeAssembly()
        {
            // Registers the static Instance, so every registration shares one factory object.
            CsvTransferablePackageReducerProvider.RegisterCsvTransferablePackageReducerFactory(CsvTransferablePackageReducerProvider_VmXmc.Instance);
        }

        #endregion
    }

    internal sealed class CsvTransferablePackageReducerProvider_VmXmc
    : ICsvTransferablePackageReducerFactory
    {
        /// <summary>
        /// The constructor is private, so the Instance property is the only way to get this
        /// factory.
        /// </summary>
        private CsvTransferablePackageReducerProvider_VmXmc()
        {
        }

        public ICsvTransferablePackageReducer Create(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
        {
            ICsvTransferablePackageReducer createdReducer;
            // Only the min/max/first reduction type is handled here, and any other type gets a
            // null reducer. A matching type with unsupported content still ends in null, through
            // the helper.
            if ((reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier))
            {
                createdReducer = CreateMinMaxFirstReducer(reductionDescriptor, contentIdentifier);
            }
            else
            {
                createdReducer = null;
            }
            return createdReducer;
        }

        public bool IsApplicable(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
        {
            // True only when both checks pass: the descriptor type is min/max/first and the
            // content identifier is one of the five Xmc identifiers. The identifiers are compared
            // with Equals, not by reference.
            bool isApplicable = ((reductionDescriptor.Type == MinMaxFirstDataReductionDescriptor.TypeIdentifier)
                         && (
                            contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcScalarDataRepositoryContentIdentifier)
                            || contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcVectorDataRepositoryContentIdentifier)
                            || contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcPhasorDataRepositoryContentIdentifier)
                            || contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcFrequencyLineDataRepositoryContentIdentifier)
                            || contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcCartesianPairDataRepositoryContentIdentifier)));
            return isApplicable;
        }

        private StaticDataCsvTransferablePackageMinMaxFirstDataReducer CreateMinMaxFirstReducer(IDataReductionDescriptor reductionDescriptor, DataRepositoryContentIdentifier contentIdentifier)
        {
            // Each supported content kind has its own extractor class, chosen through the nested
            // comparisons below. The order of the checks does not matter, because each one tests
            // equality with a different identifier.
            IStaticDataCsvTransferablePackageDataExtractor staticDataExtractor;
            if (contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcScalarDataRepositoryContentIdentifier))
            {
                // The scalar, vector, frequency-line and phasor extractors are all built with the
                // same arguments, 3, 0, 2, 1.
                staticDataExtractor = new ScalarCsvTransferablePackageDataExtractor(3, 0, 2, 1);
            }
            else
            {
                if (contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcVectorDataRepositoryContentIdentifier))
                {
                    staticDataExtractor = new VectorCsvTransferablePackageDataExtractor(3, 0, 2, 1);
                }
                else
                {
                    if (contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcFrequencyLineDataRepositoryContentIdentifier))
                    {
                        staticDataExtractor = new FrequencyLineCsvTransferablePackageDataExtractor(3, 0, 2, 1);
                    }
                    else
                    {
                        if (contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcPhasorDataRepositoryContentIdentifier))
                        {
                            staticDataExtractor = new PhasorCsvTransferablePackageDataExtractor(3, 0, 2, 1);
                        }
                        else
                        {
                            if (contentIdentifier.Equals(XmcDataRepositoryContentIdentifierProvider.XmcCartesianPairDataRepositoryContentIdentifier))
                            {
                                // The Cartesian-pair extractor takes five arguments: an extra 4
                                // after the leading 3, then the same 0, 2, 1 as the other kinds.
                                staticDataExtractor = new CartesianPairCsvTransferablePackageDataExtractor(3, 4, 0, 2, 1);
                            }
                            else
                            {
                                // Unrecognized content leaves the method early with null, so
                                // Create also returns null in that case.
                                return null;
                            }
                        }
                    }
                }
            }
            // Wraps the chosen extractor in the reducer, together with the content identifier and
            // the descriptor cast with as to its min/max/first class.
            return new StaticDataCsvTransferablePackageMinMaxFirstDataReducer(contentIdentifier, reductionDescriptor as MinMaxFirstDataReductionDescriptor, staticDataExtractor);
        }

        /// <summary>
        /// The singleton is created once, when this property is first initialized, and is the
        /// object registered at assembly initialization.
        /// </summary>
        public static CsvTransferablePackageReducerProvider_VmXmc Instance { get; } = new CsvTransferablePackageReducerProvider_VmXmc();
    }
}
