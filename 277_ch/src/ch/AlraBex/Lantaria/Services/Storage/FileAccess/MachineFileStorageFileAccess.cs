/*
 * Reads and writes files and directories in an isolated-storage store opened for the current user
 * and domain. Each public method first turns backslashes into forward slashes with FormatPath. It
 * then does its work under one shared lock, so calls from several threads reach the store one at a
 * time. Reads copy the whole file into memory, so no isolated-storage stream outlives the call.
 * Moving a directory, and moving or copying a file, first creates the destination's parent
 * directory.
 */
using System;
using Aethon.IO;
using ch.AlraBex.Lantaria.Services.Definitions.Storage.FileAccess;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;

namespace ch.AlraBex.Lantaria.Services.Storage.FileAccess;

public class MachineFileStorageFileAccess : IFileStorageFileAccess
{
    #region Private Fields

    /// <summary>
    /// The single store used by every operation; opened in the constructor and released only by
    /// Dispose.
    /// </summary>
    private readonly IsolatedStorageFile _applicationStorageFileForApplication;

    /// <summary>
    /// Guards every access to the store, including Dispose.
    /// </summary>
    private readonly object _lock = new object();

    #endregion

    #region Constructors

    public MachineFileStorageFileAccess()
    {
        lock (_lock)
        {
            _applicationStorageFileForApplication = IsolatedStorageFile.GetUserStoreForDomain();
        }
    }

    #endregion

    #region Methods

    #region IFileStorageFileAccess implementation

    /// <summary>
    /// With TopDirectoryOnly, returns the matching subdirectories of path as full paths. With
    /// AllDirectories, it returns every nested directory, found level by level through the
    /// extension methods. A null searchPattern matches everything.
    /// </summary>
    public string[] GetDirectories(string path, string searchPattern = null,
        SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        path = path.FormatPath();
        switch (searchOption)
        {
            case SearchOption.TopDirectoryOnly:
                lock (_lock)
                {
                    return path.GetDirectories(searchPattern, _applicationStorageFileForApplication);
                }

            case SearchOption.AllDirectories:
                lock (_lock)
                {
                    return path.GetAllDirectories(searchPattern, _applicationStorageFileForApplication).ToArray();
                }
        }

        // Reached only for a SearchOption value outside the two handled cases, for example an
        // integer cast to the enum.
        throw new ArgumentOutOfRangeException("Enum not managed");
    }

    public void CreateDirectory(string path)
    {
        path = path.FormatPath();
        lock (_lock)
        {
            path.CreateDirectory(_applicationStorageFileForApplication);
        }
    }

    public bool DirectoryExists(string path)
    {
        path = path.FormatPath();
        lock (_lock)
        {
            return _applicationStorageFileForApplication.DirectoryExists(path);
        }
    }

    public void MoveDirectory(string originPath, string destinationPath)
    {
        originPath = originPath.FormatPath();
        destinationPath = destinationPath.FormatPath();

        lock (_lock)
        {
            // Creates the destination's parent, e.g. "a/b" for "a/b/c", before the move.
            destinationPath.CreateDirectoryForFile(_applicationStorageFileForApplication);

            _applicationStorageFileForApplication.MoveDirectory(originPath, destinationPath);
        }
    }

    public void CopyDirectory(string originPath, string destinationPath, bool overwrite)
    {
        originPath = originPath.FormatPath();
        destinationPath = destinationPath.FormatPath();
        lock (_lock)
        {
            // Uses the extension method, which walks the source tree and copies it file by file.
            _applicationStorageFileForApplication.CopyDirectory(originPath, destinationPath, overwrite);
        }
    }

