using System;
using System.IO;

namespace ch.AlraBex.Lantaria.Services.Definitions.Storage.FileAccess
{
    public interface IFileStorageFileAccess : IDisposable
    {
        string[] GetDirectories(string path, string searchPattern = null, SearchOption searchOption = SearchOption.TopDirectoryOnly);

        void CreateDirectory(string path);

        bool DirectoryExists(string path);

        void MoveDirectory(string originPath, string destinationPath);

        void CopyDirectory(string originPath, string destinationPath, bool overwrite);

        string[] GetFiles(string path, string searchPattern = null, SearchOption searchOption = SearchOption.TopDirectoryOnly);

        bool FileExists(string path);

        bool TryGetFile(string path, out Stream stream);

        void SetFile(string path, byte[] data);

        void SetFile(string path, Stream stream);

        void MoveFile(string originPath, string destinationPath);

        void CopyFile(string originPath, string destinationPath, bool overwrite);

        void DeleteFile(string path);

        void DeleteDirectory(string path);
    }
}
