/*
 * Singleton map supplying the Hydro pole table definition and ten select field names, looked up
 * once in StringTable, to the CsvTransferablePackageDefinitionDatabaseMap base. Callers reach it
 * only through Instance, since the constructor is private.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Hydro;


namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    internal sealed class HydroPoleDataDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition
        {
            get { return HydroPoleDataTableDefinition.Instance; }
        }

        public static HydroPoleDataDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        private HydroPoleDataDatabaseMap() : base()
        {
            // Keys 0 to 9 set the select order; a key added out of sequence is still sorted into
            // place, and a duplicate key throws while the type initializes.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                {0, global::StringTable.Get(0x9085)},
				{1, global::StringTable.Get(0x9088)},
				{2, global::StringTable.Get(0x9091)},
				{3, global::StringTable.Get(0x909f)},
				{4, global::StringTable.Get(0x90e1)},
				{5, global::StringTable.Get(0x90eb)},
				{6, global::StringTable.Get(0x90f6)},
				{7, global::StringTable.Get(0x90c0)},
				{8, global::StringTable.Get(0x90ca)},
                {9, global::StringTable.Get(0x90d1)},
            };

            m_selectFields = selectFields.Values;
        }

        /// <summary>
        /// Built when the type initializes, so the list is ready before any caller reads
        /// SelectFields.
        /// </summary>
        private static readonly HydroPoleDataDatabaseMap m_instance = new HydroPoleDataDatabaseMap();
    }
}