    public string[] GetFiles(string path, string searchPattern = null,
        SearchOption searchOption = SearchOption.TopDirectoryOnly)
    {
        path = path.FormatPath();
        switch (searchOption)
        {
            case SearchOption.TopDirectoryOnly:
                lock (_lock)
                {
                    return path.GetFiles(searchPattern, _applicationStorageFileForApplication);
                }

            case SearchOption.AllDirectories:
                lock (_lock)
                {
                    // Collects the matching files in path and in every nested directory; the
                    // pattern filters file names only.
                    return path.GetAllFiles(searchPattern, _applicationStorageFileForApplication);
                }
        }

        throw new ArgumentOutOfRangeException("Enum not managed");
    }

    public bool FileExists(string path)
    {
        path = path.FormatPath();
        lock (_lock)
        {
            return _applicationStorageFileForApplication.FileExists(path);
        }
    }

    /// <summary>
    /// Returns false with a null stream when the file is absent. Otherwise it returns an in-memory
    /// copy positioned at its start, which the caller must dispose.
    /// </summary>
    public bool TryGetFile(string path, out Stream stream)
    {
        path = path.FormatPath();

        lock (_lock)
        {
            if (!_applicationStorageFileForApplication.FileExists(path))
            {
                stream = null;
                return false;
            }

            using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(path, FileMode.Open,
                       _applicationStorageFileForApplication))
            {
                // Sized to the file length, so the isolated-storage stream can close at the end of
                // the using block while the caller still reads the data.
                var mem = new SmallBlockMemoryStream((int) isoStream.Length);
                isoStream.CopyTo(mem);
                // Rewinds after CopyTo left the position at the end, so the reader starts at the
                // first byte.
                mem.Position = 0;
                stream = mem;
                return true;
            }
        }
    }

    /// <summary>
    /// Wraps the bytes in a stream and delegates; the second FormatPath in the overload changes
    /// nothing, since no backslashes remain.
    /// </summary>
    public void SetFile(string path, byte[] data)
    {
        path = path.FormatPath();
        using (MemoryStream stream = new MemoryStream(data))
        {
            SetFile(path, stream);
        }
    }

    public void SetFile(string path, Stream stream)
    {
        path = path.FormatPath();

        lock (_lock)
        {
            // FileMode.Create replaces any existing file. Unlike MoveFile and CopyFile, the parent
            // directory is not created here. The source is copied from its current position.
            using (IsolatedStorageFileStream flashStream =
                   new IsolatedStorageFileStream(path, FileMode.Create, System.IO.FileAccess.Write,
                       _applicationStorageFileForApplication))
            {
                stream.CopyTo(flashStream);
            }
        }
    }

    public void MoveFile(string originPath, string destinationPath)
    {
        originPath = originPath.FormatPath();
        destinationPath = destinationPath.FormatPath();

        lock (_lock)
        {
            // Ensures the destination's parent exists before the move.
            destinationPath.CreateDirectoryForFile(_applicationStorageFileForApplication);
            _applicationStorageFileForApplication.MoveFile(originPath, destinationPath);
        }
    }

    public void CopyFile(string originPath, string destinationPath, bool overwrite)
    {
        originPath = originPath.FormatPath();
        destinationPath = destinationPath.FormatPath();

        lock (_lock)
        {
            destinationPath.CreateDirectoryForFile(_applicationStorageFileForApplication);
            // Ensures the destination's parent exists; overwrite decides whether an existing
            // destination file is replaced.
            _applicationStorageFileForApplication.CopyFile(originPath, destinationPath, overwrite);
        }
    }

    public void DeleteFile(string path)
    {
        path = path.FormatPath();
        lock (_lock)
        {
            _applicationStorageFileForApplication.DeleteFile(path);
        }
    }

    public void DeleteDirectory(string path)
    {
        path = path.FormatPath();
        lock (_lock)
        {
            _applicationStorageFileForApplication.DeleteDirectory(path);
        }
    }

    /// <summary>
    /// Taken under the lock, so disposal waits for any operation already holding it.
    /// </summary>
    public void Dispose()
    {
        lock (_lock)
        {
            _applicationStorageFileForApplication.Dispose();
        }
    }

    #endregion

    #endregion
}
