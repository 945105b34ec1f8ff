using System;
using ch.AlraBex.Lantaria.Services.Definitions.Storage.FileAccess;

namespace ch.AlraBex.Lantaria.Services.Definitions.Storage
{
    public interface IFileStorageService : IDisposable
    {
        IFileStorageFileAccess FileAccess { get; }
    }
}
