using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// Singleton column map for the hydro stator shape waveform data table. It is reachable only
    /// through Instance.
    /// </summary>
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
            // The column order is taken from the keys, 0 to 19, which SortedList keeps ascending.
            // A repeated key raises ArgumentException during type initialization, so check the
            // keys when you insert a column.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, FUCEAHXQSQ.LPIHHHSGLE(0x9527)},
				{1, FUCEAHXQSQ.LPIHHHSGLE(0x952a)},
				{2, FUCEAHXQSQ.LPIHHHSGLE(0x9533)},
				{3, FUCEAHXQSQ.LPIHHHSGLE(0x9539)},
				{4, FUCEAHXQSQ.LPIHHHSGLE(0x9503)},
				{5, FUCEAHXQSQ.LPIHHHSGLE(0x950c)},
				{6, FUCEAHXQSQ.LPIHHHSGLE(0x9519)},
				{7, FUCEAHXQSQ.LPIHHHSGLE(0x956a)},
				{8, FUCEAHXQSQ.LPIHHHSGLE(0x9570)},
				{9, FUCEAHXQSQ.LPIHHHSGLE(0x957a)},
				{10, FUCEAHXQSQ.LPIHHHSGLE(0x957c)},
				{11, FUCEAHXQSQ.LPIHHHSGLE(0x9551)},
				{12, FUCEAHXQSQ.LPIHHHSGLE(0x95ad)},
				{13, FUCEAHXQSQ.LPIHHHSGLE(0x9585)},
				{14, FUCEAHXQSQ.LPIHHHSGLE(0x95e0)},
				{15, FUCEAHXQSQ.LPIHHHSGLE(0x95fb)},
				{16, FUCEAHXQSQ.LPIHHHSGLE(0x95c9)},
				{17, FUCEAHXQSQ.LPIHHHSGLE(0x95d9)},
				{18, FUCEAHXQSQ.LPIHHHSGLE(0x9432)},
                {19, FUCEAHXQSQ.LPIHHHSGLE(0x9402)},
            };

            // The view stays in key order. Nothing modifies the list after this point, so the 20
            // columns are fixed.
            m_selectFields = selectFields.Values;
        }

        private static readonly HydroStatorShapeWaveformDataDatabaseMap m_instance = new HydroStatorShapeWaveformDataDatabaseMap();
    }
}
