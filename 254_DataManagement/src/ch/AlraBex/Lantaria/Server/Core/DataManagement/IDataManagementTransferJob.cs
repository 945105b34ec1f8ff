/*
 * Merges the copy, job, runnable-job and disposable contracts into one transfer job, and adds a
 * settable alarm flag for the created file and a settable destination repository.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using System;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal interface IDataManagementTransferJob : IDataManagementCopyJob, IDataManagementJob, IDisposable, IDataManagementRunnableJob 
    {
        bool AlarmDetectedInCreatedFile { get; set; }

        IDataRepository DestinationDataRepository { get; set; }

    }
}
