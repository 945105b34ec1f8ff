using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    /// <summary>
    /// Singleton map that gives the CSV transfer package the column list of the hydro layer rotor
    /// data table. Only Instance creates it, because the constructor is private.
    /// </summary>
    internal sealed class HydroLayerRotorDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroLayerRotorDataTableDefinition.Instance; }
        }

        public static HydroLayerRotorDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroLayerRotorDataDatabaseMap() : base()
        {
            // The integer keys set the column order, not the order the lines are written in.
            // SortedList keeps its keys ascending, and a repeated key throws ArgumentException
            // while the type initializes.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, FUCEAHXQSQ.LPIHHHSGLE(0x9141)},
                {1, FUCEAHXQSQ.LPIHHHSGLE(0x9144)},
                {2, FUCEAHXQSQ.LPIHHHSGLE(0x914d)},
				{3, FUCEAHXQSQ.LPIHHHSGLE(0x915b)},
				{4, FUCEAHXQSQ.LPIHHHSGLE(0x91a8)},
				{5, FUCEAHXQSQ.LPIHHHSGLE(0x91b5)},
				{6, FUCEAHXQSQ.LPIHHHSGLE(0x9180)},
				{7, FUCEAHXQSQ.LPIHHHSGLE(0x918f)},
				{8, FUCEAHXQSQ.LPIHHHSGLE(0x9198)},
				{9, FUCEAHXQSQ.LPIHHHSGLE(0x91e6)},
				{10, FUCEAHXQSQ.LPIHHHSGLE(0x91e8)},
				{11, FUCEAHXQSQ.LPIHHHSGLE(0x91f2)},
				{12, FUCEAHXQSQ.LPIHHHSGLE(0x91c2)},
				{13, FUCEAHXQSQ.LPIHHHSGLE(0x91d7)},
				{14, FUCEAHXQSQ.LPIHHHSGLE(0x902d)},
				{15, FUCEAHXQSQ.LPIHHHSGLE(0x903d)},
				{16, FUCEAHXQSQ.LPIHHHSGLE(0x9011)},
				{17, FUCEAHXQSQ.LPIHHHSGLE(0x906c)},
				{18, FUCEAHXQSQ.LPIHHHSGLE(0x9047)},
				{19, FUCEAHXQSQ.LPIHHHSGLE(0x905d)},
                {20, FUCEAHXQSQ.LPIHHHSGLE(0x90b7)},
            };

            // Values is a live view of the local sorted list. No other code holds that list, so
            // the 21 columns (keys 0 to 20) stay fixed once built.
            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// Declared last, but it is the only static field, so the instance is built the first time
        /// the type is used.
        /// </summary>
        private static readonly HydroLayerRotorDataDatabaseMap m_instance = new HydroLayerRotorDataDatabaseMap();
    }
}
