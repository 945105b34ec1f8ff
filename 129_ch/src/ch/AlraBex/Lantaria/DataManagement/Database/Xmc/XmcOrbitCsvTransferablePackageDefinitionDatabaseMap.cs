/*
 * Describes the orbit table for CSV transfer, where each orbit row is joined to two rows reached
 * through its foreign keys, one for X and one for Y. The constructor reads those keys and builds
 * two things once, when the static instance is created: the list of reported names and a fixed SQL
 * fragment that holds the qualified column list, the from clause and two inner joins.
 * GetUnloadSelectStatement then only puts a row limit in front of that fragment. The columns and
 * joins therefore stay the same for the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	internal sealed class XmcOrbitCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		/// <summary>
		/// Holds 41 entries in key order. Only the seven entries flagged true carry a name
		/// (Timestamp, Id, Revision, XId, XRevision, YId, YRevision), and all the others are null.
		/// </summary>
		readonly IEnumerable<string> m_selectFields;
		/// <summary>
		/// Text that follows the row limit in the unload query: the qualified column list, the from
		/// clause and both join clauses.
		/// </summary>
		readonly string m_unloadSelectFields;
		
		static readonly XmcOrbitCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcOrbitCsvTransferablePackageDefinitionDatabaseMap();

		protected override ITableDefinition TableDefinition
		{
			get { return XmcOrbitTableDefinition.Instance; }
		}

		public static XmcOrbitCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get { return m_instance; }
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		XmcOrbitCsvTransferablePackageDefinitionDatabaseMap ()
		{
            // Each tuple holds the name reported in SelectFields, the column name used in the SQL,
            // and a flag for whether the name is reported; the keys run on across all three lists,
            // from 0 to 40.
            var orbitFields = new SortedList<int, Tuple<string, string, bool>>
			{
				{0, Tuple.Create("Timestamp", "Timestamp", true)},
				{1, Tuple.Create("Id", "Id", true)},
				{2, Tuple.Create("Revision", "Revision", true)}
			};
			// X columns are read from the first foreign key's primary table under its alias, so
			// Item2 is the column name there, while Item1 reports the id and revision as XId and
			// XRevision.
			var xFields = new SortedList<int, Tuple<string, string, bool>>
            {
                {3, Tuple.Create("XId", "Id", true)}, 
                {4, Tuple.Create("XRevision", "Revision", true)}, 
				{5, Tuple.Create("Value", "Value", false)}, 
				{6, Tuple.Create("WaveformSize", "WaveformSize", false)},
				{7, Tuple.Create("SamplingMode", "SamplingMode", false)},
				{8, Tuple.Create("Bandwidth", "Bandwidth", false)},
				{9, Tuple.Create("HasSpeed", "HasSpeed", false)},
				{10, Tuple.Create("StartSpeedValue", "StartSpeedValue", false)},
				{11, Tuple.Create("EndSpeedValue", "EndSpeedValue", false)},
				{12, Tuple.Create("StartDeltaTime", "StartDeltaTime", false)}, 
				{13, Tuple.Create("EndDeltaTime", "EndDeltaTime", false)},
				{14, Tuple.Create("StartSamplingFrequency", "StartSamplingFrequency", false)},
				{15, Tuple.Create("EndSamplingFrequency", "EndSamplingFrequency", false)},
				{16, Tuple.Create("StartDcValue", "StartDcValue", false)},
				{17, Tuple.Create("EndDcValue", "EndDcValue", false)},
				{18, Tuple.Create("StartCmvValue", "StartCmvValue", false)},
				{19, Tuple.Create("EndCmvValue", "EndCmvValue", false)}, 
				{20, Tuple.Create("PointCountPerRotation", "PointCountPerRotation", false)}, 
				{21, Tuple.Create("Flags", "Flags", false)}
            };
			var yFields = new SortedList<int, Tuple<string, string, bool>>
            {
                {22, Tuple.Create("YId", "Id", true)}, 
                {23, Tuple.Create("YRevision", "Revision", true)}, 
				{24, Tuple.Create("Value", "Value", false)}, 
				{25, Tuple.Create("WaveformSize", "WaveformSize", false)},
				{26, Tuple.Create("SamplingMode", "SamplingMode", false)},
				{27, Tuple.Create("Bandwidth", "Bandwidth", false)},
				{28, Tuple.Create("HasSpeed", "HasSpeed", false)},
				{29, Tuple.Create("StartSpeedValue", "StartSpeedValue", false)},
				{30, Tuple.Create("EndSpeedValue", "EndSpeedValue", false)},
				{31, Tuple.Create("StartDeltaTime", "StartDeltaTime", false)}, 
				{32, Tuple.Create("EndDeltaTime", "EndDeltaTime", false)},
				{33, Tuple.Create("StartSamplingFrequency", "StartSamplingFrequency", false)},
				{34, Tuple.Create("EndSamplingFrequency", "EndSamplingFrequency", false)},
				{35, Tuple.Create("StartDcValue", "StartDcValue", false)},
				{36, Tuple.Create("EndDcValue", "EndDcValue", false)},
				{37, Tuple.Create("StartCmvValue", "StartCmvValue", false)},
				{38, Tuple.Create("EndCmvValue", "EndCmvValue", false)}, 
				{39, Tuple.Create("PointCountPerRotation", "PointCountPerRotation", false)},
				{40, Tuple.Create("Flags", "Flags", false)},
            };
			// Concat keeps each list's order and appends the lists one after another, so keys 0 to
			// 40 come out ascending. Entries flagged false yield null, so the sequence still has
			// one entry per selected column, in the same order as the SQL.
			m_selectFields = (from x in orbitFields.Concat(xFields).Concat(yFields)
				select x.Value.Item3 == false ? null : x.Value.Item1);

			// First and Last pick the X and Y constraints by their position in the definition's
			// list. An empty list makes First throw here, and a list with a single constraint
			// would give the same key for both.
			var xForeignKey = XmcOrbitTableDefinition.Instance.ForeignKeyConstrainsts.First();
			var yForeignKey = XmcOrbitTableDefinition.Instance.ForeignKeyConstrainsts.Last();

			// Suffixing X and Y gives two different aliases even if both keys point at the same
			// table; for example, a primary table T becomes TX and TY.
			var xPrimaryTableAlias = xForeignKey.PrimaryTable.TableName + "X";
			var yPrimaryTableAlias = yForeignKey.PrimaryTable.TableName + "Y";

			// Every column is qualified with its table name or alias, because the X and Y lists
			// share names such as Value and Flags; for example, key 5 becomes TX.Value and key 24
			// becomes TY.Value.
			var orbitSelectFields = string.Join(",", orbitFields.Select(x => string.Format("{0}.{1}", XmcOrbitTableDefinition.Instance.TableName, x.Value.Item2)));
			var xOrbitSelectFields = string.Join(",", xFields.Select(x => string.Format("{0}.{1}", xPrimaryTableAlias, x.Value.Item2)));
			var yOrbitSelectFields = string.Join(",", yFields.Select(x => string.Format("{0}.{1}", yPrimaryTableAlias, x.Value.Item2)));

			var buffer = new StringBuilder();
			// Columns appear in the order orbit, X, Y, which matches the order of m_selectFields.
			buffer.Append(string.Format(" {0},{1},{2} from {3}", orbitSelectFields, xOrbitSelectFields, yOrbitSelectFields, XmcOrbitTableDefinition.Instance.TableName));
			// The join clauses come after the from clause, X first and then Y, and each is given
			// its alias and the orbit table name.
			buffer.Append(xForeignKey.BuildInnerJoinClause(xPrimaryTableAlias, XmcOrbitTableDefinition.Instance.TableName));
			buffer.Append(yForeignKey.BuildInnerJoinClause(yPrimaryTableAlias, XmcOrbitTableDefinition.Instance.TableName));
			m_unloadSelectFields = buffer.ToString();
		}

		/// <summary>
		/// For a topCount of 100, this returns "select top 100 " followed by the fragment built in
		/// the constructor; topCount is written into the text as given.
		/// </summary>
		public override string GetUnloadSelectStatement(int topCount)
		{
			return string.Format("select top {0} {1} ", topCount, m_unloadSelectFields);
		}
	}
}
