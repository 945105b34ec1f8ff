using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Cm;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Cm
{
    /// <summary>
    /// Database mapping definition for CmFrequencyLine csv packages.
    /// </summary>
    internal sealed class CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap class.
        /// </summary>
        private CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap()
        {
            // Create the fields definition.
            SortedList<int, string> fields = new SortedList<int, string>
            {
                { 0, "Timestamp" },
                { 1, "Id" },
                { 2, "Revision" },
                { 3, "Amplitude" },
                { 4, "Frequency" },
                { 5, "SeverityLevel" },
                { 6, "SpeedValue" },
                { 7, "Flags" }
            };

            // Key order gives eight columns, with Amplitude at 3 and Frequency at 4 where the
            // other kinds have a single Value. Shifting a key changes the column position in every
            // exported file.
            m_selectFields = fields.Values;
        }

        #endregion // Ctor

        #region CsvTransferablePackageDefinitionDatabaseMap implementation


        /// <summary>
        /// Gets the table definition of this mapping instance.
        /// </summary>
        protected override ITableDefinition TableDefinition
        {
            // This is the frequency-line table that the initializer registers together with this
            // map.
            get { return CmFrequencyLineTableDefinition.Instance; }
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
                // The same ordered sequence is returned on every call, built once when the static
                // instance is created.
                return m_selectFields;
            }
        }

        #endregion // ICsvTransferablePackageDefinitionDatabaseMap implementation

        #region Fields


        /// <summary>
        /// Single instance.
        /// </summary>
        private static readonly CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap m_instance = new CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap();

        /// <summary>
        /// The Cm FrequencyLine select fields.
        /// </summary>
        private readonly IEnumerable<string> m_selectFields;


        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets the single instance of CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap.
        /// </summary>
        public static CmFrequencyLineCsvTransferablePackageDefinitionDatabaseMap Instance
        {
            get { return m_instance; }
        }

        #endregion // Properties
    }
}
