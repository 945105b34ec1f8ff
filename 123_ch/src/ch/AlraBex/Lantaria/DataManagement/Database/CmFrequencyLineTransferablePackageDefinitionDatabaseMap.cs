using ch.AlraBex.Lantaria.DataRepository.Database.Cm;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Transferable package definition database map for CM frequency line
	/// </summary>
	/// <seealso cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CsvTransferablePackageDefinitionDatabaseMap" />
	internal sealed class CmFrequencyLineTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		/// <summary>
		/// Built once on first access to the type and shared by every registration that uses it.
		/// </summary>
		private static readonly CmFrequencyLineTransferablePackageDefinitionDatabaseMap m_instance = new CmFrequencyLineTransferablePackageDefinitionDatabaseMap();

		/// <summary>
		/// Field names taken from the sorted list, in ascending key order.
		/// </summary>
		private readonly global::System.Collections.Generic.IEnumerable<string> m_selectFields;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmFrequencyLineTransferablePackageDefinitionDatabaseMap" /> class.
		/// </summary>
		private CmFrequencyLineTransferablePackageDefinitionDatabaseMap()
		{
			// Keys set the column order of the CSV export regardless of the order entries are
			// written; two entries with the same key make the type initializer throw.
			global::System.Collections.Generic.SortedList<int, string> selectFields = new global::System.Collections.Generic.SortedList<int, string>
			{
				{
					// Frequency line data uses eight columns, keys 0 to 7; a new field takes key
					// 8.
					0,
					global::StringTable.Get(29454)
				},
				{
					1,
					global::StringTable.Get(29464)
				},
				{
					2,
					global::StringTable.Get(29469)
				},
				{
					3,
					global::StringTable.Get(29460)
				},
				{
					4,
					global::StringTable.Get(29422)
				},
				{
					5,
					global::StringTable.Get(29432)
				},
				{
					6,
					global::StringTable.Get(29430)
				},
				{
					7,
					global::StringTable.Get(29379)
				}
			};
			// Keeps only the values, already ordered by key, as the exported field sequence.
			m_selectFields = selectFields.Values;
		}

		/// <summary>
		/// Gets the table definition.
		/// </summary>
		/// <value>
        /// The table definition.
        /// </value>
		protected override global::ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition => CmFrequencyLineTableDefinition.Instance;

		/// <summary>
		/// Gets the singleton instance of <see cref="T:ch.AlraBex.Lantaria.DataManagement.Database.CmFrequencyLineTransferablePackageDefinitionDatabaseMap" />.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static CmFrequencyLineTransferablePackageDefinitionDatabaseMap Instance => m_instance;

		/// <summary>
		/// Gets the display field names.
		/// </summary>
		/// <value>
		/// The display field names.
		/// </value>
		public override global::System.Collections.Generic.IEnumerable<string> SelectFields => m_selectFields;
	}
}
