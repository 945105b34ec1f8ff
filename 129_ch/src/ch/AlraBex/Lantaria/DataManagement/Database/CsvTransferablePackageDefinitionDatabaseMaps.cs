/*
 * Six sealed singleton maps tie a table definition to an ordered list of column names for CSV
 * transfer, each overriding SelectFields and TableDefinition from
 * CsvTransferablePackageDefinitionDatabaseMap. Five of them fix column order with a SortedList
 * keyed by position and expose its Values. The orbit map also builds the text of a query that
 * joins the orbit table to two referenced tables through its foreign key constraints, and
 * overrides GetUnloadSelectStatement to put a TOP clause in front of it. Each map is created once,
 * by a static field initializer calling a private constructor, and callers reach it through
 * Instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	/// <summary>
	/// Maps the vector data table to eight columns, Gap through Phase2, in position order.
	/// </summary>
	internal sealed class XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		/// <summary>
		/// Returns the single object made by the static initializer; the private constructor
		/// prevents any other instance.
		/// </summary>
		public static XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcVectorDataTableDefinition.Instance; }
		}

		/// <summary>
		/// Any exception from the constructor surfaces as a TypeInitializationException on first
		/// use of the type.
		/// </summary>
		private static readonly XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap();

		private readonly IEnumerable<string> m_selectFields;

		private XmcVectorDataCsvTransferablePackageDefinitionDatabaseMap()
		{
			// Values come back in ascending key order, so the integer keys, not the order of the
			// Add calls, set the column order; reusing a key makes Add throw ArgumentException.
			var fieldSortOrder = new SortedList<int, string>();
			fieldSortOrder.Add(0, "Gap");
			fieldSortOrder.Add(1, "NotOkFlag");
			fieldSortOrder.Add(2, "Frequency1");
			fieldSortOrder.Add(3, "Frequency2");
			fieldSortOrder.Add(4, "Amplitude1");
			fieldSortOrder.Add(5, "Amplitude2");
			fieldSortOrder.Add(6, "Phase1");
			fieldSortOrder.Add(7, "Phase2");

			// Values is a view over the list, which is local and never changed after this point,
			// so the order stays fixed.
			m_selectFields = fieldSortOrder.Values;
		}
	}

	/// <summary>
	/// Maps the frequency line table to eight columns; Speed and Rpm sit between Gap and the
	/// frequency columns.
	/// </summary>
	internal sealed class XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcFrequencyLineDataTableDefinition.Instance; }
		}

		private static readonly XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap();

		private readonly IEnumerable<string> m_selectFields;

		private XmcFrequencyLineCsvTransferablePackageDefinitionDatabaseMap()
		{
			// The collection initializer calls Add for each pair, so the duplicate-key rule above
			// applies here too.
			var fieldSortOrder = new SortedList<int, string>
			{
				{0, "Gap"},
				{1, "Speed"},
				{2, "Rpm"},
				{3, "Frequency1"},
				{4, "Frequency2"},
				{5, "Amplitude1"},
				{6, "Amplitude2"},
				{7, "Phase1"}
			};

			m_selectFields = fieldSortOrder.Values;
		}
	}

	/// <summary>
	/// Maps the filtered orbit table to nine columns at positions 0 to 8, ending with
	/// YDirectPhase1.
	/// </summary>
	internal sealed class XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcFilteredOrbitTableDefinition.Instance; }
		}

		private static readonly XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap();

		private readonly IEnumerable<string> m_selectFields;

		private XmcFilteredOrbitCsvTransferablePackageDefinitionDatabaseMap()
		{
			// Keys must stay unique and set the column order; for example, inserting a column at 2
			// means renumbering every later entry.
			var fieldSortOrder = new SortedList<int, string>
			{
				{0, "Gap"},
				{1, "Speed"},
				{2, "XDirectAmpl1"},
				{3, "XDirectAmpl2"},
				{4, "XDirectPhase1"},
				{5, "XDirectPhase2"},
				{6, "YDirectAmpl1"},
				{7, "YDirectAmpl2"},
				{8, "YDirectPhase1"}
			};

			m_selectFields = fieldSortOrder.Values;
		}
	}

	/// <summary>
	/// Maps the cartesian pair table; Rpm at 6 comes after Phase1 because of its key, although it
	/// is listed with the others.
	/// </summary>
	internal sealed class XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcCartesianPairDataTableDefinition.Instance; }
		}

		private static readonly XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap();

		private readonly IEnumerable<string> m_selectFields;

		private XmcCartesianPairCsvTransferablePackageDefinitionDatabaseMap()
		{
			// Speed leads at key 0, and this map has no Gap column.
			var fieldSortOrder = new SortedList<int, string>
			{
				{0, "Speed"},
				{1, "X1"},
				{2, "Y1"},
				{3, "FTAngle1"},
				{4, "Amplitude1"},
				{5, "Phase1"},
				{6, "Rpm"},
				{7, "FTAngle2"}
			};

			m_selectFields = fieldSortOrder.Values;
		}
	}

	/// <summary>
	/// Maps the orbit table, whose rows reference two rows of another table, to a three-part column
	/// list and a prebuilt join query.
	/// </summary>
	internal sealed class XmcOrbitCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static XmcOrbitCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcOrbitTableDefinition.Instance; }
		}

		/// <summary>
		/// For example, a topCount of 100 yields SELECT TOP 100 followed by the column list, FROM
		/// clause and both joins built in the constructor.
		/// </summary>
		public override string GetUnloadSelectStatement(int topCount)
		{
			return string.Format("SELECT TOP {0} {1}", topCount, m_unloadSelectFields);
		}

		/// <summary>
		/// Holds 41 entries in position order, with null where a field is not selected by name.
		/// </summary>
		private readonly IEnumerable<string> m_selectFields;
		/// <summary>
		/// Holds the query text after SELECT TOP n: the qualified column list, the FROM clause and
		/// the two joins.
		/// </summary>
		private readonly string m_unloadSelectFields;
		private static readonly XmcOrbitCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcOrbitCsvTransferablePackageDefinitionDatabaseMap();

		private XmcOrbitCsvTransferablePackageDefinitionDatabaseMap()
		{
			// Each tuple is the name used in SelectFields, the source column in the query, and
			// whether the name is put into SelectFields. The keys run on across the three lists (0
			// to 2, 3 to 21, 22 to 40), so concatenating them keeps a single global order.
			var isFirstTableFieldData = new SortedList<int, Tuple<string, string, bool>>();
			var isSecondTableFieldData = new SortedList<int, Tuple<string, string, bool>>();
			var isThirdTableFieldData = new SortedList<int, Tuple<string, string, bool>>();

			// These three columns are read from the orbit table itself.
			isFirstTableFieldData.Add(0, new Tuple<string, string, bool>("Gap", "Gap", true));
			isFirstTableFieldData.Add(1, new Tuple<string, string, bool>("Speed1", "Speed1", true));
			isFirstTableFieldData.Add(2, new Tuple<string, string, bool>("Speed2", "Speed2", true));

			// Columns read through the first join. Positions 3 and 4 expose Speed1 and Speed2 of
			// that table under the names Speed and 1X.
			isSecondTableFieldData.Add(3, new Tuple<string, string, bool>("Speed", "Speed1", true));
			isSecondTableFieldData.Add(4, new Tuple<string, string, bool>("1X", "Speed2", true));
			isSecondTableFieldData.Add(5, new Tuple<string, string, bool>("XDirectAmpl1", "XDirectAmpl1", false));
			isSecondTableFieldData.Add(6, new Tuple<string, string, bool>("XDirectAmpl2", "XDirectAmpl2", false));
			isSecondTableFieldData.Add(7, new Tuple<string, string, bool>("XDirectPhase1", "XDirectPhase1", false));
			isSecondTableFieldData.Add(8, new Tuple<string, string, bool>("XDirectPhase2", "XDirectPhase2", false));
			isSecondTableFieldData.Add(9, new Tuple<string, string, bool>("XQuadraAmpl1", "XQuadraAmpl1", false));
			isSecondTableFieldData.Add(10, new Tuple<string, string, bool>("XQuadraAmpl2", "XQuadraAmpl2", false));
			isSecondTableFieldData.Add(11, new Tuple<string, string, bool>("XQuadraPhase1", "XQuadraPhase1", false));
			isSecondTableFieldData.Add(12, new Tuple<string, string, bool>("XQuadraPhase2", "XQuadraPhase2", false));
			isSecondTableFieldData.Add(13, new Tuple<string, string, bool>("YDirectAmpl1", "YDirectAmpl1", false));
			isSecondTableFieldData.Add(14, new Tuple<string, string, bool>("YDirectAmpl2", "YDirectAmpl2", false));
			isSecondTableFieldData.Add(15, new Tuple<string, string, bool>("YDirectPhase1", "YDirectPhase1", false));
			isSecondTableFieldData.Add(16, new Tuple<string, string, bool>("YDirectPhase2", "YDirectPhase2", false));
			isSecondTableFieldData.Add(17, new Tuple<string, string, bool>("YQuadraAmpl1", "YQuadraAmpl1", false));
			isSecondTableFieldData.Add(18, new Tuple<string, string, bool>("YQuadraAmpl2", "YQuadraAmpl2", false));
			isSecondTableFieldData.Add(19, new Tuple<string, string, bool>("YQuadraPhase1", "YQuadraPhase1", false));
			isSecondTableFieldData.Add(20, new Tuple<string, string, bool>("YQuadraPhase2", "YQuadraPhase2", false));
			isSecondTableFieldData.Add(21, new Tuple<string, string, bool>("Flags", "Flags", false));

			// Columns read through the second join; positions 22 and 23 expose Speed1 and Speed2
			// of that table as HalfGap1 and HalfGap2.
			isThirdTableFieldData.Add(22, new Tuple<string, string, bool>("HalfGap1", "Speed1", true));
			isThirdTableFieldData.Add(23, new Tuple<string, string, bool>("HalfGap2", "Speed2", true));
			isThirdTableFieldData.Add(24, new Tuple<string, string, bool>("XDirectAmpl1", "XDirectAmpl1", false));
			isThirdTableFieldData.Add(25, new Tuple<string, string, bool>("XDirectAmpl2", "XDirectAmpl2", false));
			isThirdTableFieldData.Add(26, new Tuple<string, string, bool>("XDirectPhase1", "XDirectPhase1", false));
			isThirdTableFieldData.Add(27, new Tuple<string, string, bool>("XDirectPhase2", "XDirectPhase2", false));
			isThirdTableFieldData.Add(28, new Tuple<string, string, bool>("XQuadraAmpl1", "XQuadraAmpl1", false));
			isThirdTableFieldData.Add(29, new Tuple<string, string, bool>("XQuadraAmpl2", "XQuadraAmpl2", false));
			isThirdTableFieldData.Add(30, new Tuple<string, string, bool>("XQuadraPhase1", "XQuadraPhase1", false));
			isThirdTableFieldData.Add(31, new Tuple<string, string, bool>("XQuadraPhase2", "XQuadraPhase2", false));
			isThirdTableFieldData.Add(32, new Tuple<string, string, bool>("YDirectAmpl1", "YDirectAmpl1", false));
			isThirdTableFieldData.Add(33, new Tuple<string, string, bool>("YDirectAmpl2", "YDirectAmpl2", false));
			isThirdTableFieldData.Add(34, new Tuple<string, string, bool>("YDirectPhase1", "YDirectPhase1", false));
			isThirdTableFieldData.Add(35, new Tuple<string, string, bool>("YDirectPhase2", "YDirectPhase2", false));
			isThirdTableFieldData.Add(36, new Tuple<string, string, bool>("YQuadraAmpl1", "YQuadraAmpl1", false));
			isThirdTableFieldData.Add(37, new Tuple<string, string, bool>("YQuadraAmpl2", "YQuadraAmpl2", false));
			isThirdTableFieldData.Add(38, new Tuple<string, string, bool>("YQuadraPhase1", "YQuadraPhase1", false));
			isThirdTableFieldData.Add(39, new Tuple<string, string, bool>("YQuadraPhase2", "YQuadraPhase2", false));
			isThirdTableFieldData.Add(40, new Tuple<string, string, bool>("Flags", "Flags", false));

			// Enumerating a SortedList gives key-ordered pairs, so the result follows positions 0
			// to 40. Only Gap, Speed1, Speed2, Speed, 1X, HalfGap1 and HalfGap2 keep their names;
			// the other 34 positions become null but still hold their places. The query is
			// deferred and runs again each time SelectFields is enumerated.
			m_selectFields = isFirstTableFieldData.Concat(isSecondTableFieldData).Concat(isThirdTableFieldData).Select(x => x.Value.Item3 ? x.Value.Item1 : null);

			// Constraint order decides roles: the first is joined under the primary table name
			// plus 1, the last under that name plus 2. First and Last throw on an empty
			// collection, and with one constraint both joins use the same constraint under two
			// aliases.
			var xForeignKeyConstraint = XmcOrbitTableDefinition.Instance.ForeignKeyConstrainsts.First();
			var xPrimaryTableAlias = string.Concat(xForeignKeyConstraint.PrimaryTable.TableName, "1");

			var yForeignKeyConstraint = XmcOrbitTableDefinition.Instance.ForeignKeyConstrainsts.Last();
			var yPrimaryTableAlias = string.Concat(yForeignKeyConstraint.PrimaryTable.TableName, "2");

			// The first group is qualified by the orbit table name with no alias clause, e.g. Gap
			// becomes the table name, a dot and Gap.
			var xTableFields = string.Join(", ", isFirstTableFieldData.Select(x => string.Format("{0}.{1}", XmcOrbitTableDefinition.Instance.TableName, x.Value.Item2)));
			// The second and third groups use the join alias and are labeled with the source
			// column, not Item1; with a primary table T, position 3 gives T1.Speed1 as 'Speed1'.
			var yTableFields = string.Join(", ", isSecondTableFieldData.Select(x => string.Format("{0}.{1} as '{1}'", xPrimaryTableAlias, x.Value.Item2)));
			var zTableFields = string.Join(", ", isThirdTableFieldData.Select(x => string.Format("{0}.{1} as '{1}'", yPrimaryTableAlias, x.Value.Item2)));
			var sb = new StringBuilder();
			// All three column lists come first, in position order, followed by FROM and the orbit
			// table name.
			sb.Append(string.Format("{0}, {1}, {2} FROM {3}", xTableFields, yTableFields, zTableFields, XmcOrbitTableDefinition.Instance.TableName));
			// The join for the first alias is appended before the one for the second, matching the
			// column prefixes built above.
			sb.Append(xForeignKeyConstraint.BuildInnerJoinClause(xPrimaryTableAlias, XmcOrbitTableDefinition.Instance.TableName));
			sb.Append(yForeignKeyConstraint.BuildInnerJoinClause(yPrimaryTableAlias, XmcOrbitTableDefinition.Instance.TableName));
			m_unloadSelectFields = sb.ToString();
		}
	}

	/// <summary>
	/// Maps the waveform table to twenty columns, from Gap and Value through the notch and filter
	/// settings to HighResolution.
	/// </summary>
	internal sealed class XmcWaveformCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
	{
		public static XmcWaveformCsvTransferablePackageDefinitionDatabaseMap Instance
		{
			get
			{
				return m_instance;
			}
		}

		public override IEnumerable<string> SelectFields
		{
			get { return m_selectFields; }
		}

		protected override ITableDefinition TableDefinition
		{
			get { return XmcWaveformTableDefinition.Instance; }
		}

		private static readonly XmcWaveformCsvTransferablePackageDefinitionDatabaseMap m_instance = new XmcWaveformCsvTransferablePackageDefinitionDatabaseMap();

		private readonly IEnumerable<string> m_selectFields;

		private XmcWaveformCsvTransferablePackageDefinitionDatabaseMap()
		{
			// Keys 0 to 19 set the output column order; for example, SampleRate at 5 comes before
			// NumberOfValues at 6.
			var fieldSortOrder = new SortedList<int, string>
			{
				{0, "Gap"},
                {1, "Value"},
                {2, "DataIndex"},
                {3, "ScaledValueIntra"},
                {4, "IntraSlotStatus"},
                {5, "SampleRate"},
                {6, "NumberOfValues"},
                {7, "Notch10"},
                {8, "Notch20"},
                {9, "Notch50"},
                {10, "Notch60"},
                {11, "NotchAllAuto"},
                {12, "IntraHighPassFilter"},
                {13, "IntraLowPassFilter"},
                {14, "XSpan"},
                {15, "RotationSpeed"},
                {16, "RotationSpeedFromTacho"},
                {17, "Period"},
                {18, "ScaleFactor"},
                {19, "HighResolution"}
			};

			m_selectFields = fieldSortOrder.Values;
		}
	}
}
