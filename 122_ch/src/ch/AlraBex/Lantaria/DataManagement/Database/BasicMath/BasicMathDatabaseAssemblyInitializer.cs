/*
 * Registers the BasicMath scalar content identifier with the shared identifier provider at
 * assembly start-up, tying it to the scalar table definition, that definition's data type and a
 * CSV transferable package database map, so that the repository layer can later resolve scalar
 * content to its database handling.
 */
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository.BasicMath;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.BasicMath;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.DataManagement.Database.BasicMath
{
	/// <summary>
	/// Initializes the Lantaria BasicMath database repository syle
	/// </summary>
	class BasicMathDatabaseAssemblyInitializer : IAssemblyInitializer
	{
		/// <summary>
		/// Performs one registration and keeps no state, so calling it more than once repeats that
		/// registration with the same singleton instances.
		/// </summary>
		public void InitializeAssembly()
		{
			//Add new database supported DataRepositoryContentIdentifier >> scalar
			DataRepositoryContentIdentifierProvider.RegisterDataRepositoryContentIdentifier(BasicMathDataRepositoryContentIdentifierProvider.BasicMathScalarDataRepositoryContentIdentifier,
																									BasicMathScalarDataTableDefinition.Instance.DataType,
																									BasicMathScalarDataTableDefinition.Instance,
																									BasicMathScalarCsvTransferablePackageDefinitionDatabaseMap.Instance);
		}
	}
}
