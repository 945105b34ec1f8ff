/*
 * Payload for the low-disk events: the directories watched on the drive that caused the change,
 * plus text descriptions of the warning and critical limits, all set once in the constructor.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
    public class LowDiskSpaceEventArgs : EventArgs
    {
        public IEnumerable<string> Directories { get; }
        public string WarningLimitDescription { get; }
        public string CriticalLimitDescription { get; }

        public LowDiskSpaceEventArgs(IEnumerable<string> directories, string warningLimitDescription, string criticalLimitDescription)
        {
            Directories = directories;
            WarningLimitDescription = warningLimitDescription;
            CriticalLimitDescription = criticalLimitDescription;
        }
    }
}
