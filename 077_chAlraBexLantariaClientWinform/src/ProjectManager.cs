using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Aethon.IO;
using ch.AlraBex.Lantaria.FileVersionManagement;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Winform;

using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;

/// <summary>
///     Project file betreffende publice functions en variablen
/// </summary>
public partial class ProjectManager : IDisposable
{
    protected static readonly Logger Logger = LoggerProvider.GetLogger(nameof(ProjectManager));

    /// <summary>
    /// These are entry paths inside the project archive, not file-system paths. The core project
    /// entry must be present on open. The versions entry is read and written by the version manager
    /// during conversion.
    /// </summary>
    public const string CORE_PROJECT_FILENAME = @"\Content\coreProject.xml";
    public const string VERSIONS_FILENAME = @"\Content\versions.xml";

    public const string PROJECT_EXTENSION = ch.AlraBex.Lantaria.Client.CommonConstants.VISION_PROJECT_FILE_EXT;

    private const string CONFIGURATION_FILENAME = @"\Content\configuration.xml";

    private readonly ICoreProjectManager _coreManager;

    private const string XML_ATTRIBUTE_VERSION = "Version";

    private const string XML_ELEMENT_VERSIONS = "Versions";

    public ZipFileVersionManager ZipFileVersionManager;

    private const string PROJECT_TYPE = "Project";

    public string FileName { get; set; }

    /// <summary>Geeft true als project gesaved is</summary>
    public bool Saved { get; set; }

    /// <summary>Geeft true als project in mode ReadOnly is</summary>
    public bool ReadOnly { get; private set; }

    public bool ProjectOpened => _coreManager.IsProjectOpened;

    public ZipArchive Archive { get; set; }

    protected Stream PackageFileStream;

    /// <summary>
    ///     Constructs the project manager object
    /// </summary>
    /// <param name="coreManager">Manager for core project instance.</param>
    /// <exception cref="ArgumentNullException">If <paramref name="coreManager" /> is <see langword="null" />.</exception>
    public ProjectManager(ICoreProjectManager coreManager)
    {
        _coreManager = coreManager ?? throw new ArgumentNullException(nameof(coreManager));
        // This must run after _coreManager is assigned, because package registration reads its
        // PackageInformation.
        InitializeZipFileVersionManager();
    }

    /// <summary>
    ///     Creates a new project using the <see cref="ICoreProjectManager" /> .
    /// </summary>
    public void CreateNew()
    {
        _coreManager.CreateNewProject();
    }

    /// <summary>
    ///     Creates a new project with the given name using the <see cref="ICoreProjectManager" /> .
    /// </summary>
    public void CreateNew(string projectName)
    {
        _coreManager.CreateNewProject(projectName);
    }

    /// <summary>
    ///     Opens an archive.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    /// <param name="create">
    ///     If <see langword="true" />, <paramref name="fileName" /> shall specify a file that does not exist and the
    ///     archive file will be created; otherwise, <paramref name="fileName" /> shall specify an existing file.
    /// </param>
    /// <param name="openInReadonlyMode">if set to <c>true</c> [open in readonly mode].</param>
    /// <param name="packageFileStream">The stream being used by zip file.</param>
    /// <param name="isReadonly">If <see langword="true" />, <paramref name="fileName" /> is not writeable.</param>
    /// <returns>
    ///     An instance of <see cref="ZipArchive" /> class.
    /// </returns>
    /// <exception cref="ArgumentNullException"><paramref name="fileName" /> is <see langword="null" />.</exception>
    /// <exception cref="ArgumentException"><paramref name="fileName" /> refers to an empty file.</exception>
    /// <exception cref="FileNotFoundException">File cannot be accessed.</exception>
    /// <exception cref="FileFormatException">
    ///     <paramref name="fileName" /> refers to an existing file which is not a valid
    ///     archive.
    /// </exception>
    public static ZipArchive OpenArchive(string fileName, bool create, bool openInReadonlyMode, out Stream packageFileStream, out bool isReadonly)
    {
        if (fileName == null)
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        // Assigned up front so that the early return for a read-only file hands back a null
        // stream.
        packageFileStream = null;
#pragma warning disable S1481
        // With create, OpenOrCreate reuses an existing file instead of truncating it.
        FileMode mode = create ? FileMode.OpenOrCreate : FileMode.Open;
#pragma warning restore S1481

        try
        {
            //zip file opening
            isReadonly = false;
            FileInfo info = new FileInfo(fileName);
            if (info.Exists)
            {
                isReadonly = info.IsReadOnly;
                // An existing read-only file that the caller will not accept in read-only mode
                // returns null without opening a stream. The caller sees this through isReadonly
                // being true.
                if (isReadonly && openInReadonlyMode == false)
                {
                    return null;
                }
            }
            else if (create == false)
            {
                // This is neither an IOException nor a FileFormatException, so the outer catch
                // rethrows it as a FileFormatException.
                throw new ArgumentException("Archive file does not exist", nameof(fileName));
            }
            else
            {
                //if create is true, take value for isReadonly from function parameters
                isReadonly = openInReadonlyMode;
            }

            // Read-only mode shares ReadWrite, so other processes may keep writing the file. Write
            // mode shares only Read, so while the file is open no other process can write, move or
            // delete it.
            packageFileStream = openInReadonlyMode
                ? new SafeFinalizerFileStream(fileName, mode, FileAccess.Read, FileShare.ReadWrite)
                : new SafeFinalizerFileStream(fileName, mode, FileAccess.ReadWrite, FileShare.Read);
            try
            {
                // Keep leaves the stream open when the archive closes. The caller owns the stream
                // through packageFileStream and must close it after the archive.
                ZipArchive file = new ZipArchive(packageFileStream, ArchiveStreamCloseMode.Keep) { CompressionLevel = 0 };
                return file;
            }
            catch (ZipException file)
            {
                // The archive never took the stream, so it is closed here. The IOException then
                // passes the outer catch unchanged.
                packageFileStream.Close();
                throw new IOException(file.Message);
            }
        }
        catch (IOException)
        {
            throw;
        }
        catch (FileFormatException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Any other failure, such as denied access, surfaces as FileFormatException with the
            // localized read error.
            throw new FileFormatException(Resources.ERROR_READPROJECTCORE_MESSAGE, ex);
        }
    }

