/*
 * Immutable result holding two disk-space flags, critical and warning, each paired with its own
 * description text, all set once in the constructor.
 */
namespace ch.AlraBex.Lantaria.Server.Common;

public sealed class DiskSpaceInformation
{
    public bool DiskSpaceCritical { get; }
    public bool DiskSpaceWarning { get; }
    public string CriticalDescription { get; }
    public string WarningDescription { get; }

    public DiskSpaceInformation(bool diskSpaceCritical, bool diskSpaceWarning, string criticalDescription, string warningDescription)
    {
        DiskSpaceCritical = diskSpaceCritical;
        DiskSpaceWarning = diskSpaceWarning;
        CriticalDescription = criticalDescription;
        WarningDescription = warningDescription;
    }
}
