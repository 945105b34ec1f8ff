/*
 * Reports how a data management job ended: its final status and any exception. Each Boolean
 * property compares Status with one predefined definition by Id, so at most one is true. None is
 * true when Status is Queued, Running, Cancelling or null.
 */
using System;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public class DataManagementJobCompletedEventArgs : EventArgs
    {
        public DataManagementJobStatusDefinition Status { get; }

        public Exception Error { get; }

        public Boolean Cancelled => Status == DataManagementJobStatusDefinition.Cancelled;

        public Boolean Trashed => Status == DataManagementJobStatusDefinition.Trashed;

        public Boolean CompletedWithError => Status == DataManagementJobStatusDefinition.Error;

        public Boolean CompletedNormaly => Status == DataManagementJobStatusDefinition.Finished;

        public DataManagementJobCompletedEventArgs(DataManagementJobStatusDefinition status, Exception error)
        {
            Status = status;
            Error = error;
        }
        
        /// <summary>
        /// Copies Status and Error from another instance; args must not be null.
        /// </summary>
        public DataManagementJobCompletedEventArgs(DataManagementJobCompletedEventArgs args)
        {
            Status = args.Status;
            Error = args.Error;
        }
    }
}
