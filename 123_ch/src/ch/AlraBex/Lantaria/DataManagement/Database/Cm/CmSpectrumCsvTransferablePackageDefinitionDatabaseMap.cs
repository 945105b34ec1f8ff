using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Cm;


namespace ch.AlraBex.Lantaria.DataManagement.Database.Cm
{
    /// <summary>
    /// Database mapping definition for CmSpectrum csv packages.
    /// </summary>
    internal sealed class CmSpectrumCsvTransferablePackageDefinitionDatabaseMap : CsvTransferablePackageDefinitionDatabaseMap
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the CmSpectrumCsvTransferablePackageDefinitionDatabaseMap class.
        /// </summary>
        private CmSpectrumCsvTransferablePackageDefinitionDatabaseMap()
        {
            // Create the fields definition.
            SortedList<int, string> fields = new SortedList<int, string>
            {
                { 0, "Timestamp" },
                { 1, "Id" },
                { 2, "Revision" },
                { 3, "Value" },
                { 4, "SpectrumSize" },
                { 5, "SamplingMode" },
                { 6, "SamplingBandwidth" },
                { 7, "SamplingRate" },
                { 8, "HasSpeed" },
                { 9, "SpeedValue" },
                { 10, "Flags" }
            };

            // SortedList keeps its values ordered by key, so columns are exported as Timestamp,
            // Id, Revision, Value and so on up to Flags at key 10, whatever the insertion order. A
            // duplicate key would throw while the single instance is being built.
            m_selectFields = fields.Values;
        }

        #endregion // Ctor

        #region CsvTransferablePackageDefinitionDatabaseMap implementation


        /// <summary>
        /// Gets the table definition of this mapping instance.
        /// </summary>
        protected override ITableDefinition TableDefinition
        {
            // This must be the same table whose columns are named above, because the select list
            // is taken as column names of this table.
            get { return CmSpectrumTableDefinition.Instance; }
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
                // The value view of the local SortedList is returned as it is, so every caller
                // sees the same eleven-column sequence.
                return m_selectFields;
            }
        }

        #endregion // ICsvTransferablePackageDefinitionDatabaseMap implementation

        #region Fields


        /// <summary>
        /// Single instance.
        /// </summary>
        private static readonly CmSpectrumCsvTransferablePackageDefinitionDatabaseMap m_instance = new CmSpectrumCsvTransferablePackageDefinitionDatabaseMap();

        /// <summary>
        /// The Cm Spectrum select fields.
        /// </summary>
        private readonly IEnumerable<string> m_selectFields;


        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets the single instance of CmSpectrumCsvTransferablePackageDefinitionDatabaseMap.
        /// </summary>
        public static CmSpectrumCsvTransferablePackageDefinitionDatabaseMap Instance
        {
            get { return m_instance; }
        }

        #endregion // Properties
    }
}
