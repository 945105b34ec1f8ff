/*
 * Contract for running copy and purge jobs on a data interface; each job is tagged by a job id,
 * which its progress, completion and information events carry and which CancelOperation takes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.DataManagement
{
    public interface IDataManagementProvider : IProvider
    {
        event System.EventHandler<EventArgs<Guid, ProgressionChangedInfo>> ProgressChanged;

        event System.EventHandler<EventArgs<Guid, WorkCompletedInfo>> RunWorkerCompleted;

        event System.EventHandler<EventArgs<Guid, string>> Information;

        IDataInterface DataInterface { get; }

        void RunCopy(Guid jobId, CopyDataManagementJobOptions options, IEnumerable<string> headerLines);

        void RunPurge(Guid jobId, PurgeDataManagementJobOptions options);

        void CancelOperation(Guid jobId);
    }
}