    /// <summary>
    ///     Extracts the core project file from the package.
    /// </summary>
    /// <param name="package">The zip archive</param>
    /// <param name="stream">Opened stream the be opened for reading</param>
    /// <exception cref="ArgumentNullException"><paramref name="package" /> is <see langword="null" />.</exception>
    /// <exception cref="FileFormatException">
    ///     Core project file does not exist in <paramref name="package" /> or core project
    ///     file cannot be opened.
    /// </exception>
    public static void ExtractCoreProjectFile(ZipArchive package, out Stream stream)
    {
        if (package == null)
        {
            throw new ArgumentNullException(nameof(package));
        }

        if (!ArchiveHelper.TryExtractFile(package, CORE_PROJECT_FILENAME, out stream))
        {
            throw new FileFormatException(Resources.ERROR_PROJECT_DOES_NOT_CONTAIN_CORE_PROJECT);
        }
    }

    /// <summary>
    ///     Tries to open an project.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    /// <param name="nonCriticalError">The non critical error.</param>
    /// <returns>True if the projecte was successfully opened and false otherwise.</returns>
    public bool TryOpen(string fileName, StringBuilder nonCriticalError)
    {
        // An empty name is also rejected with ArgumentNullException.
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        if (nonCriticalError == null)
        {
            throw new ArgumentNullException(nameof(nonCriticalError));
        }

        // For a read-only file, Archive and PackageFileStream become null and the method returns
        // false without touching the core project.
        Archive = OpenArchive(fileName, false, false, out PackageFileStream, out var isReadonly);

        if (isReadonly)
        {
            return false;
        }

        try
        {
            return Open(fileName, nonCriticalError);
        }
        catch (Exception)
        {
            // Releases the archive, the file stream and the core project, so a failed open leaves
            // no half-opened state behind.
            Close();
            throw;
        }
    }

    /// <summary>
    ///     Opens a project.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    /// <param name="nonCriticalError">The non critical error.</param>
    /// <returns>True if the projecte was successfully parsed and false otherwise.</returns>
    public virtual bool Open(string fileName, StringBuilder nonCriticalError)
    {
        // The configuration entry is optional. When it is missing or unreadable, the previous
        // Configurations stay in place rather than being cleared.
        if (ArchiveHelper.TryExtractFile(Archive, CONFIGURATION_FILENAME, out var stream))
        {
            if (TryReadConfigurations(stream, out var configurationCollection))
            {
                _coreManager.Configurations = configurationCollection;
            }

            stream.Dispose();
        }
        else
        {
            Logger.Warning("Configuration does not exist in project !");
        }

        // Throws FileFormatException when the core entry is missing, which TryOpen answers with a
        // full Close.
        ExtractCoreProjectFile(Archive, out var coreProject);

        _coreManager.OpenProject(coreProject, fileName);
        // OpenProject must have finished reading the stream, because it is disposed right after.
        // The project name then comes from the file name, so C:\Projects\Plant A.vmz becomes Plant
        // A whatever name is stored inside.
        coreProject.Dispose();
        //set project name from file name
        _coreManager.SetProjectName(Path.GetFileNameWithoutExtension(fileName));

        FileName = fileName;
        Saved = true;
        return true;
    }


