/*
 * Holds one shared map that ties OPC data to the CSV transferable package definition. It supplies
 * the OPC data table definition and a fixed, ordered list of seven columns to select. The private
 * constructor builds that list once, when the static instance is created.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Opc;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Opc
{
    internal sealed class OpcCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Creation and Cleanup

        private OpcCsvTransferablePackageDefinitionDatabaseMap()
        {
            // The integer keys fix the column order: SortedList.Values returns values in ascending
            // key order, so TimeStamp comes first and OriginalTimeStamp last.
            SortedList<int, string> selectFields = new SortedList<int, string>
            {
                { 0, "TimeStamp" },
                { 1, "DataEntityId" },
                { 2, "DataEntityRevision" },
                { 3, "Value" },
                { 4, "SeverityLevel" },
                { 5, "Quality" },
                { 6, "OriginalTimeStamp" },
            };

            m_selectFields = selectFields.Values;
        }

        #endregion

        #region Overrides of CsvTransferablePackageDefinitionDatabaseMap

        protected override ITableDefinition TableDefinition
        {
            get { return OpcDataTableDefinition.Instance; }
        }

        #endregion

        #region Public Properties

        public static OpcCsvTransferablePackageDefinitionDatabaseMap Instance
        {
            get { return m_instance; }
        }

        public override IEnumerable<string> SelectFields
        {
            get { return m_selectFields; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Created by the static initializer on first use of the type; the private constructor
        /// makes this the only instance.
        /// </summary>
        private static readonly OpcCsvTransferablePackageDefinitionDatabaseMap m_instance = new OpcCsvTransferablePackageDefinitionDatabaseMap();
        private readonly IEnumerable<string> m_selectFields;

        #endregion
    }
}
