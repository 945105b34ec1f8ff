/*
 * Singleton map that gives the CsvTransferablePackageDefinitionDatabaseMap base the Hydro layer
 * rotor table definition and an ordered list of 21 select field names read from StringTable. The
 * private constructor builds that list once, and SelectFields returns the same sequence on every
 * call.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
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
            // A SortedList keyed by position makes Values come out in key order 0 to 20, whatever
            // order the entries are written in. The initializer calls Add, so a repeated key
            // throws ArgumentException and type initialization fails.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x9141)},
                {1, global::StringTable.Get(0x9144)},
                {2, global::StringTable.Get(0x914d)},
				{3, global::StringTable.Get(0x915b)},
				{4, global::StringTable.Get(0x91a8)},
				{5, global::StringTable.Get(0x91b5)},
				{6, global::StringTable.Get(0x9180)},
				{7, global::StringTable.Get(0x918f)},
				{8, global::StringTable.Get(0x9198)},
				{9, global::StringTable.Get(0x91e6)},
				{10, global::StringTable.Get(0x91e8)},
				{11, global::StringTable.Get(0x91f2)},
				{12, global::StringTable.Get(0x91c2)},
				{13, global::StringTable.Get(0x91d7)},
				{14, global::StringTable.Get(0x902d)},
				{15, global::StringTable.Get(0x903d)},
				{16, global::StringTable.Get(0x9011)},
				{17, global::StringTable.Get(0x906c)},
				{18, global::StringTable.Get(0x9047)},
				{19, global::StringTable.Get(0x905d)},
                {20, global::StringTable.Get(0x90b7)},
            };

            // Only the values are kept; the keys exist just to fix their order.
            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// The sole static field, so Instance returns a fully built map on first access, and the
        /// StringTable lookups happen exactly once.
        /// </summary>
        private static readonly HydroLayerRotorDataDatabaseMap m_instance = new HydroLayerRotorDataDatabaseMap();
    }
}
