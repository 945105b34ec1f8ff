/*
 * Describes a backup job execution for display. The job type is fixed to the backup definition,
 * and the extra text names the destination backup directory taken from the job's backup options.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

public class DataManagementBackupJobInformation : DataManagementJobInformation
{
    public override DataManagementJobTypeDefinition DataManagementJobType =>
        DataManagementJobTypeDefinition.BackupDataManagementJobTypeDefinition;
    public override DateTime JobRangeFromDateTime { get; }
    public override DateTime JobRangeToDateTime { get; }
    public override string JobAdditionalInformations { get; }

    public DataManagementBackupJobInformation(IDataManagementBackupJobExecution dataManagementPurgeJobExecution) : base(
        dataManagementPurgeJobExecution)
    {
        // The text is built once, at construction, so it does not change if the job's options
        // change later.
        JobAdditionalInformations =
            "Backup Folder: " + dataManagementPurgeJobExecution.DataManagementJob.DataBackupOptions
                .GetDestinationBackupDirectory();
    }
}
