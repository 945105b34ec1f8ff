/*
 * Singleton map giving the CsvTransferablePackageDefinitionDatabaseMap base the Hydro vector table
 * definition and nine select field names from StringTable, in key order 0 to 8. The list is fixed
 * once the private constructor finishes.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal sealed class HydroVectorDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroVectorDataTableDefinition.Instance; }
        }

        public static HydroVectorDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroVectorDataDatabaseMap() : base()
        {
            // Sorting by key sets the select order, and a repeated key throws during type
            // initialization.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x9412)},
				{1, global::StringTable.Get(0x9411)},
				{2, global::StringTable.Get(0x941e)},
				{3, global::StringTable.Get(0x9464)},
				{4, global::StringTable.Get(0x9472)},
				{5, global::StringTable.Get(0x9474)},
				{6, global::StringTable.Get(0x9446)},
				{7, global::StringTable.Get(0x9448)},
				{8, global::StringTable.Get(0x9457)},
            };

            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// The only static field, initialized with the type, so Instance is never seen half-built.
        /// </summary>
        private static readonly HydroVectorDataDatabaseMap m_instance = new HydroVectorDataDatabaseMap();
    }
}