    /// <summary>
    ///     Creates a read only copy of a project and returns its file name.
    ///     If more instances of the same project are already opened ReadOnly,
    ///     then suffix _x is added to its name to avoid duplicate file names in Temp.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    /// <returns></returns>
    public string CreateReadOnlyCopy(string fileName)
    {
        try
        {
            // The copy goes to the temp folder as <name>.bak. When that name is taken, a counter
            // follows it: Plant.vmz.bak, then Plant.vmz.bak_1, Plant.vmz.bak_2.
            FileInfo fileInfoSource = new FileInfo(fileName);

            //copy of project in temporary directory for user recovery
            string tempCopyFileName = Path.Combine(Path.GetTempPath(), fileInfoSource.Name + ".bak");
            string fileNameUnique = tempCopyFileName;

            int i = 1;
            while (File.Exists(fileNameUnique))
            {
                fileNameUnique = tempCopyFileName + "_" + i;
                i++;
            }

            tempCopyFileName = fileNameUnique;
            File.Copy(fileName, tempCopyFileName, true);

            FileAttributes attr = File.GetAttributes(tempCopyFileName);

            //clear the read-only attribute of the copy, rest unchanged
            attr &= (~FileAttributes.ReadOnly);
            // File.Copy carries the read-only attribute over from the source. OpenArchive refuses
            // a read-only file unless asked for read-only mode, so the copy must be made writable.
            File.SetAttributes(tempCopyFileName, attr);
            // This marks the session as read-only even though the copy itself is writable. Close
            // and SaveAs reset it.
            ReadOnly = true;

            return tempCopyFileName;
        }
        catch (IOException)
        {
            throw;
        }
        catch (FileFormatException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // Same mapping as OpenArchive: IO and format errors pass through, and everything else
            // becomes FileFormatException.
            throw new FileFormatException(Resources.ERROR_PROJECT_CANNOT_CREATE_READON_COPY, ex);
        }
    }

    /// <summary>
    ///     Determines whether [is read only] [the specified file name].
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>
    ///     <c>true</c> if [is read only] [the specified file name]; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsReadOnly(string fileName)
    {
        FileInfo fileInfo = new FileInfo(fileName);

        // A missing file counts as not read-only.
        return fileInfo.Exists && fileInfo.IsReadOnly;
    }

    /// <summary>
    ///     Closes this project.
    /// </summary>
    public void Close()
    {
        // The core project is closed before the archive that backs it. Saved and ReadOnly are
        // reset only if both steps complete without throwing.
        FileName = string.Empty;
        _coreManager.CloseProject();
        CloseArchive();

        Saved = false;
        ReadOnly = false;
    }


    /// <summary>
    ///     Saves the project under the specified file name.
    /// </summary>
    /// <param name="fileName">Name of file.</param>
    /// <exception cref="ArgumentNullException"><paramref name="fileName" /> is <see langword="null" />.</exception>
    /// <exception cref="ArgumentException"><paramref name="fileName" /> contains an invalid character.</exception>
    /// <exception cref="DirectoryNotFoundException">The specified directory of <paramref name="fileName" /> is not found.</exception>
    /// <exception cref="NotSupportedException"><paramref name="fileName" /> refers to a non-file device.</exception>
    /// <exception cref="FileFormatException">Error during creation or conversion of zip archive.</exception>
    public void SaveAs(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            // An empty name is rejected the same way as null.
            throw new ArgumentNullException(nameof(fileName));
        }

        // if new filename then close archive and open the new one
        if (FileName != fileName)
        {
            // This branch runs when the names differ by ordinal, case-sensitive comparison, so a
            // path that differs only in letter case is also reopened. With the same name, the open
            // archive is saved in place. The old file's stream is released before the new one is
            // opened.
            CloseArchive();
            // Open or create the archive file
            try
            {
                string path = Path.GetDirectoryName(fileName);

                if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // create is true, so an existing file at the target is opened and written into
                // rather than replaced.
                Archive = OpenArchive(fileName, true, false, out PackageFileStream, out _);
            }
            catch (FileFormatException fileFormatException)
            {
                Logger.Warning(fileFormatException, "Convert project to new version got exception");
                // A target that fails to open this way is deleted and created again. A failure of
                // this second attempt propagates.
                File.Delete(fileName);
                Archive = OpenArchive(fileName, true, false, out PackageFileStream, out _);
            }
        }

