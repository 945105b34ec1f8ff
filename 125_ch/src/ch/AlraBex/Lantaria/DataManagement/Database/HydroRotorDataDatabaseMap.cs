/*
 * Singleton map for the Hydro rotor table, the largest of these maps, with 26 select fields. The
 * private constructor reads each name from StringTable once and keeps them ordered by their
 * integer keys. TableDefinition and SelectFields then give the
 * CsvTransferablePackageDefinitionDatabaseMap base the definition and that fixed sequence.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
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
            // The order of Values comes from the keys, not the order the entries are written in.
            // For example, if key 25 were written first, it would still be the 26th field.
            // Inserting a field in the middle means renumbering every later key, because a
            // duplicate key makes Add throw.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x9327)},
				{1, global::StringTable.Get(0x932a)},
				{2, global::StringTable.Get(0x9333)},
				{3, global::StringTable.Get(0x9339)},
				{4, global::StringTable.Get(0x930e)},
				{5, global::StringTable.Get(0x931b)},
				{6, global::StringTable.Get(0x9366)},
				{7, global::StringTable.Get(0x936d)},
				{8, global::StringTable.Get(0x9341)},
				{9, global::StringTable.Get(0x9357)},
				{10, global::StringTable.Get(0x93a0)},
				{11, global::StringTable.Get(0x93ae)},
				{12, global::StringTable.Get(0x93b0)},
				{13, global::StringTable.Get(0x93ba)},
				{14, global::StringTable.Get(0x938f)},
				{15, global::StringTable.Get(0x93e4)},
				{16, global::StringTable.Get(0x93f4)},
				{17, global::StringTable.Get(0x93c9)},
				{18, global::StringTable.Get(0x9227)},
				{19, global::StringTable.Get(0x9237)},
				{20, global::StringTable.Get(0x920b)},
				{21, global::StringTable.Get(0x9266)},
				{22, global::StringTable.Get(0x9279)},
				{23, global::StringTable.Get(0x9257)},
				{24, global::StringTable.Get(0x92a9)},
                {25, global::StringTable.Get(0x92bf)},
            };

            // The SortedList itself is not kept, so after construction no code here can add or
            // reorder fields.
            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// The static initializer runs the constructor once, so all 26 lookups are paid on first
        /// use of the type.
        /// </summary>
        private static readonly HydroRotorDataDatabaseMap m_instance = new HydroRotorDataDatabaseMap();
    }
}
