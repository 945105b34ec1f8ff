/*
 * Singleton map for the Hydro stator shape waveform table, with 20 select field names taken from
 * StringTable and ordered by keys 0 to 19. The private constructor fills the list once, and
 * SelectFields returns that stored sequence unchanged. TableDefinition points the
 * CsvTransferablePackageDefinitionDatabaseMap base at the matching definition singleton.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal sealed class HydroStatorShapeWaveformDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroStatorShapeWaveformDataTableDefinition.Instance; }
        }

        public static HydroStatorShapeWaveformDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroStatorShapeWaveformDataDatabaseMap() : base()
        {
            // SortedList orders the names by key, so position in the select list is set by the
            // number, not by where the entry appears. Keys must be unique or Add throws.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x9527)},
				{1, global::StringTable.Get(0x952a)},
				{2, global::StringTable.Get(0x9533)},
				{3, global::StringTable.Get(0x9539)},
				{4, global::StringTable.Get(0x9503)},
				{5, global::StringTable.Get(0x950c)},
				{6, global::StringTable.Get(0x9519)},
				{7, global::StringTable.Get(0x956a)},
				{8, global::StringTable.Get(0x9570)},
				{9, global::StringTable.Get(0x957a)},
				{10, global::StringTable.Get(0x957c)},
				{11, global::StringTable.Get(0x9551)},
				{12, global::StringTable.Get(0x95ad)},
				{13, global::StringTable.Get(0x9585)},
				{14, global::StringTable.Get(0x95e0)},
				{15, global::StringTable.Get(0x95fb)},
				{16, global::StringTable.Get(0x95c9)},
				{17, global::StringTable.Get(0x95d9)},
				{18, global::StringTable.Get(0x9432)},
                {19, global::StringTable.Get(0x9402)},
            };

            // Only the ordered values are kept; the keys serve just to sort.
            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// Type initialization constructs the only instance, so the StringTable lookups run once,
        /// before the first Instance read returns.
        /// </summary>
        private static readonly HydroStatorShapeWaveformDataDatabaseMap m_instance = new HydroStatorShapeWaveformDataDatabaseMap();
    }
}