        FileName = fileName;
        // FileName and the core manager's path are updated before Save writes into the archive.
        _coreManager.SetProjectFileName(fileName);
        //save modified date
        Save();
        //set project name from file name
        _coreManager.SetProjectName(Path.GetFileNameWithoutExtension(fileName));

        Saved = true;
        ReadOnly = false;
    }

    /// <summary>
    ///     Renames the project to the specified file name.
    /// </summary>
    /// <param name="newFileName">New name of file.</param>
    /// <exception cref="DirectoryNotFoundException">The specified directory of <paramref name="newFileName" /> is not found.</exception>
    /// <exception cref="ArgumentNullException"><paramref name="newFileName" /> is <see langword="null" />.</exception>
    /// <exception cref="NotSupportedException"><paramref name="newFileName" /> refers to a non-file device.</exception>
    /// <exception cref="ArgumentException">
    ///     <paramref name="newFileName" /> contains an invalid character or does not contain an
    ///     extension.
    /// </exception>
    public void Rename(string newFileName)
    {
        CloseArchive();
        // The archive holds the file with FileShare.Read, so it must be closed before the move.
        // File.Move throws if newFileName already exists; the archive then stays closed and
        // Archive is null.
        File.Move(FileName, newFileName);
        FileName = newFileName;
        Archive = OpenArchive(newFileName, false, false, out PackageFileStream, out _);
    }

    /// <summary>
    ///     Releases unmanaged and - optionally - managed resources
    /// </summary>
    public void Dispose()
    {
        try
        {
            // IsDisposed is checked so that an archive closed elsewhere is not closed twice.
            if (Archive?.IsDisposed == false)
            {
                Archive?.Close();
            }

            // The stream is disposed separately because the archive was opened with
            // ArchiveStreamCloseMode.Keep.
            PackageFileStream?.Dispose();
            PackageFileStream = null;
        }
        catch (Exception ex)
        {
            // Failures are logged and swallowed, so Dispose never throws.
            Logger.Error(ex, "Problem during disposing the project manager");
        }
    }

    /// <summary>
    ///     Initialize project zip file version manager.
    /// </summary>
    private void InitializeZipFileVersionManager()
    {
        // Check existing zip file version manager.
        if (FileVersionManagerProvider.Instance.GetFileVersionManager(ZipFileVersionManager.FileVersionManagerName) is not ZipFileVersionManager zipFileVersionManager)
        {
            // This is only useful in unit testing. Normally the manager already exists.
            ZipFileVersionManager = new ZipFileVersionManager();
            // The version manager is registered process-wide under one name. Only the instance
            // that registers it feeds in this core manager's packages; later instances reuse it
            // unchanged.
            FileVersionManagerProvider.Instance.Register(ZipFileVersionManager.FileVersionManagerName, ZipFileVersionManager);

            InitializePackages(ZipFileVersionManager);
        }
        else
        {
            ZipFileVersionManager = zipFileVersionManager;
        }
    }

    /// <summary>
    ///     Initialize packages to file version manager.
    /// </summary>
    /// <param name="fileVersionManager">Project version manager.</param>
    private void InitializePackages(FileVersionManager fileVersionManager)
    {
        foreach (PackageInformation packageInformation in _coreManager.PackageInformation)
        {
            // Each package's converters are added between BeginPackageInitialization and
            // EndPackageInitialization for that package.
            fileVersionManager.BeginPackageInitialization(packageInformation.PackageName, packageInformation.FileVersion);
            foreach (IFileVersionConverter converter in packageInformation.FileVersionConverters)
            {
                fileVersionManager.AddConverter(packageInformation.PackageName, converter);
            }

            fileVersionManager.EndPackageInitialization(packageInformation.PackageName);
        }
    }

    /// <summary>
    ///     Saves the project version to the zip archive.
    /// </summary>
    /// <param name="stream">Zip archived file stream.</param>
    private void SaveVersion(Stream stream)
    {
        // Create new xml writer (The super complicated way) and write out the version for each package.
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
        using XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);
        xmlWriter.WriteStartDocument();
        xmlWriter.WriteStartElement(XML_ELEMENT_VERSIONS);

        // write the version for each package
        foreach (KeyValuePair<string, Version> packageVersion in ZipFileVersionManager.PackagesVersion)
        {
            xmlWriter.WriteStartElement(packageVersion.Key);
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_VERSION, packageVersion.Value.ToString(2));
            xmlWriter.WriteEndElement();
        }

        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
        // Close leaves the target stream open, because XmlWriterSettings.CloseOutput is false by
        // default.
        xmlWriter.Close();
    }


    /// <summary>
    ///     Closes the archive.
    /// </summary>
    private void CloseArchive()
    {
        try
        {
            // The archive closes first, then the stream. With ArchiveStreamCloseMode.Keep the
            // archive does not close the stream itself.
            Archive?.Close();
            Archive = null;


            if (PackageFileStream != null)
            {
                PackageFileStream.Close();
                PackageFileStream.Dispose();
                PackageFileStream = null;
            }
        }
        catch (ObjectDisposedException) //already closed, we don't care
        {
        }
    }

    /// <summary>
    ///     Saves the configuration to package.
    /// </summary>
    private void SaveConfigurationToPackage()
    {
        using (SmallBlockMemoryStream memoryStream = new SmallBlockMemoryStream())
        {
            // When there are no configurations or saving them fails, an existing configuration
            // entry is removed so that a stale one is not loaded on the next open.
            if (SaveConfiguration(memoryStream))
            {
                ArchiveHelper.AddFile(Archive, memoryStream, CONFIGURATION_FILENAME);
            }
            else if (Archive.FileExists(CONFIGURATION_FILENAME))
            {
                Archive.DeleteFile(CONFIGURATION_FILENAME);
            }
        }
    }

    /// <summary>
    /// The whole content is buffered in memory before it is added to the archive under fileName.
    /// Archive must be open.
    /// </summary>
    internal void SaveStreamToPackage(Action<Stream> saveAction, string fileName)
    {
        using (SmallBlockMemoryStream memoryStream = new SmallBlockMemoryStream())
        {
            saveAction(memoryStream);
            //copy from stream to Package archive
            ArchiveHelper.AddFile(Archive, memoryStream, fileName);
        }
    }

    /// <summary>
    ///     Creates a backup file.
    /// </summary>
    /// <param name="fileNameFrom">Name of the file name from.</param>
    /// <param name="fileNameTo">Name of the file name to.</param>
    public static void CreateBackupFile(string fileNameFrom, string fileNameTo)
    {
        // Overwrites an existing target file.
        File.Copy(fileNameFrom, fileNameTo, true);
    }

    /// <summary>
    ///     Converts the project to the latest version.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    public void ConvertProject(string fileName)
    {
        // Convert project in the temp file.
        if (ZipFileVersionManager != null)
        {
            using ZipArchive zipArchive = new ZipArchive(fileName, ArchiveOpenMode.Open);
            // The file is opened by path as a separate archive, so it must not be the file this
            // manager holds open for writing, which shares only Read. Nothing happens when
            // ZipFileVersionManager is null.
            ZipFileVersionManager.ConvertToLatestVersion(zipArchive, CORE_PROJECT_FILENAME, VERSIONS_FILENAME);
        }
    }

    /// <summary>
    ///     Attempts to read the configurations.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <param name="configurationCollection">The configuration collection.</param>
    /// <returns></returns>
    public static bool TryReadConfigurations(Stream stream, out ConfigurationCollection configurationCollection)
    {
        bool read;
        try
        {
            // This method never throws. Load errors are logged, and a null result also counts as
            // failure.
            configurationCollection = ClientPersistence.PersistanceManager.Load<ConfigurationCollection>(stream, out _, true, true);
            read = configurationCollection != null;
        }
        catch (Exception e)
        {
            Logger.Error(e, "An Exception occurred while loading the configurations of current project");
            configurationCollection = null;
            read = false;
        }

        return read;
    }

    /// <summary>
    ///     Saves the configuration.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <returns></returns>
    private bool SaveConfiguration(Stream stream)
    {
        try
        {
            // Returns false both when there are no configurations and when saving throws. Either
            // way, SaveConfigurationToPackage then drops the stored entry.
            ConfigurationCollection configurationCollection = _coreManager.Configurations;
            if (configurationCollection != null)
            {
                ClientPersistence.PersistanceManager.Save(stream, configurationCollection, true, null, null);
                return true;
            }

            return false;
        }
        catch (Exception e)
        {
            Logger.Error(e, "An Exception occurred while saving the configurations of current project");
            return false;
        }
    }
}
