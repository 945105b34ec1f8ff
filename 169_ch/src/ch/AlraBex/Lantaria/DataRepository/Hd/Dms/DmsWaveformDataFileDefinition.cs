/*
 * Declares the one file definition for DMS waveform data: its content identifier, package, data
 * type, a name, two supported row layouts and the entity types the files cover. The two layouts,
 * 6.0 and 7.0, share the same waveform header information and differ only in row size. The row
 * writer reads the current version's row size from this definition and returns it for every row it
 * writes.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary> The DMS file definition. </summary>
    public static class DmsWaveformDataFileDefinition
    {
        #region Size of row

        /// <summary>
        /// Fixed byte size of one row in the 6.0 layout.
        /// </summary>
        private const int ROW_SIZE_V06_00 = 113;

        /// <summary>
        /// Fixed byte size of one row in the 7.0 layout, 8 bytes more than 6.0 (121 − 113).
        /// </summary>
        private const int ROW_SIZE_V07_00 = 121;
        #endregion

        /// <summary>
        /// Built once, when the type is first used, and shared as a static; the version entries are
        /// listed in ascending order.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier,
            DmsGlobalProvider.PackageId,
            DataType.Waveform,
            nameof(DmsWaveformDataFileDefinition),
            new[]
            {
                new HdDataFileVersionInfo(
                    new Version(6, 0),
                    HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
                    ROW_SIZE_V06_00),
                new HdDataFileVersionInfo(
                    new Version(7, 0),
                    HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
                    ROW_SIZE_V07_00)
            },
            new[] { typeof(DmsXtranWaveformDataEntity), typeof(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.WaveformPointDataEntity) });
    }
}
