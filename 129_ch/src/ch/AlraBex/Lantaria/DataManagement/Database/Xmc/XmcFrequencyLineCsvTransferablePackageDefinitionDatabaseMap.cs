/*
 * Describes the frequency line table for CSV transfer: the overriding TableDefinition names the
 * table, and SelectFields gives eight column names in key order. The static initializer creates
 * the only instance through the private constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	internal sealed class XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		readonly IEnumerable<string> m_selectFields;

		static readonly XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap();

		protected override ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition
		{
			get { return ch.AlraBex.Lantaria.DataRepository.Database.Xmc.XmcFrequencyLineDataTableDefinition.Instance; }
		}

		public static XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap ()
		{
			// Keys 0 to 7 set the column order and must stay unique, because a duplicate key
			// throws while the static instance is being constructed.
			var selectFields = new SortedList<int, string>
			{
				{0, "Timestamp"},
				{1, "Id"},
				{2, "Revision"},
				{3, "Amplitude"},
				{4, "Frequency"},
				{5, "SeverityLevel"},
                {6, "Flags"},
				{7, "SpeedValue"}
			};
			m_selectFields = (from x in selectFields
				select x.Value);
		}


	}
}
