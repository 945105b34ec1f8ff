using ch.AlraBex.Lantaria.DataRepository.Database.Cm;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Transferable package definition database map for CM spectrum
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CsvTransferablePackageDefinitionDatabaseMap" />
	internal sealed class CmSpectrumTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		/// <summary>
		/// The single instance is built once when the type is first used, so the field list below
		/// is fixed for the life of the process.
		/// </summary>
		private static readonly CmSpectrumTransferablePackageDefinitionDatabaseMap m_instance = new CmSpectrumTransferablePackageDefinitionDatabaseMap();

		/// <summary>
		/// Holds the values view of a sorted list, so fields come out in ascending key order, not
		/// insertion order.
		/// </summary>
		private readonly global::System.Collections.Generic.IEnumerable<string> m_selectFields;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmSpectrumTransferablePackageDefinitionDatabaseMap" /> class.
		/// </summary>
		private CmSpectrumTransferablePackageDefinitionDatabaseMap()
		{
			// Keys give each field's column position in the CSV export. A duplicate key makes the
			// initializer throw, which fails the type initializer and leaves the map unusable.
			global::System.Collections.Generic.SortedList<int, string> selectFields = new global::System.Collections.Generic.SortedList<int, string>
			{
				{
					// Keys run 0 to 10 without gaps; adding a field means taking the next free
					// key.
					0,
					global::StringTable.Get(29652)
				},
				{
					1,
					global::StringTable.Get(29614)
				},
				{
					2,
					global::StringTable.Get(29603)
				},
				{
					3,
					global::StringTable.Get(29626)
				},
				{
					4,
					global::StringTable.Get(29616)
				},
				{
					5,
					global::StringTable.Get(29583)
				},
				{
					6,
					global::StringTable.Get(29594)
				},
				{
					7,
					global::StringTable.Get(29548)
				},
				{
					8,
					global::StringTable.Get(29563)
				},
				{
					9,
					global::StringTable.Get(29554)
				},
				{
					10,
					global::StringTable.Get(29519)
				}
			};
			// Only the values are kept, ordered by key; the keys are dropped.
			m_selectFields = selectFields.Values;
		}

		/// <summary>
		/// Gets the table definition.
		/// </summary>
		/// <value>
        /// The table definition.
        /// </value>
		protected override global::ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition => CmSpectrumTableDefinition.Instance;

		/// <summary>
		/// Gets the singleton instance of <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmSpectrumTransferablePackageDefinitionDatabaseMap" />.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static CmSpectrumTransferablePackageDefinitionDatabaseMap Instance => m_instance;

		/// <summary>
		/// Gets the display field names.
		/// </summary>
		/// <value>
		/// The display field names.
		/// </value>
		public override global::System.Collections.Generic.IEnumerable<string> SelectFields => m_selectFields;
	}
}
