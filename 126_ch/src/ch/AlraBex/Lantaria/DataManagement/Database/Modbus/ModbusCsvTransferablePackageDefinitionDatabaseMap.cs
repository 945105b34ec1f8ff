/*
 * Supplies the Modbus data table and a fixed, ordered list of its column names to the CSV transfer
 * base map, through one shared instance.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Modbus;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Modbus
{
	/// <summary>
	/// Implements the <see cref="ICsvTransferablePackageDefinitionDatabaseMap"/>
	/// interface for the Modbus entities.
	/// </summary>
	internal sealed class ModbusCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		private readonly IEnumerable<string> m_selectFields;
		protected override ITableDefinition TableDefinition
		{
			get { return ModbusDataTableDefinition.Instance; }
		}
		/// <summary>
		/// Created once at type initialization; the private constructor prevents any other
		/// instance.
		/// </summary>
		private static readonly ModbusCsvTransferablePackageDefinitionDatabaseMap m_instance = new ModbusCsvTransferablePackageDefinitionDatabaseMap();
		public static ModbusCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}
		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}
		private ModbusCsvTransferablePackageDefinitionDatabaseMap()
		{
            // The integer keys fix the column order: SortedList returns Values sorted by key, so
            // TimeStamp comes first and SeverityLevel fifth, whatever the insertion order.
            var fields = new SortedList<int, string>()
			{
				{0,"TimeStamp"},
				{1,"DataEntityId"},
				{2,"DataEntityRevision"},
				{3,"Value"},
                {4,"SeverityLevel"},
			};
			m_selectFields = fields.Values;
		}
	}

}
