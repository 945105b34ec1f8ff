using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Cm;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Cm
{
    /// <summary>
    /// Database mapping definition for CmScalar csv packages.
    /// </summary>
    internal sealed class CmScalarCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the CmScalarCsvTransferablePackageDefinitionDatabaseMap class.
        /// </summary>
        private CmScalarCsvTransferablePackageDefinitionDatabaseMap()
        {
            // Create the fields definition.
            SortedList<int, string> fields = new SortedList<int, string>
            {
                { 0, "Timestamp" },
                { 1, "Id" },
                { 2, "Revision" },
                { 3, "Value" },
                { 4, "SeverityLevel" },
                { 5, "SpeedValue" },
                { 6, "Flags" }
            };

            // Keys 0 to 6 fix the CSV column order: Timestamp, Id, Revision, Value, SeverityLevel,
            // SpeedValue, Flags. Scalar rows carry a severity level but have no HasSpeed column,
            // so SpeedValue stands alone here.
            m_selectFields = fields.Values;
        }

        #endregion // Ctor

        #region CsvTransferablePackageDefinitionDatabaseMap implementation


        /// <summary>
        /// Gets the table definition of this mapping instance.
        /// </summary>
        protected override ITableDefinition TableDefinition
        {
            // The map and the initializer's registration both refer to
            // CmScalarTableDefinition.Instance, so they agree on the table.
            get { return CmScalarTableDefinition.Instance; }
        }

        #endregion // CsvTransferablePackageDefinitionDatabaseMap implementation

        #region ICsvTransferablePackageDefinitionDatabaseMap implementation

        /// <summary>
        /// Gets the selected database table fields.
        /// </summary>
        public override IEnumerable<string> SelectFields
        {
            get
            {
                // The seven names come back in key order. A column renamed in the table must also
                // be renamed here.
                return m_selectFields;
            }
        }

        #endregion // ICsvTransferablePackageDefinitionDatabaseMap implementation

        #region Fields


        /// <summary>
        /// Single instance.
        /// </summary>
        private static readonly CmScalarCsvTransferablePackageDefinitionDatabaseMap m_instance = new CmScalarCsvTransferablePackageDefinitionDatabaseMap();

        /// <summary>
        /// The Cm Scalar select fields.
        /// </summary>
        private readonly IEnumerable<string> m_selectFields;


        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets the single instance of CmScalarCsvTransferablePackageDefinitionDatabaseMap.
        /// </summary>
        public static CmScalarCsvTransferablePackageDefinitionDatabaseMap Instance
        {
            get { return m_instance; }
        }

        #endregion // Properties
    }
}
