namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal static class DataManagementLoggingResources
    {
        internal const string ErrorCrossProgramMutexSynchronizationCreation = "Unable to create the cross program synchronization of the compression";

        internal const string ErrorDataManagementThreadCreation = "DataManagementWorkerThread";

        internal const string ErrorDataManagementThreadCreationCompression = "DataManagementCompressionThread";

        internal const string ErrorDataManagementRunningExecution = "Error while running a data management job execution";

        internal const string ErrorCompressionUnableToStartProcess = "Unable to start the compression process";

        internal const string ErrorCompressionJobCloseBeforeEnd = "Data management worker stopped before the end of the compression process";

        internal const string ErrorCompressionJobTimeout = "Compression process timeout";

        internal const string ErrorCompressionGenericError = "Error while running the compression process";
    }
}
