using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Properties;

namespace System.IO
{
    /// <summary>
    /// Path helpers used for data-store locations. Most checks return false or an empty string
    /// instead of throwing. Forward slashes are mapped to the primary separator before checking.
    /// </summary>
    public static partial class PathEx
    {
        /// <summary>
        /// Accepts either a drive letter followed by a colon and a backslash, or two backslashes
        /// followed by a server name of word characters and dots. "C:\data" and "\\srv01\share"
        /// match; "C:data" does not.
        /// </summary>
        private const string PATH_ROOTED_REGEX = @"^(?:[a-zA-Z]\:\\|\\\\[\w\.]+)";

        private const string DOT = ".";
        /// <summary>
        /// With '\' as separator these become "\." and "\..". Relative validation rejects
        /// directories that end in them.
        /// </summary>
        private static readonly string _endSingleDotRelativePattern = $@"{Path.DirectorySeparatorChar}{DOT}";
        private static readonly string _endDoubleDotRelativePattern = $@"{Path.DirectorySeparatorChar}{DOT}{DOT}";

        /// <summary>
        /// Merges the invalid file-name and invalid path characters. Separators and ':' are invalid
        /// in file names, so they are stripped too: "C:\a\b.txt" becomes "Cab.txt".
        /// </summary>
        private static readonly Regex _sanitizeFileNameRegex =
            new($@"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()))}]");

        private static readonly Regex _sanitizeFolderPathRegex =
            new($@"[{Regex.Escape(new string(Path.GetInvalidPathChars()))}]");

        /// <summary>
        /// Colon and backslash are kept out of the removal set, so drive roots and separators in a
        /// multi-folder text survive.
        /// </summary>
        private static readonly Regex _sanitizeMultiFolderPathRegex =
            new($@"[{Regex.Escape(new string(Path.GetInvalidPathChars().Except(@":\").ToArray()))}]");

        /// <summary>
        /// Characters are removed, not replaced. A name made only of invalid characters comes back
        /// empty.
        /// </summary>
        public static string SanitizeFileName(string fileName)
        {
            return _sanitizeFileNameRegex.Replace(fileName, "");
        }

        public static string SanitizeFolderPath(string folderPath, bool isMultiFolderPath = false)
        {
            return isMultiFolderPath ? _sanitizeMultiFolderPathRegex.Replace(folderPath, "") : _sanitizeFolderPathRegex.Replace(folderPath, "");
        }

        /// <summary>
        /// Combines the specified folder with the file name and extension.
        /// </summary>
        public static string CombineExt(string folder, string fileName, string extension)
        {
            // Only the last extension is replaced. For example, CombineExt(@"C:\d", "a.tmp",
            // ".drd") gives @"C:\d\a.drd".
            if (folder == null) throw new ArgumentNullException(nameof(folder));
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));

