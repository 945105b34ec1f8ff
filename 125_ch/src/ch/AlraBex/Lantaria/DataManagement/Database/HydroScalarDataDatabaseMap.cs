/*
 * Singleton map tying the Hydro scalar table definition to eight select field names from
 * StringTable, ordered by keys 0 to 7. The CsvTransferablePackageDefinitionDatabaseMap base gets
 * both through the overridden properties.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal sealed class HydroScalarDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroScalarDataTableDefinition.Instance; }
        }

        public static HydroScalarDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroScalarDataDatabaseMap() : base()
        {
            // The keys fix the output order; a duplicate key throws from Add during static
            // initialization, which makes Instance unusable.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x929a)},
				{1, global::StringTable.Get(0x9299)},
				{2, global::StringTable.Get(0x92e6)},
				{3, global::StringTable.Get(0x92ec)},
				{4, global::StringTable.Get(0x92f6)},
				{5, global::StringTable.Get(0x92c0)},
				{6, global::StringTable.Get(0x92ca)},
                {7, global::StringTable.Get(0x92d1)},
            };

            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// Created once with the type, so every caller of Instance shares one field sequence.
        /// </summary>
        private static readonly HydroScalarDataDatabaseMap m_instance = new HydroScalarDataDatabaseMap();
    }
}
