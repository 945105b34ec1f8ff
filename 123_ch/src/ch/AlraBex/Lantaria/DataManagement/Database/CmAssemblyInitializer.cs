/*
 * Registers the frequency line, scalar and spectrum content types with the repository provider
 * when the assembly is initialized, so each identifier resolves to its data type, table definition
 * and package database map.
 */
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository.Cm;
using ch.AlraBex.Lantaria.DataRepository.Database.Cm;
using ch.AlraBex.Lantaria.Initialization;
namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Initializer for cm assembly.
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer" />
	internal class CmAssemblyInitializer : IAssemblyInitializer
	{
		/// <summary>
		/// Initialize the assembly.
		/// </summary>
		/// <seealso cref="M:ch.AlraBex.Lantaria.Initialization.IAssemblyInitializer.InitializeAssembly" />
		public void InitializeAssembly()
		{
			// Both the data type and the table definition come from the same singleton, which
			// keeps them consistent; the map's singleton supplies eight select fields, in
			// ascending key order.
			DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(CmDataRepositoryContentIdentifierProvider.CmFrequencyLineDataRepositoryContentIdentifier, CmFrequencyLineTableDefinition.Instance.DataType, CmFrequencyLineTableDefinition.Instance, CmFrequencyLineTransferablePackageDefinitionDatabaseMap.Instance);
			// The scalar map supplies seven select fields.
			DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(CmDataRepositoryContentIdentifierProvider.CmScalarDataRepositoryContentIdentifier, CmScalarTableDefinition.Instance.DataType, CmScalarTableDefinition.Instance, CmScalarTransferablePackageDefinitionDatabaseMap.Instance);
			// The spectrum map supplies eleven select fields.
			DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(CmDataRepositoryContentIdentifierProvider.CmSpectrumDataRepositoryContentIdentifier, CmSpectrumTableDefinition.Instance.DataType, CmSpectrumTableDefinition.Instance, CmSpectrumTransferablePackageDefinitionDatabaseMap.Instance);
		}
	}
}
