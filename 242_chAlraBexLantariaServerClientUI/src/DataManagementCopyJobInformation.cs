/*
 * Describes a copy job execution for display. The shown time range comes from the Min and Max of
 * the execution's copy range. An extra text gives the final destination file path, and for
 * incremental copies it is prefixed with an occurrence counter.
 */
using System.IO;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI;

public class DataManagementCopyJobInformation : DataManagementJobInformation
{
    private string m_jobAdditionalInformations;

    public override DataManagementJobTypeDefinition DataManagementJobType =>
        DataManagementJobTypeDefinition.CopyDataManagementJobTypeDefinition;
    public override DateTime JobRangeFromDateTime { get; }
    public override DateTime JobRangeToDateTime { get; }
    public override string JobAdditionalInformations => m_jobAdditionalInformations;

    public DataManagementCopyJobInformation(IDataManagementCopyJobExecution dataManagementCopyJobExecution) : base(
        dataManagementCopyJobExecution)
    {
        JobRangeFromDateTime = dataManagementCopyJobExecution.CopyTimeRange.Min;
        JobRangeToDateTime = dataManagementCopyJobExecution.CopyTimeRange.Max;

        // The occurrence number is passed on 1-based, so an execution whose occurrence number is 0
        // is shown as "Occurence 1".
        SetJobAdditionalInformations(dataManagementCopyJobExecution.DataManagementJob,
            dataManagementCopyJobExecution.JobExecutionOccurenceNumber + 1);
    }

    private void SetJobAdditionalInformations(IDataManagementCopyJob dataManagementCopyJob, int occurenceNumber)
    {
        // Folder and file name are joined with Path.Combine. For example, an incremental job with
        // 5 total executions at occurrence 3 produces "Occurence 3 on 5", a newline, then the
        // "Copy File:" line, and each line ends in a newline.
        m_jobAdditionalInformations = dataManagementCopyJob.DataCopyOptions.CopyDefinition.IncrementalCopy
            ? $"Occurence {occurenceNumber} on {dataManagementCopyJob.TotalNumberOfExecution}\nCopy File: {Path.Combine(dataManagementCopyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), dataManagementCopyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename())}\n"
            : $"Copy File: {Path.Combine(dataManagementCopyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), dataManagementCopyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename())}\n";
    }
}
