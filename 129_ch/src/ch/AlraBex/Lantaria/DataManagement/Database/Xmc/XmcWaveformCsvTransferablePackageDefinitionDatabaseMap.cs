/*
 * Describes the waveform table for CSV transfer: its table definition and twenty column names. The
 * private constructor builds the names once, when the static instance is created, and callers read
 * them through Instance and SelectFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	internal sealed class XmcWaveformCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		readonly IEnumerable<string> m_selectFields;

		static readonly XmcWaveformCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcWaveformCsvTransferablePackageDefinitionDatabaseMap();

		protected override ch.AlraBex.Lantaria.DataRepository.Database.ITableDefinition TableDefinition
		{
			get { return ch.AlraBex.Lantaria.DataRepository.Database.Xmc.XmcWaveformTableDefinition.Instance; }
		}

		public static XmcWaveformCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		XmcWaveformCsvTransferablePackageDefinitionDatabaseMap ()
		{
			// Keys 3 to 19 list the same waveform columns, in the same order, that the orbit map
			// selects for both X and Y. The keys set the order and must stay unique, since a
			// duplicate throws during construction.
			var selectFields = new SortedList<int, string>
			{
                {0, "TimeStamp"},
                {1, "Id"},
                {2, "Revision"},
                {3, "Value"},
                {4, "WaveformSize"},
				{5, "SamplingMode"},
				{6, "Bandwidth"},
				{7, "HasSpeed"},
				{8, "StartSpeedValue"},
				{9, "EndSpeedValue"},
				{10, "StartDeltaTime"},
				{11, "EndDeltaTime"},
				{12, "StartSamplingFrequency"},
				{13, "EndSamplingFrequency"},
				{14, "StartDcValue"},
				{15, "EndDcValue"},
				{16, "StartCmvValue"},
				{17, "EndCmvValue"},
                {18, "PointCountPerRotation"},
                {19, "Flags"}
			};
			// The query is deferred, so each read of SelectFields enumerates the sorted list again
			// and yields the twenty names in key order.
			m_selectFields = (from x in selectFields
				select x.Value);
		}


	}
}
