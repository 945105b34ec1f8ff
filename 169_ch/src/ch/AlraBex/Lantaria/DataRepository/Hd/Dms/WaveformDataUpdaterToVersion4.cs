using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary>
    /// This class implement the updater to version 4
    /// </summary>
    internal class WaveformDataUpdaterToVersion4 : AddDataFormatHeaderInformationUpdaterBase
    {
        private static readonly Version _fromVersion = new Version(3, 0);
        private static readonly Version _toVersion = new Version(4, 0);

        /// <summary>
        /// Get the row size for v4
        /// </summary>
        public static readonly int RowSize = 113;

        /// <summary>
        /// Waveform rows keep their samples in a separate variable size file, so that file must be
        /// present for this step.
        /// </summary>
        public override bool RequireVariableSizeFile { get; } = true;

        /// <summary>
        /// Passes the 113 byte row size, the same value the version 3 and version 5 updaters use.
        /// </summary>
        public WaveformDataUpdaterToVersion4()
            : base(_fromVersion, _toVersion, DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier, RowSize)
        {
        }
    }
}