            var updatedFileName = Path.ChangeExtension(fileName, extension);
            return Path.Combine(folder, updatedFileName);
        }

        /// <summary>
        /// Combines the specified folder with the file name and extension.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="fileName">The filename.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="combineErrors">if errors occured during combining, the string is filled.</param>
        /// <returns>combination as string or string.empty if an error occured.</returns>
        public static string CombineExt(string folder, string fileName, string extension, out string combineErrors)
        {
            // Unlike the overload above, this one never throws. A null folder or bad characters
            // give an empty result, with the exception message in combineErrors.
            combineErrors = string.Empty;

            try
            {
                return Path.ChangeExtension(Path.Combine(folder, fileName), extension);
            }
            catch (Exception ex)
            {
                combineErrors = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Determines whether the specified folder path is valid
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <param name="testIfAlreadyExistingFileIsInDirectoryPath">Indicates the test if given directory path contains an already existing file path.</param>
        public static bool IsValidFolderPath(string folderPath, bool testIfAlreadyExistingFileIsInDirectoryPath = true)
        {
            // Uses relative rules, so rooted and unrooted folders both pass. By default it also
            // fails when any level of the path is an existing file.
            return IsValidDirectoryPath(folderPath, PathValidation.Relative, testIfAlreadyExistingFileIsInDirectoryPath);
        }

        /// <summary>
        /// Determines whether the specified directory path is a valid
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        /// <param name="testIfAlreadyExistingFileIsInDirectoryPath">Indicates the test if given directory path contains an already existing file path.</param>
        public static bool IsValidAbsoluteDirectoryPath(string directoryPath, bool testIfAlreadyExistingFileIsInDirectoryPath = true)
        {
            // Requires a drive or UNC root that IsUnc accepts, in addition to every relative
            // check.
            return IsValidDirectoryPath(directoryPath, PathValidation.Absolute, testIfAlreadyExistingFileIsInDirectoryPath);
        }

        /// <summary>
        /// Determines whether the specified filename is valid.
        /// </summary>
        /// <param name="fileName">The filename to validate.</param>
        public static bool IsValidFileName(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                // A path ending in a separator has no file-name part and is rejected.
                if (string.IsNullOrEmpty(Path.GetFileName(fileName)))
                {
                    return false;
                }

                if (fileName.Contains(Path.AltDirectorySeparatorChar.ToString()))
                {
                    fileName = fileName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                }

                // A bare name has no directory, so the path checks are skipped and only the name
                // characters are tested.
                var directory = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrWhiteSpace(directory))
                {
                    if (!IsValidPathConvertedBackToText(fileName, PathValidation.Relative))
                    {
                        return false;
                    }

                    // The existing-file test is off here; the directory is checked structurally
                    // only.
                    if (!IsValidDirectoryPath(directory, PathValidation.Relative, false))
                    {
                        return false;
                    }
                }

                try
                {
                    var fileInfo = new FileInfo(fileName);
                    if (fileInfo.Name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Determines whether the specified filename is valid.
        /// </summary>
        /// <param name="fileName">The filename to validate.</param>
        /// <param name="fileExtension">The file's extension.</param>
        public static bool IsValidFilePath(string fileName, string fileExtension)
        {
            return IsValidFilePath(fileName, fileExtension, PathValidation.Absolute);
        }

        /// <summary>
        /// Drops the folder and the last extension: "C:\d\a.b.drd" gives "a.b". A name with no dot
        /// is returned whole.
        /// </summary>
        public static string ExtractFileName(string fullName)
        {
            var fi = new FileInfo(fullName);
            var fileName = fi.Name;
            var indexOf = fileName.LastIndexOf(@".");
            if (indexOf < 0)
            {
                indexOf = fileName.Length;
            }
            return fileName.Substring(0, indexOf);
        }

        /// <summary>
        /// Gets the folder path that exists, either the original path or the part of the beginning of the path, that is available.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns>folder path or string empty</returns>
        /// <exception cref="ArgumentNullException">if path is null</exception>
        public static string GetExistingFolderPathPart(string folderPath)
        {
            if (folderPath == null)
            {
                throw new ArgumentNullException("folderPath");
            }

            // A '*' makes the last segment a search pattern inside its parent, and the first
            // matching subfolder is returned. The parent must exist, because
            // Directory.GetDirectories throws otherwise.
            if (folderPath.ContainsChar(@"*"))
            {
                var folder = Path.GetFileName(folderPath);

                var directory = Path.GetDirectoryName(folderPath);
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    var folderPathToPrepare = Directory.GetDirectories(directory, folder);

                    if (folderPathToPrepare.Length > 0)
                    {
                        return folderPathToPrepare[0];
                    }
                }
            }

            // Walks up one level at a time. If only C:\a exists, C:\a\b\c gives C:\a. A path that
            // still holds '*' fails validation here, so a wildcard with no match returns empty.
            // The loop also stops when GetDirectoryName of a root returns null.
            while (!string.IsNullOrEmpty(folderPath) && IsValidAbsoluteDirectoryPath(folderPath))
            {
                if (Directory.Exists(folderPath))
                {
                    return folderPath; //return immediately for best performance
                }
                folderPath = Path.GetDirectoryName(folderPath);
            }

            return string.Empty;
        }

        /// <summary>
        /// Ensure that the final character is a directory separator character
        /// </summary>
        public static string EnsureFinalDirectorySeparatorChar(string directoryName)
        {
            // Only the primary separator counts, so a trailing '/' still gets '\' appended.
            if (string.IsNullOrEmpty(directoryName))
                throw new ArgumentException("Directory name cannot be null or empty.");

            if (directoryName[directoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                directoryName += Path.DirectorySeparatorChar;
            }

            return directoryName;
        }

        /// <summary>
        /// Gets the relative path between a given "to" file to an existing "from" file, use this method to get a "nice" label when the root paths are different.
        /// </summary>
        /// <remarks>
        /// ex: if targetFilePath = "C:\hello\world.dll" and referenceFilePath = "C:\hello\programs\setup.dll" then "..\world.dll" is returned.
        /// </remarks>
        /// <exception cref="ArgumentException">if the paths are not rooted or if they don't have the same root (e.g. 2 different drives have been passed)</exception>
        public static string GetRelativePath(string referenceFilePath, string targetFilePath)
        {
            //make sure we have 2 rooted absolute path
            if (string.IsNullOrEmpty(referenceFilePath) || string.IsNullOrEmpty(targetFilePath) ||
                !Path.IsPathRooted(referenceFilePath) || !Path.IsPathRooted(targetFilePath))
            {
                throw new ArgumentException(global::ch.AlraBex.Lantaria.Properties.Resources.InvalidPathParameter);
            }

            // if the path roots are different, the method is not supported, return the absolute targeted file path
            if (!Path.GetPathRoot(referenceFilePath).Equals(Path.GetPathRoot(targetFilePath), StringComparison.OrdinalIgnoreCase))
            {
                return targetFilePath;
            }

            // Splits on the primary separator only, so both paths must use '\' for their segments
            // to line up.
            var fromSplitPaths = referenceFilePath.Split(Path.DirectorySeparatorChar);
            var toSplitPaths = targetFilePath.Split(Path.DirectorySeparatorChar);
            var max = Math.Min(fromSplitPaths.Length, toSplitPaths.Length);
            var outPaths = new List<string>();

            int lastCommonPart = -1;
            for (var i = 0; i < max; i++)
            {
                // Segments are matched case-insensitively, as Windows paths are.
                if (!fromSplitPaths[i].Equals(toSplitPaths[i], StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }

                lastCommonPart = i;
            }

            if (lastCommonPart > -1)
            {
                // go up directory by the count of how many different directories we have going up 
                for (var i = lastCommonPart; i < fromSplitPaths.Length - 2; i++)
                {
                    outPaths.Add("..");
                }
            }
            else
            {
                //if nothing in common, return the whole absolute path
                return targetFilePath;
            }

            //now go down the hierarchy using files
            for (var i = (lastCommonPart + 1); i < toSplitPaths.Length; i++)
            {
                outPaths.Add(toSplitPaths[i]);
            }

            return string.Join(Path.DirectorySeparatorChar.ToString(Globalization.CultureInfo.InvariantCulture), outPaths.ToArray());
        }

        /// <summary>
        /// Makes a valid long timestamp (like 2952140354.123) from <paramref name="dateTime"/> out of the <paramref name="fileName"/>.
        /// No changes are made if the extension is no drd.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="dateTime">The date time.</param>
        /// <returns>string</returns>
        public static string AddLongTimestamp(string fileName, DateTime dateTime)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // Any old stamp is removed first, so repeated calls replace the stamp instead of
                // stacking them. Null or empty input is returned unchanged.
                fileName = RemoveLongTimestamp(fileName);

                var folder = Path.GetDirectoryName(fileName);

                // GetDirectoryName returns null for a root, and Path.Combine rejects null.
                folder ??= "";

                var extension = Path.GetExtension(fileName);
                fileName = Path.GetFileNameWithoutExtension(fileName);
                fileName += "_" + dateTime.ToLongTimeStampString();

                // The extension is reapplied only when there was one; any extension is kept.
                fileName = string.IsNullOrEmpty(extension)
                               ? Path.Combine(folder, fileName)
                               : CombineExt(folder, fileName, extension);
            }
            return fileName;
        }

        /// <summary>
        /// Removes the optional defined long timestamp (like 2952140354.123) from a given filename.
        /// </summary>
        /// <param name="fileName">filename with optional long timestamp.</param>
        /// <returns>modified filename without optional long timestamp.</returns>
        public static string RemoveLongTimestamp(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                var folder = Path.GetDirectoryName(fileName);

                folder ??= "";

                var extension = Path.GetExtension(fileName);
                fileName = Path.GetFileNameWithoutExtension(fileName);

                // A name that is only an extension, such as ".drd", gives an empty result and the
                // folder is dropped.
                if (!string.IsNullOrEmpty(fileName))
                {
                    // The suffix must be '_' followed by exactly one character fewer than the
                    // first date format's length, all digits or dots, at the end. Changing that
                    // format changes what is recognised. The greedy first group splits at the last
                    // such '_'.
                    var regex = new Regex(@"(.+)_([\d\.]{" + (DateTimeExtension.DateTimeFormats[0].Length - 1) + @"})$");
                    var match = regex.Match(fileName);
                    if (match.Success && match.Groups.Count == 3)
                    {
                        fileName = match.Groups[1].Value;
                    }

                    fileName = string.IsNullOrEmpty(extension)
                                   ? Path.Combine(folder, fileName)
                                   : CombineExt(folder, fileName, extension);
                }
            }
            return fileName;
        }

        /// <summary>
        /// True for a root that starts with a separator, for a network drive, and for any drive
        /// that is ready. A relative path has an empty root, so DriveInfo throws and false is
        /// returned.
        /// </summary>
        public static bool IsUnc(string path)
        {
            try
            {
                var pathRoot = Path.GetPathRoot(path);
                if (pathRoot == null)
                {
                    return false;
                }

                if (pathRoot.StartsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    return true;
                }
                var driveInfo = new DriveInfo(pathRoot);
                return driveInfo.DriveType == DriveType.Network || driveInfo.IsReady;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the last segment without its last extension: "C:\d\a.b.txt" gives "a.b".
        /// </summary>
        public static string StripExtensionContainingInvalidCharacters(string filename)
        {
            filename = StripPathContainingInvalidCharacters(filename);
            var sourceLength = filename.LastIndexOf('.');
            if (sourceLength == -1)
            {
                return filename;
            }

            return filename.Substring(0, sourceLength);
        }

        /// <summary>
        /// Returns the text after the last '\', '/' or ':'. "C:file.txt" gives "file.txt", and a
        /// trailing separator gives empty. Null is returned as null.
        /// </summary>
        public static string StripPathContainingInvalidCharacters(string path)
        {
            if (path != null)
            {
                var end = path.Length;
                var i = end;
                while (--i >= 0)
                {
                    var ch = path[i];
                    if (ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar || ch == Path.VolumeSeparatorChar)
                    {
                        return path.Substring(i + 1, end - i - 1);
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Normalizes the name of the data repository.
        /// </summary>
        /// <param name="dataRepositoryName">Name of this instances data repository.</param>
        /// <param name="timestampPlaceholder">Returns this instances data repository timestamp placeholder.</param>
        /// <param name="stampedFileName">Returns the stamped file name if the name contains a timestamp placeholder.</param>
        /// <param name="isTimestampPlaceholderValid">True if the timestamp placeholder is formed accordingly.</param>
        public static string NormalizeDataRepositoryName(string dataRepositoryName, out string timestampPlaceholder, out StampedFileName stampedFileName, out bool isTimestampPlaceholderValid)
        {
            // Exactly one '<'…'>' pair splits into 3 parts: "run<ts>.drd" gives "run.drd" with
            // placeholder "ts". Any other count leaves the name as is, the placeholder empty and
            // the flag true. Any exception gives an empty name.
            stampedFileName = null;
            isTimestampPlaceholderValid = true;
            timestampPlaceholder = string.Empty;
            try
            {
                if (!string.IsNullOrWhiteSpace(dataRepositoryName))
                {
                    var timeStampSplit = dataRepositoryName.Split('<', '>');
                    if (timeStampSplit.Length == 3)
                    {
                        if (!StampedFileName.TryCreateStampedFileName(dataRepositoryName, out stampedFileName, out isTimestampPlaceholderValid))
                        {
                            return string.Empty;
                        }

                        dataRepositoryName = $"{timeStampSplit[0]}{timeStampSplit[2]}";
                        timestampPlaceholder = timeStampSplit[1];
                    }
                }

                return dataRepositoryName;
            }
            catch
            {
                // IGNORED EXCEPTION
            }
            return string.Empty;
        }

        /// <summary>
        /// Validates the file name, timestamp, location and extension of a data repository.
        /// Returns an absolut file name for a data repository.
        /// </summary>
        /// <param name="dataRepositoryFilename">Name of the data repository file.</param>
        /// <param name="dataRepositoryLocation">The location of the data repository.</param>
        /// <param name="filenameExtension">The filename extension.</param>
        /// <param name="testIfAlreadyExistingFileIsInDirectoryPath">Indicates the test if given directory path contains an already existing file path.</param>
        /// <param name="error">If any error occured, the string contains the description otherwise its empty.</param>
        /// <param name="dataRepositoryFileNameDestination">The absolute file name.</param>
        /// <returns>
        /// True if validation was successful otherwise false.
        /// </returns>
        public static bool GetDataRepositoryFileName(string dataRepositoryFilename, string dataRepositoryLocation, string filenameExtension, bool testIfAlreadyExistingFileIsInDirectoryPath, out string error, out string dataRepositoryFileNameDestination)
        {
            error = string.Empty;
            dataRepositoryFileNameDestination = string.Empty;
            try
            {
                // The name is validated before the folder so its specific error text is kept even
                // when the folder check fails.
                var dataRepositoryName = IsValidDataRepositoryName(dataRepositoryFilename, out var normalizedDataRepositoryName, out error);
                if (IsValidFolderPath(dataRepositoryLocation, testIfAlreadyExistingFileIsInDirectoryPath) &&
                    dataRepositoryName)
                {
                    // Uses the normalized name, which is the stamped main name when a placeholder
                    // was present, not the raw input.
                    var fileDestination = Path.Combine(dataRepositoryLocation, normalizedDataRepositoryName);

                    // Relative validation here checks only that the extension matches
                    // filenameExtension.
                    if (IsValidFilePath(fileDestination, filenameExtension, PathValidation.Relative))
                    {
                        dataRepositoryFileNameDestination = fileDestination;
                        return true;
                    }
                }
            }
            catch
            {
                // IGNORED EXCEPTION
            }
            // A generic message is used when no step supplied a specific one.
            error = string.IsNullOrWhiteSpace(error) ? global::ch.AlraBex.Lantaria.Properties.Resources.Error_DataRepositoryNameInvalid : error;
            return false;
        }

        /// <summary>
        /// Checks the path and every parent. For example, "C:\data\report.txt\sub" is true when
        /// report.txt is a file. DirectoryInfo resolves relative paths against the current
        /// directory.
        /// </summary>
        private static bool IsAnAlreadyExistingFileInDirectoryPath(string directoryPath)
        {
            try
            {
                var directoryInfo = new DirectoryInfo(directoryPath);
                do
                {
                    var file = new FileInfo(directoryInfo.FullName);
                    if (file.Exists)
                    {
                        return true;
                    }

                    var curDirInfo = directoryInfo.Parent;
                    directoryInfo = curDirInfo;
                } while (directoryInfo != null);

                return false;
            }
            catch
            {
                return false;
            }
        }

        private static bool IsValidDirectoryPath(string directoryPath, PathValidation validation, bool testIfAlreadyExistingFileIsInDirectoryPath)
        {
            try
            {
                if (string.IsNullOrEmpty(directoryPath))
                {
                    return false;
                }

                // Later steps compare against the primary separator only.
                if (directoryPath.Contains(Path.AltDirectorySeparatorChar.ToString()))
                {
                    directoryPath = directoryPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                }

                try
                {
                    // Called only to see whether it throws; the result is discarded.
                    Path.GetFullPath(directoryPath);
                }
                catch
                {
                    return false;
                }

                if (validation == PathValidation.Absolute && !IsPathRooted(directoryPath))
                {
                    return false;
                }

                if (ContainsInvalidPathCharacters(directoryPath))
                {
                    return false;
                }

                // This is the only step that touches the disk, and only when requested.
                if (testIfAlreadyExistingFileIsInDirectoryPath && IsAnAlreadyExistingFileInDirectoryPath(directoryPath))
                {
                    return false;
                }

                if (!IsValidPathConvertedBackToText(directoryPath, validation))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Control characters below 32 plus six wildcard and redirect characters are invalid. ':'
        /// is not included.
        /// </summary>
        private static bool ContainsInvalidPathCharacters(string filePath)
        {
            //the normal GetInvalidFileAndPathChars is insufficient....

            var invalidCharacters = new[] { '"', '<', '>', '|', '*', '?' };

            return filePath.Any(ch => ch < 32 || invalidCharacters.Contains(ch));
        }

        /// <summary>
        /// Splits the path and recombines it; it is valid only if the result equals the input
        /// exactly. For example, "C:\a\b.txt" recombines from "C:\a", "b" and ".txt".
        /// </summary>
        private static bool IsValidPathConvertedBackToText(string path, PathValidation validation)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                {
                    return false;
                }

                var directory = Path.GetDirectoryName(path);

                // A bare root such as "C:\" or "\\srv\share" is accepted, but "C:" is not.
                if (Path.GetPathRoot(path) == path && !path.EndsWith(Path.VolumeSeparatorChar.ToString()))
                {
                    return true;
                }

                if (string.IsNullOrWhiteSpace(directory))
                {
                    return false;
                }

                var directoryRepresentsFullPath = false;

                string fileNameWithoutExtension;
                var extension = Path.GetExtension(path);

                // Without a name or extension the whole path is a directory. "C:\a\b" yields
                // directory "C:\a\b", and "C:\a\b\" keeps its trailing separator, so both compare
                // equal.
                if (string.IsNullOrWhiteSpace(fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path)) ||
                    string.IsNullOrWhiteSpace(extension))
                {
                    directoryRepresentsFullPath = true;

                    if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        directory = $"{Path.GetDirectoryName(path)}{Path.DirectorySeparatorChar}";
                    }
                    else
                    {
                        directory = Path.GetDirectoryName($"{path}{Path.DirectorySeparatorChar}");
                    }
                }
                else
                {
                    directory = Path.GetDirectoryName(path);
                }

                if (string.IsNullOrWhiteSpace(directory))
                {
                    return false;
                }

                // Drive-relative forms such as "C:x.txt" leave directory "C:" and are rejected.
                if (directory.EndsWith(Path.VolumeSeparatorChar.ToString()))
                {
                    return false;
                }

                if (validation == PathValidation.Relative)
                {
                    // Rejects a root-relative directory such as "\data" while letting "\\server"
                    // through, and rejects directories ending in "\." or "\..".
                    if (Regex.IsMatch(directory, $@"^\{Path.DirectorySeparatorChar}[^\{Path.DirectorySeparatorChar}]") ||
                        directory.EndsWith(_endSingleDotRelativePattern) ||
                        directory.EndsWith(_endDoubleDotRelativePattern))
                    {
                        return false;
                    }
                }

                var combined = directoryRepresentsFullPath ? directory : CombineExt(directory, fileNameWithoutExtension, extension);
                return combined == path;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Needs the framework's rooted check, the drive or UNC form, and IsUnc. A local drive
        /// therefore passes only while it is ready.
        /// </summary>
        private static bool IsPathRooted(string fileName)
        {
            if (Path.IsPathRooted(fileName))
            {
                if (!Regex.IsMatch(fileName, PATH_ROOTED_REGEX))
                {
                    return false;
                }

                bool isUnc;
                try
                {
                    isUnc = IsUnc(fileName);
                }
                catch (Exception)
                {
                    return false;
                }

                return isUnc;
            }

            return false;
        }

        /// <summary>
        /// An invalid placeholder gives a specific error. An empty name, or one that is only an
        /// extension like ".drd", fails without error text.
        /// </summary>
        private static bool IsValidDataRepositoryName(string dataRepositoryName, out string normalizedDataRepositoryName, out string error)
        {
            error = string.Empty;
            try
            {
                normalizedDataRepositoryName = NormalizeDataRepositoryName(dataRepositoryName, out var timestampPlaceholder, out var stampedFileName, out var isTimestampPlaceholderValid);
                if (!isTimestampPlaceholderValid)
                {
                    error = global::ch.AlraBex.Lantaria.Properties.Resources.Error_TimestampPlaceholderInvalid;
                    return false;
                }

                if (stampedFileName != null)
                {
                    normalizedDataRepositoryName = stampedFileName.GetMainStampedFileName();
                }

                if (string.IsNullOrWhiteSpace(normalizedDataRepositoryName))
                {
                    return false;
                }

                if (Path.IsPathRooted(normalizedDataRepositoryName) ||
                    normalizedDataRepositoryName.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Contains(DOT + DOT))
                {
                    return false;
                }

                return !string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(normalizedDataRepositoryName));
            }
            catch
            {
                normalizedDataRepositoryName = string.Empty;
                return false;
            }
        }

        private static bool IsValidFilePath(string fileName, string fileExtension, PathValidation pathValidation)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                if (fileName.Contains(Path.AltDirectorySeparatorChar.ToString()))
                {
                    fileName = fileName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                }

                // The file's extension is lower-cased and compared exactly, so fileExtension must
                // be lower case with its dot, such as ".drd". A null fileExtension never matches.
                if (!Path.HasExtension(fileName) || Path.GetExtension(fileName).ToLower() != fileExtension)
                {
                    return false;
                }

                if (pathValidation == PathValidation.Absolute && !IsPathRooted(fileName))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Absolute requires a rooted path; Relative accepts either but adds the relative-only
        /// rejections.
        /// </summary>
        private enum PathValidation
        {
            Absolute,
            Relative,
        }
    }
}
