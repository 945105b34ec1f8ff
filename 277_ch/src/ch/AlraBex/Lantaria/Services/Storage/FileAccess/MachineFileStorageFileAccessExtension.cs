/*
 * Path helpers over an IsolatedStorageFile that work with '/'-separated strings. Listings are
 * returned as full paths by prefixing the searched directory to each name. Recursive listings are
 * built from single-level listings. CopyDirectory rebuilds each source file's path under the
 * destination.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace ch.AlraBex.Lantaria.Services.Storage.FileAccess;

internal static class MachineFileStorageFileAccessExtension
{
    #region Methods

    /// <summary>
    /// Lists all immediate subdirectories first, then appends the descendants of each one in turn.
    /// The pattern applies at every level, so a subdirectory that does not match hides its
    /// descendants.
    /// </summary>
    public static string[] GetAllDirectories(this string root, string pattern, IsolatedStorageFile storeFile)
    {
        var result = new List<string>();
        var subs = root.GetDirectories(pattern, storeFile);

        result.AddRange(subs);

        foreach (var sub in subs)
        {
            result.AddRange(sub.GetAllDirectories(pattern, storeFile));
        }

        return result.ToArray();
    }

    public static string[] GetDirectories(this string path, string searchPattern, IsolatedStorageFile storeFile)
    {
        if (!path.EndsWith("/"))
        {
            path = path + "/";
        }

        string sourceStr = path + (searchPattern ?? "*");

        var returned = storeFile.GetDirectoryNames(sourceStr);

        // The store returns bare names; e.g. "b" found under "a/" becomes "a/b".
        for (int i = 0; i < returned.Length; ++i)
        {
            returned[i] = path + returned[i];
        }

        return returned;
    }

    public static string[] GetAllFiles(this string root, string searchPattern, IsolatedStorageFile storeFile)
    {
        var files = new List<string>(root.GetFiles(searchPattern, storeFile));
        // Directories are listed with "*" so that searchPattern filters only file names, not the
        // folders searched.
        var dirs = root.GetAllDirectories("*", storeFile);
        foreach (string dir in dirs)
        {
            var filesOfPath = dir.GetFiles(searchPattern, storeFile);
            files.AddRange(filesOfPath);
        }

        return files.ToArray();
    }

    public static string[] GetFiles(this string root, string searchPattern, IsolatedStorageFile storeFile)
    {
        if (!root.EndsWith("/"))
        {
            root = root + "/";
        }

        var returned = new List<string>();
        var files = storeFile.GetFileNames(root + (searchPattern ?? "*"));
        foreach (var file in files)
        {
            returned.Add(root + file);
        }

        return returned.ToArray();
    }

    /// <summary>
    /// Creates the directory only when it does not exist yet, so repeated calls do nothing.
    /// </summary>
    public static void CreateDirectory(this string path, IsolatedStorageFile storeFile)
    {
        if (!storeFile.DirectoryExists(path))
        {
            storeFile.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Drops the last segment of a file path: "a/b/f.txt" gives "a/b", joined without a trailing
    /// slash.
    /// </summary>
    public static void CreateDirectoryForFile(this string filePath, IsolatedStorageFile storeFile)
    {
        var directories = filePath.Split(new string[] {"/"}, System.StringSplitOptions.None);
        string path = string.Empty;
        for (int i = 0; i < directories.Length - 1; ++i)
        {
            path += directories[i];
            if (i < directories.Length - 2)
            {
                path += "/";
            }
        }

        path.CreateDirectory(storeFile);
    }

    /// <summary>
    /// Creates the destination, then counts the leading segments that source and destination share,
    /// compared ignoring case. Each file path keeps the segments from that count on and appends
    /// them to the destination. E.g. source "a/b", destination "a/c": one shared segment, so file
    /// "a/b/x/f" maps to "a/c/b/x/f".
    /// </summary>
    public static void CopyDirectory(this IsolatedStorageFile storeFile, string sourcePath, string destinationPath,
        bool overwrite)
    {
        destinationPath.CreateDirectory(storeFile);
        var sourceParts = sourcePath.Split(new string[] {"/"}, System.StringSplitOptions.None);
        var destinationParts = destinationPath.Split(new string[] {"/"}, System.StringSplitOptions.None);

        List<string> equalPath = new List<string>();
        for (int i = 0; i < sourceParts.Length; ++i)
        {
            if (i > destinationParts.Length - 1 ||
                string.Compare(sourceParts[i], destinationParts[i], System.StringComparison.OrdinalIgnoreCase) != 0)
            {
                break;
            }

            equalPath.Add(destinationParts[i]);
        }

        var files = sourcePath.GetAllFiles("*", storeFile);
        foreach (var file in files)
        {
            var fileParts =
                file.Split(new string[] {"/"}, System.StringSplitOptions.None);
            List<string> destinationSubPath = new List<string>(destinationParts);
            for (int i = equalPath.Count; i < fileParts.Length; ++i)
            {
                // add create folder before each file to prevent empty folder
                if (i == fileParts.Length - 1)
                {
                    // Runs when only the file name is left to add, so the directory is made right
                    // before the file is copied into it.
                    string.Join("/", destinationSubPath).CreateDirectory(storeFile);
                }

                destinationSubPath.Add(fileParts[i]);
            }

            storeFile.CopyFile(file, string.Join("/", destinationSubPath), overwrite);
        }
    }

    public static string FormatPath(this string path)
    {
        // Only backslashes are converted; no other normalising such as trimming is done.
        return path.Replace(@"\", "/");
    }

    #endregion
}
