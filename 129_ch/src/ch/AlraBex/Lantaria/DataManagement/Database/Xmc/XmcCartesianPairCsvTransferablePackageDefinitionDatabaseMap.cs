/*
 * Supplies one shared description of the cartesian pair table for CSV transfer: the table
 * definition to use and an ordered list of column names to select. The private constructor builds
 * the column list once, when the static instance is created, and callers reach it through
 * Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	internal sealed class XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		readonly IEnumerable<string> m_selectFields;

		static readonly XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap();

		protected override ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition
		{
			get { return ch.AlraBex.Lantaria.DataRepository.Database.Xmc.XmcCartesianPairDataTableDefinition.Instance; }
		}

		public static XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}

		public override IEnumerable<string> SelectFields 
		{
			get { return m_selectFields; }
		}

		XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap ()
		{
			// SortedList orders entries by key, so the integer keys set the column order; a
			// repeated key would throw while the static instance is being built.
			var selectFields = new SortedList<int, string>
			{
			    {0, "Timestamp"},
			    {1, "Id"},
			    {2, "Revision"},
                {3, "X"},
                {4, "Y"},
                {5, "SeverityLevel"},
                {6, "Flags"},
                {7, "SpeedValue"}
			};
			m_selectFields = (from x in selectFields
				select x.Value);
		}
	}
}
