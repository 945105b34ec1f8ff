using ch.AlraBex.Lantaria.DataRepository.Database.Cm;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Transferable package definition database map for CM scalar
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CsvTransferablePackageDefinitionDatabaseMap" />
	internal sealed class CmScalarTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		/// <summary>
		/// Created once on first use of the type; every caller shares this instance and its field
		/// list.
		/// </summary>
		private static readonly CmScalarTransferablePackageDefinitionDatabaseMap m_instance = new CmScalarTransferablePackageDefinitionDatabaseMap();

		/// <summary>
		/// Field names in ascending key order, taken from the sorted list in the constructor.
		/// </summary>
		private readonly global::System.Collections.Generic.IEnumerable<string> m_selectFields;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmScalarTransferablePackageDefinitionDatabaseMap" /> class.
		/// </summary>
		private CmScalarTransferablePackageDefinitionDatabaseMap()
		{
			// Each key is a column position in the CSV export; a repeated key throws while the
			// type initializes, so the map can never be obtained.
			global::System.Collections.Generic.SortedList<int, string> selectFields = new global::System.Collections.Generic.SortedList<int, string>
			{
				{
					// Scalar data uses seven columns, keys 0 to 6.
					0,
					global::StringTable.Get(29509)
				},
				{
					1,
					global::StringTable.Get(29535)
				},
				{
					2,
					global::StringTable.Get(29520)
				},
				{
					3,
					global::StringTable.Get(29483)
				},
				{
					4,
					global::StringTable.Get(29473)
				},
				{
					5,
					global::StringTable.Get(29503)
				},
				{
					6,
					global::StringTable.Get(29448)
				}
			};
			// Exposes the values in key order, which fixes the column order of exported packages.
			m_selectFields = selectFields.Values;
		}

		/// <summary>
		/// Gets the table definition.
		/// </summary>
		/// <value>
        /// The table definition.
        /// </value>
		protected override global::ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition => CmScalarTableDefinition.Instance;

		/// <summary>
		/// Gets the singleton instance of <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmScalarTransferablePackageDefinitionDatabaseMap" />.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static CmScalarTransferablePackageDefinitionDatabaseMap Instance => m_instance;

		/// <summary>
		/// Gets the display field names.
		/// </summary>
		/// <value>
		/// The display field names.
		/// </value>
		public override global::System.Collections.Generic.IEnumerable<string> SelectFields => m_selectFields;
	}
}
