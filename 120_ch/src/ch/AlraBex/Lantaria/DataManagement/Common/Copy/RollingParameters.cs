/*
 * Takes a snapshot of a destination's retention settings and resolved folder when constructed,
 * converting the kept size from gigabytes to bytes for the file-rolling side.
 */
using System;
using ch.AlraBex.Lantaria.FileRollManagement;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
    public class RollingParameters : IRollingParameters
    {
        public RollFileMode RollFileMode { get; }
        public long MinimumFreeSpaceOnHardDrive { get; }
        public TimeSpan MaxKeptDuration { get; }
        public long MaxKeptSize { get; }
        public string DestinationDirectory { get; }

        public RollingParameters(DataCopyDestinationOptions copyOptions)
        {
            RollFileMode = copyOptions.RollFileOptions.RollFileMode;
            MaxKeptDuration = copyOptions.RollFileOptions.MaxKeptDuration;
            // Multiplying by 2^30 and casting truncates any fraction of a byte; e.g. 1.5 gives
            // 1,610,612,736.
            MaxKeptSize = (long)(copyOptions.RollFileOptions.MaxKeptSize * 1.073741824e9); // 2^30
            // The folder is resolved once here, with $(SessionLocation) expanded from the current
            // source options.
            DestinationDirectory = copyOptions.GetFinalDestinationDataRepositoryFolder();
            MinimumFreeSpaceOnHardDrive = copyOptions.RollFileOptions.MinimumFreeSpaceOnDisk;
        }
    }
}
