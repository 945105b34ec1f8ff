namespace ch.AlraBex.Lantaria.Server.Core.DataManagement
{
    internal static class CompressionHelper
    {
        internal const string CompressionSynchronizationMutexName = @"Global\Lantaria.DataManagement.Compression";
    }
}
