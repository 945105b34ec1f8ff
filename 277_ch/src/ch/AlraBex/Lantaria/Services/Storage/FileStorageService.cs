/*
 * Owns one MachineFileStorageFileAccess, created in the constructor and exposed as FileAccess.
 * Disposing the service disposes it, which releases the isolated store.
 */
using ch.AlraBex.Lantaria.Services.Definitions.Storage;
using ch.AlraBex.Lantaria.Services.Definitions.Storage.FileAccess;
using ch.AlraBex.Lantaria.Services.Storage.FileAccess;

namespace ch.AlraBex.Lantaria.Services.Storage;

public class FileStorageService : IFileStorageService
{
    public IFileStorageFileAccess FileAccess { get; }

    public FileStorageService()
    {
        FileAccess = new MachineFileStorageFileAccess();
    }

    public void Dispose()
    {
        FileAccess.Dispose();
    }
}
