using System;

namespace ch.AlraBex.Lantaria.FileRollManagement
{
    /// <summary>
    /// This interface will expose all the parameters to manage the rotation of the log file when writing
    /// varios lot of log, this set of parameters will provide a limit for the size and for a delay in
    /// time, so that when one of these limits is reach, the log file will be moved in another location
    /// with a timestamf to the its name to keep the historic of your log.
    /// </summary>
    public interface IRollingParameters
    {
        /// <summary>
        /// Folder that rolled files are moved to.
        /// </summary>
        string DestinationDirectory { get; }
        RollFileMode RollFileMode { get; }
        /// <summary>
        /// Limits that trigger a roll. The RollFileMode flags decide which limits apply.
        /// </summary>
        TimeSpan MaxKeptDuration { get; }
        long MaxKeptSize { get; }
        /// <summary>
        /// Free-space floor on the drive.
        /// </summary>
        long MinimumFreeSpaceOnHardDrive { get; }
    }
}
