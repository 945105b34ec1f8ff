using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// Singleton column map for the hydro rotor data table. This is the widest of these maps, with
    /// 26 columns.
    /// </summary>
    internal sealed class HydroRotorDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroRotorDataTableDefinition.Instance; }
        }

        public static HydroRotorDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroRotorDataDatabaseMap() : base()
        {
            // SortedList orders the columns by key, whatever order the entries are written in. A
            // repeated key throws ArgumentException during static initialization, which makes the
            // whole map unusable.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, FUCEAHXQSQ.LPIHHHSGLE(0x9327)},
				{1, FUCEAHXQSQ.LPIHHHSGLE(0x932a)},
				{2, FUCEAHXQSQ.LPIHHHSGLE(0x9333)},
				{3, FUCEAHXQSQ.LPIHHHSGLE(0x9339)},
				{4, FUCEAHXQSQ.LPIHHHSGLE(0x930e)},
				{5, FUCEAHXQSQ.LPIHHHSGLE(0x931b)},
				{6, FUCEAHXQSQ.LPIHHHSGLE(0x9366)},
				{7, FUCEAHXQSQ.LPIHHHSGLE(0x936d)},
				{8, FUCEAHXQSQ.LPIHHHSGLE(0x9341)},
				{9, FUCEAHXQSQ.LPIHHHSGLE(0x9357)},
				{10, FUCEAHXQSQ.LPIHHHSGLE(0x93a0)},
				{11, FUCEAHXQSQ.LPIHHHSGLE(0x93ae)},
				{12, FUCEAHXQSQ.LPIHHHSGLE(0x93b0)},
				{13, FUCEAHXQSQ.LPIHHHSGLE(0x93ba)},
				{14, FUCEAHXQSQ.LPIHHHSGLE(0x938f)},
				{15, FUCEAHXQSQ.LPIHHHSGLE(0x93e4)},
				{16, FUCEAHXQSQ.LPIHHHSGLE(0x93f4)},
				{17, FUCEAHXQSQ.LPIHHHSGLE(0x93c9)},
				{18, FUCEAHXQSQ.LPIHHHSGLE(0x9227)},
				{19, FUCEAHXQSQ.LPIHHHSGLE(0x9237)},
				{20, FUCEAHXQSQ.LPIHHHSGLE(0x920b)},
				{21, FUCEAHXQSQ.LPIHHHSGLE(0x9266)},
				{22, FUCEAHXQSQ.LPIHHHSGLE(0x9279)},
				{23, FUCEAHXQSQ.LPIHHHSGLE(0x9257)},
				{24, FUCEAHXQSQ.LPIHHHSGLE(0x92a9)},
                {25, FUCEAHXQSQ.LPIHHHSGLE(0x92bf)},
            };

            // Values is a view over the sorted list, so SelectFields returns keys 0 to 25 in
            // order. Nothing changes the list after construction.
            m_selectFields = selectFields.Values;
        }

        private static readonly HydroRotorDataDatabaseMap m_instance = new HydroRotorDataDatabaseMap();
    }
}
