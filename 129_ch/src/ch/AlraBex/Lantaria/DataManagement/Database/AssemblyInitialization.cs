/*
 * Registers each XMC content kind with DataRepositoryContentIdentifierProvider when the assembly
 * is initialized, ten calls in all. Each call passes the same four arguments: the content
 * identifier, the data type read from a table definition singleton, that table definition itself,
 * and a database map singleton that supplies its field list. Every argument is read through a
 * static Instance property, so each singleton's static initializer has run before the call is
 * made. An exception thrown while building a map therefore surfaces from InitializeAssembly,
 * wrapped in a TypeInitializationException.
 */
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;
using ch.AlraBex.Lantaria.DataManagement.Database.Xmc;
#region Using Directives


using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.Initialization;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Implements IAssemblyInitializer and keeps no state of its own; all of its work is the
	/// registration sequence below.
	/// </summary>
	internal class AssemblyInitialization : IAssemblyInitializer
	{
        /// <summary>
        /// Makes the registrations in a fixed order, scalar first and orbit last. It does no
        /// checking of its own, so what happens if it runs twice depends on
        /// RegisterDataRepositoryContentIdentifier.
        /// </summary>
        public void InitializeAssembly()
        {
            // Scalar data: the data type and the table definition come from the same
            // XmcScalarDataTableDefinition singleton, so those two arguments cannot disagree.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcScalarDataRepositoryContentIdentifier,
                                                                XmcScalarDataTableDefinition.Instance.DataType,
                                                                XmcScalarDataTableDefinition.Instance,
                                                                ScalarDataTransferablePackageDatabaseMapXmc.Instance);
            // Vector data uses a CSV-named map, as do filtered orbit, frequency line, waveform,
            // cartesian pair and orbit. Scalar, full spectrum, phasor and spectrum use the
            // DatabaseMapXmc classes from the Xmc folder.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcVectorDataRepositoryContentIdentifier, 
                                                                XmcVectorDataTableDefinition.Instance.DataType,
                                                                XmcVectorDataTableDefinition.Instance,
                                                                XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap.Instance);
            // Full spectrum content is registered against XmcFullSpectrumTableDefinition. That is
            // the table whose foreign keys FullSpectrumDataTransferablePackageDatabaseMapXmc reads
            // in its constructor to build its joined unload query.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcFullSpectrumDataRepositoryContentIdentifier,
                                                                XmcFullSpectrumTableDefinition.Instance.DataType,
                                                                XmcFullSpectrumTableDefinition.Instance,
                                                                FullSpectrumDataTransferablePackageDatabaseMapXmc.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcFilteredOrbitDataRepositoryContentIdentifier,
                                                                XmcFilteredOrbitTableDefinition.Instance.DataType,
                                                                XmcFilteredOrbitTableDefinition.Instance,
                                                                XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap.Instance);
            // Phasor data pairs XmcPhasorDataTableDefinition with the phasor map, whose
            // TableDefinition returns that same singleton.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcPhasorDataRepositoryContentIdentifier,
                                                                XmcPhasorDataTableDefinition.Instance.DataType,
                                                                XmcPhasorDataTableDefinition.Instance,
                                                                PhasorDataTransferablePackageDatabaseMapXmc.Instance);
            // Spectrum data pairs XmcSpectrumTableDefinition with the spectrum map; the full
            // spectrum map's TableDefinition also returns this table definition.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcSpectrumDataRepositoryContentIdentifier,
                                                                XmcSpectrumTableDefinition.Instance.DataType,
                                                                XmcSpectrumTableDefinition.Instance,
                                                                SpectrumDataTransferablePackageDatabaseMapXmc.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcFrequencyLineDataRepositoryContentIdentifier,
                                                                XmcFrequencyLineDataTableDefinition.Instance.DataType,
                                                                XmcFrequencyLineDataTableDefinition.Instance,
                                                                XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap.Instance);
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcWaveformDataRepositoryContentIdentifier,
                                                                XmcWaveformTableDefinition.Instance.DataType,
                                                                XmcWaveformTableDefinition.Instance,
                                                                XmcWaveformCsvTransferablePackageDefinitionDatabaseMap.Instance);

            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcCartesianPairDataRepositoryContentIdentifier,
                                                                XmcCartesianPairDataTableDefinition.Instance.DataType,
                                                                XmcCartesianPairDataTableDefinition.Instance,
                                                                XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap.Instance);

            // Orbit is registered apart from the filtered orbit entry above, with its own
            // identifier, table definition and map.
            DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(XmcDataRepositoryContentIdentifierProvider.XmcOrbitDataRepositoryContentIdentifier,
                                                                XmcOrbitTableDefinition.Instance.DataType,
                                                                XmcOrbitTableDefinition.Instance,
                                                                XmcOrbitCsvTransferablePackageDefinitionDatabaseMap.Instance);

        }
	}


}
