/*
 * Runs data-management jobs and the compression commands they produce, using two background
 * threads. AddJob subscribes to a job's events, records the job, trashes the oldest trashable job
 * when too many are held, and starts the job. Each execution a job reports goes into
 * DataManagementJobExecutions, and the Work thread runs those executions one at a time. When a job
 * completes, it is unsubscribed, removed along with its executions and disposed, and any
 * compression data it returns is queued for CompressionJobWork, which launches that command as an
 * external process. Both threads sleep on monitors until new work or Stop wakes them, and an
 * optional named mutex serializes compression with other processes that open the same name.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.FileRollManagement;
using Prism.Events;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    public class DataManagementWorker : IDisposable
    {
        private static readonly Logger m_logger = LoggerProvider.GetLogger(nameof(DataManagementWorker));

        /// <summary>
        /// Upper bound on the number of trashable jobs AddJob keeps; one more than this triggers
        /// trashing of one job.
        /// </summary>
        private readonly int m_maximumNumberOfQueuedWorker;
        private readonly object m_syncLock = new object();
        /// <summary>
        /// Shared stop flag read by both worker threads without a lock; Start and Stop change it
        /// only while holding m_syncLock.
        /// </summary>
        private bool m_isRunning;
        private Threading.MonitoredThread m_workerThread;
        private Threading.MonitoredThread m_compressionThread;

        /// <summary>
        /// Pending compression work, filled by OnJobCompleted and drained by the compression
        /// thread; the queue object is also the monitor used to wake that thread.
        /// </summary>
        private readonly Queue<ICompressionData> m_compressionCommanLinesToRun = new Queue<ICompressionData>();
        /// <summary>
        /// Used twice per compression: as the maximum wait for the cross-process mutex and as the
        /// maximum run time of the launched process.
        /// </summary>
        private readonly TimeSpan m_timeoutForCompressionProcess;

        private readonly IFileRollManager m_fileRollManager;

        /// <summary>
        /// Stays null when inter-process synchronization is disabled or could not be set up;
        /// callers then compress without cross-process exclusion.
        /// </summary>
        private readonly Mutex m_crossProgramMutex;

        /// <summary>
        /// Opens or creates the shared named mutex only when the flag is set, making at most five
        /// attempts before giving up with a logged error.
        /// </summary>
        public DataManagementWorker(int maximumNumberOfQueuedWorker, TimeSpan timeoutForCompressionProcess, bool isInterProcessSynchronizationEnabled, IFileRollManager fileRollManager)
        {
            m_maximumNumberOfQueuedWorker = maximumNumberOfQueuedWorker;
            m_timeoutForCompressionProcess = timeoutForCompressionProcess;
            m_fileRollManager = fileRollManager;

            if (isInterProcessSynchronizationEnabled)
            {
                int numberOfTry = 0;
                Exception lastException = null;
                // The loop stops at the first attempt that yields a mutex; an
                // AbandonedMutexException or any other exception just leads to the next attempt.
                while (m_crossProgramMutex == null && numberOfTry < 5)
                {
                    numberOfTry++;
                    try
                    {
                        // Opening an existing mutex first lets this process share the one another
                        // process created under the same name.
                        if (!Mutex.TryOpenExisting(CompressionHelper.CompressionSynchronizationMutexName, out m_crossProgramMutex))
                        {
                            // Created without initial ownership, so nobody holds it until a
                            // compression calls WaitOne.
                            m_crossProgramMutex = new Mutex(false, CompressionHelper.CompressionSynchronizationMutexName, out bool _);
                        }
                    }
                    catch (AbandonedMutexException)
                    {
                        //pas grave
                    }
                    catch (Exception e)
                    {
                        lastException = e;
                    }
                }
                // Failure is only logged; the worker still runs, and compressions proceed without
                // taking the mutex.
                if (m_crossProgramMutex == null)
                {
                    if (lastException != null)
                    {
                        m_logger.Error(lastException, DataManagementLoggingResources.ErrorCrossProgramMutexSynchronizationCreation);
                    }
                    else
                    {
                        m_logger.Error(DataManagementLoggingResources.ErrorCrossProgramMutexSynchronizationCreation);
                    }
                }
            }
        }
        #region Public Methods
        public Boolean IsBusy
        {
            get { return m_isRunning; }
        }
        /// <summary>
        /// Simply the inverse of IsBusy: true before Start and after Stop.
        /// </summary>
        public Boolean CancellationPending
        {
            get { return !m_isRunning; }
        }
        /// <summary>
        /// Getter-only and never assigned in this class, so it reads false.
        /// </summary>
        public Boolean IsProgressDeterminate
        {
            get;
        }

        public event EventHandler<Threading.VerboseProgressChangedEventArgs> ProgressChanged;
        public ObservableCollection<IDataManagementJobExecution> DataManagementJobExecutions { get; } = new ObservableCollection<IDataManagementJobExecution>();
        public ObservableCollection<IDataManagementJob> DataManagementJobs { get; } = new ObservableCollection<IDataManagementJob>();

        public event EventHandler<DataManagementJobCompletedEventArgs> RunWorkerCompleted;

        public event EventHandler<String> InformationGenerated;

        /// <summary>
        /// The job must be fully wired before Run is called, because its completion and
        /// execution-created events can fire once it runs.
        /// </summary>
        public void AddJob(IDataManagementRunnableJob job)
        {
            job.Completed += OnJobCompleted;
            job.InformationGenerated += OnJobInformationGenerated;
            job.ProgressChanged += OnJobProgressChanged;
            job.JobExecutionCreated += OnJobExecutionCreated;

            lock (DataManagementJobs)
            {
                DataManagementJobs.Add(job);
                m_logger.Information($"JobCount: {DataManagementJobs.Count}, Trashable: {DataManagementJobs.Count(j => j.IsTrashable)}, Allowed Trashable: {m_maximumNumberOfQueuedWorker}");
                // Only one job is trashed per call. For example, with a maximum of 3 and a fourth
                // trashable job just added, the count is 4 > 3, and the earliest-added trashable
                // job in list order is trashed.
                if (DataManagementJobs.Count(j => j.IsTrashable) > m_maximumNumberOfQueuedWorker)
                {
                    m_logger.Information("Try to trash one job");
                    for (int i = 0; i < DataManagementJobs.Count; i++)
                    {
                        var job2 = DataManagementJobs[i];
                        if (job2.IsTrashable)
                        {
                            job2.TrashAsync();
                            // Removed from the list right away, while its event subscriptions stay
                            // in place until its completion reaches OnJobCompleted.
                            DataManagementJobs.Remove(job2);
                            break;
                        }
                    }
                }
            }

            // Run is called outside the lock so that a job raising events synchronously does not
            // run its handlers while DataManagementJobs is held.
            job.Run();
        }

        public void Dispose()
        {
            Stop();
            m_crossProgramMutex?.Dispose();
        }

        public void Start()
        {
            // The lock plus the flag check make repeated Start calls start the two threads only
            // once.
            lock (m_syncLock)
            {
                if (!m_isRunning)
                {
                    m_isRunning = true;
                    m_workerThread = new Threading.MonitoredThread(Work, DataManagementLoggingResources.ErrorDataManagementThreadCreation, true);
                    m_workerThread.Thread.Start();
                    m_compressionThread = new Threading.MonitoredThread(CompressionJobWork, DataManagementLoggingResources.ErrorDataManagementThreadCreationCompression, true);
                    m_compressionThread.Thread.Start();
                }
            }
        }

        public void Stop()
        {
            lock (m_syncLock)
            {
                if (m_isRunning)
                {
                    // The flag is cleared before pulsing, so each woken thread sees false and
                    // leaves its loop instead of waiting again; without the pulses, Join would
                    // block forever on an idle thread.
                    m_isRunning = false;
                    lock (((ICollection)DataManagementJobExecutions).SyncRoot)
                    {
                        Monitor.PulseAll(((ICollection)DataManagementJobExecutions).SyncRoot);
                    }
                    lock (m_compressionCommanLinesToRun)
                    {
                        Monitor.PulseAll(m_compressionCommanLinesToRun);
                    }
                    // Join runs while m_syncLock is held, so a concurrent Start waits until both
                    // threads have ended; the compression thread can take up to about a second to
                    // notice, because it polls its process once per second.
                    m_workerThread.Thread.Join();
                    m_workerThread = null;
                    m_compressionThread.Thread.Join();
                    m_compressionThread = null;
                }
            }
        }
        #endregion

        #region Private Methods

        private void Work()
        {
            while (m_isRunning)
            {
                IDataManagementRunnableJobExecution jobExecution;
                lock (((ICollection)DataManagementJobExecutions).SyncRoot)
                {
                    // The while loop re-checks after every wake-up, so a pulse that finds the
                    // collection still empty puts the thread back to sleep.
                    while (m_isRunning && !DataManagementJobExecutions.Any())
                    {
                        Monitor.Wait(((ICollection)DataManagementJobExecutions).SyncRoot);
                    }
                    if (!m_isRunning)
                    {
                        break;
                    }
                    // The first execution is read but left in the collection while it runs, so the
                    // list also shows the running one; executions run in the order they were
                    // added.
                    jobExecution = (IDataManagementRunnableJobExecution)DataManagementJobExecutions.First();
                }
                try
                {
                    jobExecution.Run();
                }
                catch (Exception e)
                {
                    // A failing execution is logged, and the loop continues with the next one.
                    m_logger.Error(e, DataManagementLoggingResources.ErrorDataManagementRunningExecution);
                }

                lock (((ICollection)DataManagementJobExecutions).SyncRoot)
                {
                    // The execution is removed only after Run returns, which also lets RemoveJob
                    // drop it earlier without harm, since Remove then finds nothing.
                    DataManagementJobExecutions.Remove(jobExecution);
                }
            }
        }

        private void CompressionJobWork()
        {
            while (m_isRunning)
            {
                ICompressionData runningJob = null;
                lock (m_compressionCommanLinesToRun)
                {
                    if (m_compressionCommanLinesToRun.Count > 0)
                    {
                        runningJob = m_compressionCommanLinesToRun.Dequeue();
                    }
                    else if (m_isRunning)
                    {
                        // After a wake-up runningJob is still null, so the outer loop goes around
                        // again to dequeue or to stop.
                        Monitor.Wait(m_compressionCommanLinesToRun);
                    }
                }
                if (!m_isRunning)
                {
                    break;
                }
                if (runningJob != null)
                {
                    try
                    {
                        // The command line is split on single spaces: the text before the first
                        // space is the executable, and the rest is joined back with single spaces.
                        // For example, "tool -a in out" gives FileName "tool" and Arguments "-a in
                        // out".
                        string[] parts = Regex.Split(runningJob.CommandLine, " ");

                        if (parts.Any())
                        {
                            var info = new ProcessStartInfo
                            {
                                FileName = parts[0]
                            };
                            if (parts.Length > 1)
                            {
                                info.Arguments = parts.Skip(1).Aggregate((s1, s2) => s1 + " " + s2);
                            }
                            // Redirecting requires UseShellExecute false; both redirected streams
                            // are drained below so the child cannot stall on a full pipe.
                            info.RedirectStandardError = true;
                            info.RedirectStandardOutput = true;
                            info.UseShellExecute = false;
                            info.CreateNoWindow = true;

                            // WaitOne returns false when the timeout elapses, and the process is
                            // then started anyway; false also covers a missing mutex, and in both
                            // cases the finally block releases nothing.
                            bool ownsMutex = m_crossProgramMutex?.WaitOne(m_timeoutForCompressionProcess) ?? false;

                            try
                            {
                                using (Process myProcess = new Process())
                                {
                                    myProcess.StartInfo = info;

                                    // Requests room for twice the uncompressed size under the
                                    // archive root; 500 MB uncompressed asks for 1000 MB.
                                    m_fileRollManager?.TryToFreeSpaceOnDisk(runningJob.ArchiveRootPath, runningJob.UncompressedFilesSize * 2);

                                    try
                                    {
                                        myProcess.Start();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_logger.Error(ex, DataManagementLoggingResources.ErrorCompressionUnableToStartProcess);
                                        // continue skips to the next queued item; leaving the
                                        // block still disposes the Process and, through finally,
                                        // releases the mutex.
                                        continue;
                                    }

                                    // Standard error is collected as one string for the failure
                                    // log, while standard output is read line by line and
                                    // discarded, since no handler is attached.
                                    var standardErrorReading = myProcess.StandardError.ReadToEndAsync();
                                    myProcess.BeginOutputReadLine();

                                    Stopwatch sw = new Stopwatch();
                                    sw.Start();
                                    // Polls once per second so that a stop request or the timeout
                                    // is noticed while the process runs. The timeout counts from
                                    // the start of the process, so with a 10-minute timeout, up to
                                    // 10 minutes of mutex waiting can come before up to 10 minutes
                                    // of running.
                                    while (!myProcess.WaitForExit(1000))
                                    {
                                        if (!m_isRunning)
                                        {
                                            m_logger.Warning(DataManagementLoggingResources.ErrorCompressionJobCloseBeforeEnd);
                                            // return ends the thread without killing the child
                                            // process; disposal of the Process and the mutex
                                            // release in finally still run.
                                            return;
                                        }

                                        if (m_timeoutForCompressionProcess < sw.Elapsed)
                                        {
                                            m_logger.Error(DataManagementLoggingResources.ErrorCompressionJobTimeout);
                                            myProcess.Kill();
                                            break;
                                        }
                                    }
                                    // A zero exit code is treated as success and logs nothing.
                                    if (myProcess.HasExited && myProcess.ExitCode != 0)
                                    {
                                        string standardError = null;
                                        try
                                        {
                                            // Standard error is collected while the process runs.
                                            // Failure to read it just drops the text from the log.
                                            standardError = standardErrorReading.Result;
                                        }
                                        catch
                                        {
                                            //nothing to do
                                        }
                                        m_logger.Error(!string.IsNullOrEmpty(standardError)
                                            ? $"{myProcess.ExitCode} occurred while compressing the data. {standardError}"
                                            : $"{myProcess.ExitCode} occurred while compressing the data.");
                                    }
                                }
                            }
                            finally
                            {
                                if (ownsMutex)
                                {
                                    m_crossProgramMutex.ReleaseMutex();
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        m_logger.Error(e, DataManagementLoggingResources.ErrorCompressionGenericError);
                    }
                }
            }
        }

        /// <summary>
        /// The executions are copied with ToArray before removal, so the collection is not modified
        /// while it is being enumerated; disposal comes last, after the job is out of both
        /// collections.
        /// </summary>
        private void RemoveJob(IDataManagementJob job)
        {
            job.Completed -= OnJobCompleted;
            job.InformationGenerated -= OnJobInformationGenerated;
            job.ProgressChanged -= OnJobProgressChanged;
            job.JobExecutionCreated -= OnJobExecutionCreated;

            lock (DataManagementJobs)
            {
                DataManagementJobs.Remove(job);
            }

            lock (((ICollection)DataManagementJobExecutions).SyncRoot)
            {
                DataManagementJobExecutions
                    .Where(e => e.DataManagementJob.Equals(job)).ToArray()
                    .ForEach(e => DataManagementJobExecutions.Remove(e));
            }

            job.Dispose();
        }
        #endregion

        #region Event Handlers

        private void OnJobExecutionCreated(object sender, EventArgs<IDataManagementJobExecution> args)
        {
            lock (((ICollection)DataManagementJobExecutions).SyncRoot)
            {
                DataManagementJobExecutions.Add(args.Data);
                // Pulse wakes a single waiter, which here is the Work thread, the only one waiting
                // on this SyncRoot.
                Monitor.Pulse(((ICollection)DataManagementJobExecutions).SyncRoot);
            }
        }

        private void OnJobCompleted(object sender, DataManagementJobCompletedEventArgs args)
        {
            if (args.Status == DataManagementJobStatusDefinition.Trashed)
            {
                // Logged before RemoveJob, while the completed job's executions are still in the
                // collection.
                LogTrashInformation();
            }

            var job = (IDataManagementJob)sender;
            RemoveJob(job);

            // Compression data is read after RemoveJob has disposed the job, so this depends on
            // GetCompressionData still answering on a disposed job.
            var compressionData = job.GetCompressionData();
            if (compressionData != null)
            {
                lock (m_compressionCommanLinesToRun)
                {
                    m_compressionCommanLinesToRun.Enqueue(compressionData);
                    Monitor.PulseAll(m_compressionCommanLinesToRun);
                }
            }
            // Listeners receive a new event-args object built from the job's own args, with the
            // job as sender.
            RunWorkerCompleted?.Invoke(sender, new DataManagementJobCompletedEventArgs(args));
        }

        private void OnJobProgressChanged(object sender, Threading.VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            ProgressChanged?.Invoke(sender, verboseProgressChangedEventArgs);
        }

        private void OnJobInformationGenerated(object sender, string s)
        {
            InformationGenerated?.Invoke(sender, s);
        }

        #endregion

        private void LogTrashInformation()
        {
            // Works on a snapshot list, so the log reflects the executions present at that moment.
            var jobExecution = DataManagementJobExecutions.ToList();
            StringBuilder trashInformation = new StringBuilder();
            trashInformation.AppendLine("Data management trash information");
            foreach (var e in jobExecution)
            {
                // Each execution becomes one line of quoted, semicolon-separated fields: queued
                // time, start, stop, duration (stop minus start), job type and status.
                trashInformation.Append($"\"{e.QueuedSince}\";");
                trashInformation.Append($"\"{e.ExecutionStart}\";");
                trashInformation.Append($"\"{e.ExecutionStop}\";");
                trashInformation.Append($"\"{e.ExecutionStop - e.ExecutionStart}\";");
                trashInformation.Append($"\"{e.DataManagementJob.Type.DefinitionName}\";");
                trashInformation.Append($"\"{e.JobStatus.DefinitionName}\";");
                if (e.DataManagementJob is IDataManagementCopyJob copyJob)
                {
                    trashInformation.Append($"\"{copyJob.CopyTimeRange.Min}\";");
                    trashInformation.Append($"\"{copyJob.CopyTimeRange.Max}\";");
                    // An incremental copy shows its occurrence against TotalNumberOfExecution plus
                    // one, for example "Incremental Copy 2 / 5" when the total is 4; otherwise,
                    // the line shows the final destination file path.
                    string folder = !copyJob.DataCopyOptions.CopyDefinition.IncrementalCopy
                        ? $"\"FILE :{Path.Combine(copyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), copyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename())}\""
                        : $"\"Incremental Copy {e.JobExecutionOccurenceNumber} / {copyJob.TotalNumberOfExecution + 1} : {Path.Combine(copyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFolder(), copyJob.DataCopyOptions.DestinationOptions.GetFinalDestinationDataRepositoryFilename())}\"";
                    trashInformation.Append($"{folder}");
                }
                trashInformation.AppendLine();
            }
            m_logger.Information(trashInformation.ToString());
        }
    }
}
