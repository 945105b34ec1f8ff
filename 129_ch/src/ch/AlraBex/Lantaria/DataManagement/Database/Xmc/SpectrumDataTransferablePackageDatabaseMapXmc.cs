/*
 * Supplies the field list the base CSV map uses for XMC spectrum data, over
 * XmcSpectrumTableDefinition. Its twenty-two aliases, keyed 0 to 21, start with the XMC spectrum
 * ID, time and channel ID. They go on with block size, delta frequency and average index, then the
 * ONE1X and TWO2X amplitude and phase fields, five status fields, and seven maximum and load
 * fields ending with LOADAVG. It shares its table definition with the full spectrum map, but
 * unlike that map it overrides no unload statement and yields no null entries.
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

    internal sealed class SpectrumDataTransferablePackageDatabaseMapXmc : CsvTransferablePackageDefinitionDatabaseMap
    {
        /// <summary>
        /// Built once by the static initializer and returned by Instance; the private constructor
        /// prevents any other instance from being created.
        /// </summary>
        private static readonly SpectrumDataTransferablePackageDatabaseMapXmc m_instance = new SpectrumDataTransferablePackageDatabaseMapXmc();

        // list of all fields
        private readonly IEnumerable<string> m_selectFields;

        protected override ITableDefinition TableDefinition => XmcSpectrumTableDefinition.Instance;

        /// <summary>
        /// Accessor for the singleton
        /// </summary>
        public static SpectrumDataTransferablePackageDatabaseMapXmc Instance => m_instance;

        /// <summary>
        /// select fields for the Xmc spectrum data
        /// </summary>
        public override IEnumerable<string> SelectFields => m_selectFields;

        private SpectrumDataTransferablePackageDatabaseMapXmc()
        {
            // Keys 0 to 21 fix the output order. Compared with the full spectrum unload list, this
            // list has no LOADRMS entry and lists UNITS_FIELD_ALIAS nowhere.
            var additionalFields = new SortedList<int, string>
            {
                { 0, XmcDataRepositoryFieldDefinition.SPECTRUMDATA_XMC_ID_FIELD_ALIAS },
                { 1, XmcDataRepositoryFieldDefinition.SCALARDATA_TIME_FIELD_ALIAS },
                { 2, XmcDataRepositoryFieldDefinition.SCALARDATA_CHANNEL_ID_FIELD_ALIAS },
                { 3, BLOCKSIZE_XMC_FIELD_ALIAS },
                { 4, DELTA_FREQUENCY_XMC_FIELD_ALIAS },
                { 5, AVERAGE_INDEX_FIELD_ALIAS },
                { 6, SPECTRUMDATA_ONE1X_AMPLITUDE_FIELD_ALIAS },
                { 7, SPECTRUMDATA_ONE1X_PHASE_FIELD_ALIAS },
                { 8, SPECTRUMDATA_ONE1X_STATUS_FIELD_ALIAS },
                { 9, SPECTRUMDATA_TWO2X_AMPLITUDE_FIELD_ALIAS },
                { 10, SPECTRUMDATA_TWO2X_PHASE_FIELD_ALIAS },
                { 11, SPECTRUMDATA_ONE2X_STATUS_FIELD_ALIAS },
                { 12, SPECTRUMDATA_HALFX_STATUS_FIELD_ALIAS },
                { 13, SPECTRUMDATA_REENGX_STATUS_FIELD_ALIAS },
                { 14, SPECTRUMDATA_SMAX_STATUS_FIELD_ALIAS },
                { 15, LOWESTMAX },
                { 16, AVGMAX },
                { 17, LOADMAX },
                { 18, HIGHESTMAX },
                { 19, LOADSUM },
                { 20, LOADPEAKPEAK },
                { 21, LOADAVG }
            };

            // Deferred projection of the twenty-two values in key order, re-run each time it is
            // enumerated.
            m_selectFields = additionalFields.Select(x => x.Value);
        }
    }
}
