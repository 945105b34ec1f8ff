/*
 * A service that cleans rolled files according to rolling parameters, frees disk space on request,
 * and can be started and stopped.
 */
namespace ch.AlraBex.Lantaria.FileRollManagement
{
    public interface IFileRollManager
    {
        void PerformCleaning(IRollingParameters rollingParameters);
        bool TryToFreeSpaceOnDisk(string diskName, long requiredSpace);

        void Start();
        void Stop();
    }
}
