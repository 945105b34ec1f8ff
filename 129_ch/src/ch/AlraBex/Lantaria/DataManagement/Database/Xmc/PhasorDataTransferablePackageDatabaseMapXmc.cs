/*
 * Supplies the field list the base CSV map uses for XMC phasor data, with
 * XmcPhasorDataTableDefinition as its table definition. There are nine aliases: the XMC phasor ID
 * followed by eight fields defined on PhasorDataTableDefinitionBase.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.DataManagement.Database;
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Database.Xmc;

#endregion

namespace ch.AlraBex.Lantaria.DataManagement.Database.Xmc
{
	/// <summary>
	/// A database map for the XMC DSP - PC communication
	/// </summary>
    internal sealed class PhasorDataTransferablePackageDatabaseMapXmc : CsvTransferablePackageDefinitionDatabaseMap
    {
        /// <summary>
        /// Built once by the static initializer; the private constructor prevents any other
        /// instance from being created.
        /// </summary>
        private static readonly PhasorDataTransferablePackageDatabaseMapXmc m_instance = new PhasorDataTransferablePackageDatabaseMapXmc();

        // list of all fields
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition => XmcPhasorDataTableDefinition.Instance;

        /// <summary>
        /// Accessor for the singleton
        /// </summary>
        public static PhasorDataTransferablePackageDatabaseMapXmc Instance => m_instance;

        /// <summary>
        /// select fields for the Xmc phasor data
        /// </summary>
        public override IEnumerable<string> SelectFields => m_selectFields;

        private PhasorDataTransferablePackageDatabaseMapXmc()
        {
            // The SortedList keys 0 to 8 fix the order in which the aliases are yielded,
            // regardless of the order the entries are added.
            var additionalFields = new SortedList<int, string>
            {
                { 0, XmcDataRepositoryFieldDefinition.PHASORDATA_XMC_ID_FIELD_ALIAS },
                { 1, PhasorDataTableDefinitionBase.PHASE_FIELD_ALIAS },
                { 2, PhasorDataTableDefinitionBase.SPEED_FIELD_ALIAS },
                { 3, PhasorDataTableDefinitionBase.QUALITY_FIELD_ALIAS },
                { 4, PhasorDataTableDefinitionBase.AMPLITUDE_FIELD_ALIAS },
                { 5, PhasorDataTableDefinitionBase.NO1X_FIELD_ALIAS },
                { 6, PhasorDataTableDefinitionBase.NO1X_STATUS_FIELD_ALIAS },
                { 7, PhasorDataTableDefinitionBase.REENGAGEMENTS_FIELD_ALIAS },
                { 8, PhasorDataTableDefinitionBase.REENGAGEMENTS_STATUS_FIELD_ALIAS }
            };

            // Deferred projection of the values in key order, re-run each time it is enumerated.
            // Unlike the full spectrum map, it never yields null.
            m_selectFields = additionalFields.Select(x => x.Value);
        }
    }
}
