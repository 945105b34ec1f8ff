/*
 * Describes the filtered orbit table for CSV transfer by pairing its table definition with nine
 * column names in a fixed order; the static field builds the one instance, and callers reach it
 * through Instance.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	internal sealed class XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		readonly IEnumerable<string> m_selectFields;

		static readonly XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap m_instance =
			new XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap();

		protected override ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition
		{
			get { return ch.AlraBex.Lantaria.DataRepository.Database.Xmc.XmcFilteredOrbitTableDefinition.Instance; }
		}

		public static XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}

		public override IEnumerable<string> SelectFields 
		{
			get { return m_selectFields; }
		}

		XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap ()
		{
			var selectFields = new SortedList<int, string>
			{
				{0, "Timestamp"},
				{1, "Id"},
				{2, "Revision"},
				{3, "XAmplitude"},
				{4, "XPhase"},
				{5, "YAmplitude"},
				{6, "YPhase"},
				{7, "SpeedValue"},
                {8, "Flags"}
			};
			// The query is deferred, so each enumeration walks the sorted list again and yields
			// the names in key order, from Timestamp to Flags.
			m_selectFields = (from x in selectFields
				select x.Value);
		}
	}
}
