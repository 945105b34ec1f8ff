/*
 * Builds the field list and the unload query for XMC full spectrum data once, when the singleton
 * is created. The private constructor lays out forty-five (alias, source column, flag) tuples in
 * three sorted lists keyed 0 to 44. The first three columns come from the full spectrum table
 * itself, the next twenty-one from the primary table of its first foreign key, and the last
 * twenty-one from the primary table of its last foreign key. SelectFields gives each tuple's alias
 * where the flag is true and null elsewhere, while the unload query selects every tuple's source
 * column and joins the two primary tables. GetUnloadSelectStatement only puts SELECT TOP n in
 * front of that prebuilt text.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	/// <summary>
	/// A database map for the XMC DSP - PC communication
	/// </summary>

    internal sealed class FullSpectrumDataTransferablePackageDatabaseMapXmc : CsvTransferablePackageDefinitionDatabaseMap
    {
        /// <summary>
        /// Created by the static field initializer, so the private constructor runs at most once
        /// and every caller shares its results.
        /// </summary>
        private static readonly FullSpectrumDataTransferablePackageDatabaseMapXmc m_instance = new FullSpectrumDataTransferablePackageDatabaseMapXmc();

        // list of all fields
        private readonly IEnumerable<string> m_selectFields;

        // unload select statement fields
        private readonly string m_unloadSelectFields;

        /// <summary>
        /// Points the base map at XmcSpectrumTableDefinition, while the unload query in the
        /// constructor is built from XmcFullSpectrumTableDefinition.
        /// </summary>
        protected override ITableDefinition TableDefinition => XmcSpectrumTableDefinition.Instance;

        /// <summary>
        /// Returns the instance of this singleton
        /// </summary>
        public static FullSpectrumDataTransferablePackageDatabaseMapXmc Instance => m_instance;

        /// <summary>
        /// select fields for the Xmc full spectrum data
        /// </summary>
        public override IEnumerable<string> SelectFields => m_selectFields;

        /// <summary>
        /// Everything computed here is stored in readonly fields, so the field list and the SQL
        /// text cannot change after construction.
        /// </summary>
        private FullSpectrumDataTransferablePackageDatabaseMapXmc()
        {
            // Item1 is the alias handed out by SelectFields, Item2 the column name written into
            // the SQL, and Item3 whether the alias is exposed. These keys 0 to 2 are read from the
            // full spectrum table itself, and all three are exposed.
            var additionalFields = new SortedList<int, Tuple<string, string, bool>>
            {
                { 0, new Tuple<string, string, bool>(XmcDataRepositoryFieldDefinition.SCALARDATA_XMC_ID_FIELD_ALIAS, XmcDataRepositoryFieldDefinition.SCALARDATA_XMC_ID_FIELD_ALIAS, true) },
                { 1, new Tuple<string, string, bool>(XmcDataRepositoryFieldDefinition.SCALARDATA_TIME_FIELD_ALIAS, XmcDataRepositoryFieldDefinition.SCALARDATA_TIME_FIELD_ALIAS, true) },
                { 2, new Tuple<string, string, bool>(XmcDataRepositoryFieldDefinition.SCALARDATA_CHANNEL_ID_FIELD_ALIAS, XmcDataRepositoryFieldDefinition.SCALARDATA_CHANNEL_ID_FIELD_ALIAS, true) }
            };

            // Read through the first foreign key's primary table alias. Only keys 3 and 4 are
            // exposed, and they select the time and channel ID columns under the block size and
            // delta frequency aliases, so Item1 and Item2 differ there. UNITS_FIELD_ALIAS appears
            // at keys 7 and 14; SortedList accepts both because the keys differ, and the SQL lists
            // that column twice.
            var unloadAdditionalFields = new SortedList<int, Tuple<string, string, bool>>
            {
                { 3, new Tuple<string, string, bool>(BLOCKSIZE_XMC_FIELD_ALIAS, XmcDataRepositoryFieldDefinition.SCALARDATA_TIME_FIELD_ALIAS, true) },
                { 4, new Tuple<string, string, bool>(DELTA_FREQUENCY_XMC_FIELD_ALIAS, XmcDataRepositoryFieldDefinition.SCALARDATA_CHANNEL_ID_FIELD_ALIAS, true) },
                { 5, new Tuple<string, string, bool>(AVERAGE_INDEX_FIELD_ALIAS, AVERAGE_INDEX_FIELD_ALIAS, false) },
                { 6, new Tuple<string, string, bool>(SPECTRUM_TIMING_XMC_FIELD_ALIAS, SPECTRUM_TIMING_XMC_FIELD_ALIAS, false) },
                { 7, new Tuple<string, string, bool>(UNITS_FIELD_ALIAS, UNITS_FIELD_ALIAS, false) },
                { 8, new Tuple<string, string, bool>(OVERALL_VALUE_XMC_FIELD_ALIAS, OVERALL_VALUE_XMC_FIELD_ALIAS, false) },
                { 9, new Tuple<string, string, bool>(GAP_VALUE_XMC_FIELD_ALIAS, GAP_VALUE_XMC_FIELD_ALIAS, false) },
                { 10, new Tuple<string, string, bool>(GAP_CALCULATION_MODULO_FIELD_ALIAS, GAP_CALCULATION_MODULO_FIELD_ALIAS, false) },
                { 11, new Tuple<string, string, bool>(C1_PART1_TACHOVOLTAGE_FIELD_ALIAS, C1_PART1_TACHOVOLTAGE_FIELD_ALIAS, false) },
                { 12, new Tuple<string, string, bool>(C1_PART2_DCVOLTAGE_FIELD_ALIAS, C1_PART2_DCVOLTAGE_FIELD_ALIAS, false) },
                { 13, new Tuple<string, string, bool>(TRIGGER_SLOPE_XMC_FIELD_ALIAS, TRIGGER_SLOPE_XMC_FIELD_ALIAS, false) },
                { 14, new Tuple<string, string, bool>(UNITS_FIELD_ALIAS, UNITS_FIELD_ALIAS, false) },
                { 15, new Tuple<string, string, bool>(FREQUENCY_RANGE_MAX_FIELD_ALIAS, FREQUENCY_RANGE_MAX_FIELD_ALIAS, false) },
                { 16, new Tuple<string, string, bool>(LOWESTMAX, LOWESTMAX, false) },
                { 17, new Tuple<string, string, bool>(AVGMAX, AVGMAX, false) },
                { 18, new Tuple<string, string, bool>(LOADMAX, LOADMAX, false) },
                { 19, new Tuple<string, string, bool>(HIGHESTMAX, HIGHESTMAX, false) },
                { 20, new Tuple<string, string, bool>(LOADSUM, LOADSUM, false) },
                { 21, new Tuple<string, string, bool>(LOADPEAKPEAK, LOADPEAKPEAK, false) },
                { 22, new Tuple<string, string, bool>(LOADAVG, LOADAVG, false) },
                { 23, new Tuple<string, string, bool>(LOADRMS, LOADRMS, false) }
            };

            // Same layout as the unload list, keyed 24 to 44 and read through the last foreign
            // key's alias. Keys 24 and 25 expose the UNLOWESTMAX and UNAVGMAX aliases over the
            // time and channel ID columns. The key ranges of the three lists do not overlap and
            // rise from one list to the next, so concatenating them in this order yields positions
            // 0 to 44 in sequence.
            var averageAdditionalFields = new SortedList<int, Tuple<string, string, bool>>
            {
                { 24, new Tuple<string, string, bool>(UNLOWESTMAX, XmcDataRepositoryFieldDefinition.SCALARDATA_TIME_FIELD_ALIAS, true) },
                { 25, new Tuple<string, string, bool>(UNAVGMAX, XmcDataRepositoryFieldDefinition.SCALARDATA_CHANNEL_ID_FIELD_ALIAS, true) },
                { 26, new Tuple<string, string, bool>(AVERAGE_INDEX_FIELD_ALIAS, AVERAGE_INDEX_FIELD_ALIAS, false) },
                { 27, new Tuple<string, string, bool>(SPECTRUM_TIMING_XMC_FIELD_ALIAS, SPECTRUM_TIMING_XMC_FIELD_ALIAS, false) },
                { 28, new Tuple<string, string, bool>(UNITS_FIELD_ALIAS, UNITS_FIELD_ALIAS, false) },
                { 29, new Tuple<string, string, bool>(OVERALL_VALUE_XMC_FIELD_ALIAS, OVERALL_VALUE_XMC_FIELD_ALIAS, false) },
                { 30, new Tuple<string, string, bool>(GAP_VALUE_XMC_FIELD_ALIAS, GAP_VALUE_XMC_FIELD_ALIAS, false) },
                { 31, new Tuple<string, string, bool>(GAP_CALCULATION_MODULO_FIELD_ALIAS, GAP_CALCULATION_MODULO_FIELD_ALIAS, false) },
                { 32, new Tuple<string, string, bool>(C1_PART1_TACHOVOLTAGE_FIELD_ALIAS, C1_PART1_TACHOVOLTAGE_FIELD_ALIAS, false) },
                { 33, new Tuple<string, string, bool>(C1_PART2_DCVOLTAGE_FIELD_ALIAS, C1_PART2_DCVOLTAGE_FIELD_ALIAS, false) },
                { 34, new Tuple<string, string, bool>(TRIGGER_SLOPE_XMC_FIELD_ALIAS, TRIGGER_SLOPE_XMC_FIELD_ALIAS, false) },
                { 35, new Tuple<string, string, bool>(UNITS_FIELD_ALIAS, UNITS_FIELD_ALIAS, false) },
                { 36, new Tuple<string, string, bool>(FREQUENCY_RANGE_MAX_FIELD_ALIAS, FREQUENCY_RANGE_MAX_FIELD_ALIAS, false) },
                { 37, new Tuple<string, string, bool>(LOWESTMAX, LOWESTMAX, false) },
                { 38, new Tuple<string, string, bool>(AVGMAX, AVGMAX, false) },
                { 39, new Tuple<string, string, bool>(LOADMAX, LOADMAX, false) },
                { 40, new Tuple<string, string, bool>(HIGHESTMAX, HIGHESTMAX, false) },
                { 41, new Tuple<string, string, bool>(LOADSUM, LOADSUM, false) },
                { 42, new Tuple<string, string, bool>(LOADPEAKPEAK, LOADPEAKPEAK, false) },
                { 43, new Tuple<string, string, bool>(LOADAVG, LOADAVG, false) },
                { 44, new Tuple<string, string, bool>(LOADRMS, LOADRMS, false) }
            };

            // Deferred LINQ query, re-evaluated each time it is enumerated. It yields 45 entries:
            // 7 aliases (keys 0 to 4, 24 and 25) and 38 nulls. Entry i stays aligned with column i
            // of the unload query; for example, entry 5 (average index) is null and entry 24 is
            // UNLOWESTMAX.
            m_selectFields = additionalFields.Concat(unloadAdditionalFields)
                                             .Concat(averageAdditionalFields)
                                             .Select(x => x.Value.Item3 ? x.Value.Item1 : null);

            // First and Last throw if the table definition has no foreign keys. With exactly one,
            // both variables hold the same constraint and both joins use it.
            var unloadForeignKeyConstraints = XmcFullSpectrumTableDefinition.Instance.ForeignKeyConstrainsts.First();
            var averageForeignKeyConstraint = XmcFullSpectrumTableDefinition.Instance.ForeignKeyConstrainsts.Last();
            // The suffixes t and s give the two joined tables different aliases even when both
            // constraints point at the same primary table; a primary table named X becomes Xt here
            // and Xs below.
            var unloadPrimaryTableAlias = unloadForeignKeyConstraints.PrimaryTable.TableName + "t"; 
            var averagePrimaryTableAlias = averageForeignKeyConstraint.PrimaryTable.TableName + "s";

            // Base-table columns are qualified with the table's real name, giving comma-joined
            // text such as Table.Column; the next two lines qualify with the aliases instead.
            var additionalFieldsSql = string.Join(", ", additionalFields.Select(x => string.Format("{0}.{1}", XmcFullSpectrumTableDefinition.Instance.TableName, x.Value.Item2)));
            var unloadAdditionalFieldsSql = string.Join(", ", unloadAdditionalFields.Select(x => string.Format("{0}.{1}", unloadPrimaryTableAlias, x.Value.Item2)));
            var averageAdditionalFieldsSql = string.Join(", ", averageAdditionalFields.Select(x => string.Format("{0}.{1}", averagePrimaryTableAlias, x.Value.Item2)));

            var sb = new StringBuilder();
            // Produces the column list and the FROM clause without the SELECT keyword;
            // GetUnloadSelectStatement adds SELECT together with TOP.
            sb.Append(string.Format("{0}, {1}, {2} FROM {3}", additionalFieldsSql, unloadAdditionalFieldsSql, averageAdditionalFieldsSql, XmcFullSpectrumTableDefinition.Instance.TableName));
            // The joins are appended in the same first-then-last order as the column groups, each
            // binding its alias to the full spectrum table through BuildInnerJoinClause.
            sb.Append(unloadForeignKeyConstraints.BuildInnerJoinClause(unloadPrimaryTableAlias, XmcFullSpectrumTableDefinition.Instance.TableName));
            sb.Append(averageForeignKeyConstraint.BuildInnerJoinClause(averagePrimaryTableAlias, XmcFullSpectrumTableDefinition.Instance.TableName));
            m_unloadSelectFields = sb.ToString();
        }

        /// <summary>
        /// Formats the prebuilt text on each call without rebuilding it. With topCount 100 the
        /// result is "SELECT TOP 100 " followed by the columns, FROM and joins, in SQL Server's TOP
        /// syntax. The number is inserted unchecked, so zero or a negative value goes into the SQL
        /// as it is.
        /// </summary>
        public override string GetUnloadSelectStatement(int topCount)
        {
            return string.Format("SELECT TOP {0} {1}", topCount, m_unloadSelectFields);
        }
    }
}
