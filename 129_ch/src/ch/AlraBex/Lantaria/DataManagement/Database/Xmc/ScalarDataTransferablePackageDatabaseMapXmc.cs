/*
 * Supplies the field list the base CSV map uses for XMC scalar data, over
 * XmcScalarDataTableDefinition. There are eight aliases: the XMC scalar ID, six fields from
 * ScalarDataTableDefinitionBase starting with time, and the calibration status field from
 * ScalarDataSmaxTableDefinitionXmc.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.DataManagement.Database;
    using ch.AlraBex.Lantaria.DataRepository.Database;
    using ch.AlraBex.Lantaria.DataRepository.Xmc;
    using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

    #endregion

    /// <summary>
    /// A database map for the XMC DSP - PC communication
    /// </summary>
    internal sealed class ScalarDataTransferablePackageDatabaseMapXmc : CsvTransferablePackageDefinitionDatabaseMap
    {
        /// <summary>
        /// Built once by the static initializer and returned by Instance; the private constructor
        /// prevents any other instance from being created.
        /// </summary>
        private static readonly ScalarDataTransferablePackageDatabaseMapXmc m_instance = new ScalarDataTransferablePackageDatabaseMapXmc();

        // list of all fields
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition => XmcScalarDataTableDefinition.Instance;

        /// <summary>
        /// returns an instance to this singleton
        /// </summary>
        public static ScalarDataTransferablePackageDatabaseMapXmc Instance => m_instance;

        /// <summary>
        /// select fields for the Xmc full scalar data
        /// </summary>
        public override IEnumerable<string> SelectFields => m_selectFields;

        private ScalarDataTransferablePackageDatabaseMapXmc()
        {
            // Keys 0 to 7 fix the output order. CALIBRATION_STATUS_FIELD_ALIAS is the only alias
            // taken from ScalarDataSmaxTableDefinitionXmc rather than the base or XMC field
            // definitions.
            var additionalFields = new SortedList<int, string>
            {
                { 0, XmcDataRepositoryFieldDefinition.SCALARDATA_XMC_ID_FIELD_ALIAS },
                { 1, ScalarDataTableDefinitionBase.TIME_FIELD_ALIAS },
                { 2, ScalarDataTableDefinitionBase.TRIGUNCOMPMAX_FIELD_ALIAS },
                { 3, ScalarDataTableDefinitionBase.TRIGUNCOMPINS_FIELD_ALIAS },
                { 4, ScalarDataTableDefinitionBase.GAP_VMAX_FIELD_ALIAS },
                { 5, ScalarDataTableDefinitionBase.GAP_V_FIELD_ALIAS },
                { 6, ScalarDataTableDefinitionBase.GAP_NOT_FILTERED_FIELD_ALIAS },
                { 7, ScalarDataSmaxTableDefinitionXmc.CALIBRATION_STATUS_FIELD_ALIAS }
            };

            // Deferred projection of the eight values in key order, re-run each time it is
            // enumerated. Every entry is an alias, none is null.
            m_selectFields = additionalFields.Select(x => x.Value);
        }
    }
}
