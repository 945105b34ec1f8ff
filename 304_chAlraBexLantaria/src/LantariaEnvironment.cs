/*
 * Resolves well-known folders and files, reads and writes values under one local machine registry
 * key, and reports the running software version. Callers go through the shared Instance, which
 * ReplaceWithCustomLantariaEnvironment can swap for a subclass whose overrides of the virtual
 * members then take effect. GetFolder builds most paths from an operating system folder plus a
 * fixed subpath. Installation-relative folders start from the entry assembly's directory and fall
 * back to registry values. GetFile and the documentation and firmware folders call back into
 * GetFolder, so a change to the Installation case flows through to all of them. Paths are only
 * built here, never created or checked for existence.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Microsoft.Win32;

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Get and set environment information relative to the LANTARIA environment.
/// This class` properties get replaced depending on the context that uses it. The context can be: Configurator, CymeDor CM-Bench, CymeDor SystemManager.
/// </summary>
public partial class LantariaEnvironment
{
    #region Subclasses

    public enum SpecialFolder
    {
        /// <summary>
        /// The folder in which the application is installed.
        /// </summary>
        Installation,

        /// <summary>
        /// The Bin folder within the installation folder.
        /// </summary>
        Bin,
        
        /// <summary>
        /// The folder where the user stores their settings.
        /// Typically %appdata%.
        /// </summary>
        UserApplicationData,

        /// <summary>
        /// The folder where the user can store data visibleTo every user.
        /// Typically %programdata%.
        /// </summary>
        CommonApplicationData,

        /// <summary>
        /// The root folder of the CymeDor data.
        /// This folder is only used by the Configurator tool.
        /// </summary>
        CymeDorData,

        /// <summary>
        /// The folder where the user can store temporary data. This
        /// folder gets cleaned when the operating system restarts.
        /// </summary>
        CommonTemporary,

        /// <summary>
        /// The DataSheets folder containing all dat sheets, e.g. measurement chains instruction manuals, in different languages.
        /// </summary>
        DocumentationDataSheets,

        /// <summary>
        /// Resolved as SUBFOLDER_PATTERN under the per-user local application data folder.
        /// </summary>
        LocalUserApplicationData,

        /// <summary>
        /// Resolved as the Projects subfolder of SUBFOLDER_PATTERN under the user's documents
        /// folder.
        /// </summary>
        Projects,

        /// <summary>
        /// Same base as Projects, with the Configurations subfolder.
        /// </summary>
        MyConfigurations,

        /// <summary>
        /// Same base as Projects, with the Filter Options subfolder.
        /// </summary>
        FilterOptions,

        /// <summary>
        /// The SUBFOLDER_PATTERN folder under the user's documents, which is the parent of the
        /// three folders above.
        /// </summary>
        DocumentsLANTARIAUser,

        /// <summary>
        /// Resolved as Firmware\Cards below the installation folder.
        /// </summary>
        Firmware,

        /// <summary>
        /// The user's desktop directory, with no subfolder added.
        /// </summary>
        Desktop
    }

    public enum SpecialFile
    {
        /// <summary>
        /// The software's online help file.
        /// </summary>
        HelpFile,

        /// <summary>
        /// DataSheet.pdf inside the DocumentationDataSheets folder.
        /// </summary>
        DataSheetPdf,

        /// <summary>
        /// VisionUserManual.pdf in the parent of the DocumentationDataSheets folder, which is the
        /// Documentation folder.
        /// </summary>
        VisionUserManualPdf
    }

    #endregion

    #region Constants

    /// <summary>
    /// Relative path appended to several operating system folders, so it contains a path separator
    /// and yields two nested folders.
    /// </summary>
    private const string SUBFOLDER_PATTERN = @"Obvidor\CymeDor";
    private const string BIN_SUBFOLDER = "Bin";
    private const string ONLINE_HELP_SUB_FOLDER = "Online Help";
    private const string ONLINE_HELP_FILE = "CymeDor.chm";
    private const string DATA_SHEET_FILE = "DataSheet.pdf";
    private const string VISION_USER_MANUAL_FILE = "VisionUserManual.pdf";
    /// <summary>
    /// Subkey of the local machine hive that every registry read and write in this class uses.
    /// </summary>
    private const string REGISTRY_KEY_FORMAT = @"SOFTWARE\Obvidor\CymeDor";
    private const string REGISTRY_INSTALL_GUID = "InstallGuid";
    private const string REGISTRY_CYMEDOR_DATA = "DataDir";
    private const string DOCUMENTATION_SUBFOLDER = "Documentation";
    private const string DOCUMENTATION_DATASHEETS_SUBFOLDER = "DataSheets";
    private const string OTHER_SETUP_FILES_SUBFOLDER = "OtherSetupFiles";
    public const string OpcUaNamespaceUri = "http://www.opcfoundation.org/UA/units/un/unece";
    public const string DefaultLantariaNamespaceUri = "http://vendor.example/Lantaria";
    private const string PROJECTS_SUBFOLDER = "Projects";
    private const string CONFIGURATIONS_SUBFOLDER = "Configurations";
    private const string FILTER_OPTIONS_SUBFOLDER = "Filter Options";
    private const string FIRMWARE_SUBFOLDER = "Firmware";
    private const string FIRMWARE_CARDS_SUBFOLDER = "Cards";

    /// <summary>
    /// Offered as a default data location; GetFolder does not fall back to it when the registry
    /// value is missing.
    /// </summary>
    public const string DEFAULT_CYMEDOR_DATA_PATH = @"C:\CymeDor Data\";

    /// <summary>
    /// Wildcard file-name patterns for matching assemblies by name.
    /// </summary>
    public const string DLL_FILTER_DATA_INTERFACES = "Lantaria.Client.DataInterfaces*.dll";
    public const string DLL_FILTER_CONFIGURATOR = "LantariaConfigurator.*.dll";
    public const string DLL_FILTER_DATA_MANAGEMENT = "Lantaria.DataManagement*.dll";

    public const string DLL_FILTER_DATA_MANAGEMENT_WINFORM = "Lantaria.DataManagement*.Winform.dll";
    public const string DLL_FILTER_DATA_REPOSITORIES = "Lantaria.DataRepository*.dll";
    public const string DLL_FILTER_VISION = "Lantaria.Vision*.dll";
    public const string DLL_FILTER_VISION_WINFORM = "Lantaria.Vision.Winform*.dll";
    public const string DLL_FILTER_PLOTS = "Lantaria.Client.Plot*.dll";
    public const string DLL_FILTER_PLOTS_WINFORM = "Lantaria.Client.Plot.Winform*.dll";
    public const string DLL_FILTER_MIMIC = "ObvaFen.Mimic*.dll";
    public const string DLL_FILTER_SCOPE = "Lantaria.Scope.Core*.dll";
    public const string DLL_FILTER_SCOPE_WINFORM = "Lantaria.Scope.Winform*.dll";
    public const string DLL_FILTER_SYSTEM_MANAGER = "RalvaNex*.dll";
    public const string DLL_FILTER_DATA_REPOSITORY_DATABASE = @"Lantaria.DataRepository.Database*.dll";
    public const string DLL_FILTER_DATA_REPOSITORY_HD = @"Lantaria.DataRepository.Hd*.dll";

    public const string DLL_FILTER_TO_CM_ADAPTER = "Lantaria.*ToCmAdapter.dll";
    public const string DLL_FILTER_TO_HYDRO_ADAPTER = "Lantaria.*ToHydro.dll";

    /// <summary>
    /// Unlike the single patterns above, this holds several patterns joined by semicolons.
    /// </summary>
    public const string DLL_FILTER_LICENSING = "*Common.dll;lantaria.dms.dll;lantaria.xmc.dll;lantaria.modbus.dll";

    #endregion

    #region Static members

    /// <summary>
    /// Every later read of Instance returns the supplied object and its overrides; the attribute
    /// tells nullable analysis that Instance is set after the call.
    /// </summary>
    [MemberNotNull(nameof(Instance))]
    public static void ReplaceWithCustomLantariaEnvironment(LantariaEnvironment lantariaEnvironment)
    {
        Instance = lantariaEnvironment;
    }
    #endregion

    #region Own members

    /// <summary>
    /// The logger name evaluates to ch.AlraBex.Lantaria, because nameof on each namespace part
    /// yields only that part.
    /// </summary>
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(ch) + "." + nameof(AlraBex) + "." + nameof(Lantaria));

    /// <summary>
    /// Created eagerly with the base behavior and used until it is replaced.
    /// </summary>
    public static LantariaEnvironment Instance { get; private set; } = new LantariaEnvironment();
    #endregion

    #region Public methods and properties

    /// <summary>
    /// Both version properties call GetVersion on every read and keep only one of its outputs, so
    /// each read rescans the loaded assemblies.
    /// </summary>
    public virtual string InformationalVersion
    {
        get
        {
            GetVersion(out _, out var informationalVersion);
            return informationalVersion;
        }
    }

    public virtual System.Version SoftwareVersion
    {
        get
        {
            GetVersion(out var fileVersion, out _);
            return fileVersion;
        }
    }

    /// <summary>
    /// Delegates to ReferenceClockMonitor, whereas NowLocal reads the machine's local clock
    /// directly, so the two can differ.
    /// </summary>
    public virtual DateTime Now => ReferenceClockMonitor.Instance.Now;
    public virtual DateTime NowLocal => DateTime.Now;

    public bool Is64Process()
    {
        // Pointer size is 8 bytes only in a 64-bit process.
        return IntPtr.Size == 8;
    }

    public virtual string? GetFolderPath(SpecialFolder folder, string? defaultValue = null)
    {
        // defaultValue is returned only when GetFolder yields null, for example when a registry
        // value is missing or a path is invalid.
        return GetFolder(folder)?.FullName ?? defaultValue;
    }

    public virtual DirectoryInfo? GetFolder(SpecialFolder folder)
    {
        // Most cases catch ArgumentException and PathTooLongException from the DirectoryInfo
        // constructor, log them and leave result null, so callers see a missing folder rather than
        // an exception.
        DirectoryInfo? result = null;

        switch (folder)
        {
        case SpecialFolder.Bin:
            // Prefers the entry assembly's directory; the REGISTRY_INSTALL_GUID registry value
            // combined with Bin is used only when that lookup returns null.
            result = GetBinDirectory();
            if (result == null)
            {
                string? value = GetRegistryValue(REGISTRY_INSTALL_GUID);
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        result = new(System.IO.Path.Combine(value, BIN_SUBFOLDER));
                    }
                    catch (ArgumentException ex)
                    {
                        _logger.Error(ex);
                    }
                    catch (PathTooLongException ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
            break;
        case SpecialFolder.Installation:
            // The installation folder is the parent of the Bin folder when that resolves;
            // otherwise the REGISTRY_INSTALL_GUID registry value is taken as the folder itself,
            // without appending Bin.
            var binFolder = GetBinDirectory();
            if (binFolder != null)
            {
                result = binFolder.Parent;
            }
            else
            {
                try
                {
                    string? value = GetRegistryValue(REGISTRY_INSTALL_GUID);
                    if (!string.IsNullOrEmpty(value))
                    {
                        result = new(value);
                    }
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.UserApplicationData:
            // Roaming per-user application data; an empty system path leaves result null.
            string? value2 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!string.IsNullOrEmpty(value2))
            {
                try
                {
                    result = new(System.IO.Path.Combine(value2, SUBFOLDER_PATTERN));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.CommonApplicationData:
            string? value3 = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (!string.IsNullOrEmpty(value3))
            {
                try
                {
                    result = new(System.IO.Path.Combine(value3, SUBFOLDER_PATTERN));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.CymeDorData:
            try
            {
                // SetCymeDorDataFolder writes this same registry value.
                string? value = GetRegistryValue(REGISTRY_CYMEDOR_DATA);
                if (!string.IsNullOrEmpty(value))
                {
                    result = new(value);
                }
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex);
            }
            catch (PathTooLongException ex)
            {
                _logger.Error(ex);
            }
            break;
        case SpecialFolder.CommonTemporary:
            var tmp = System.IO.Path.GetTempPath();
            if (!string.IsNullOrEmpty(tmp))
            {
                try
                {
                    result = new DirectoryInfo(System.IO.Path.Combine(tmp, SUBFOLDER_PATTERN));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.DocumentationDataSheets:
            // This recursive call follows the Installation fallback chain, so a Bin folder at
            // <install>\Bin gives <install>\Documentation\DataSheets.
            var installationFolder = GetFolder(SpecialFolder.Installation);
            if (installationFolder != null)
            {
                try
                {
                    result = new(System.IO.Path.Combine(installationFolder.FullName, DOCUMENTATION_SUBFOLDER, DOCUMENTATION_DATASHEETS_SUBFOLDER));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.Firmware:
            // Same base as DocumentationDataSheets, giving <install>\Firmware\Cards.
            var installationFolder2 = GetFolder(SpecialFolder.Installation);
            if (installationFolder2 != null)
            {
                result = new(System.IO.Path.Combine(installationFolder2.FullName, FIRMWARE_SUBFOLDER, FIRMWARE_CARDS_SUBFOLDER));
            }
            break;
        case SpecialFolder.LocalUserApplicationData:
            string? value4 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (!string.IsNullOrEmpty(value4))
            {
                try
                {
                    result = new(System.IO.Path.Combine(value4, SUBFOLDER_PATTERN));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.Projects:
        case SpecialFolder.MyConfigurations:
        case SpecialFolder.FilterOptions:
        case SpecialFolder.DocumentsLANTARIAUser:
            string? value5 = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (!string.IsNullOrEmpty(value5))
            {
                try
                {
                    // DocumentsLANTARIAUser stops at SUBFOLDER_PATTERN. The others add one
                    // subfolder: the nested condition picks Projects, then Configurations, and
                    // FilterOptions takes the last branch.
                    result = folder == SpecialFolder.DocumentsLANTARIAUser ? new(System.IO.Path.Combine(value5, SUBFOLDER_PATTERN)) : new(System.IO.Path.Combine(value5, SUBFOLDER_PATTERN, folder == SpecialFolder.Projects ? PROJECTS_SUBFOLDER : folder == SpecialFolder.MyConfigurations ? CONFIGURATIONS_SUBFOLDER : FILTER_OPTIONS_SUBFOLDER));
                }
                catch (ArgumentException ex)
                {
                    _logger.Error(ex);
                }
                catch (PathTooLongException ex)
                {
                    _logger.Error(ex);
                }
            }
            break;
        case SpecialFolder.Desktop:
            result = new(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            break;
        default:
            // Every named member is handled above, so only integer values cast to the enum outside
            // its members reach this.
            throw new NotSupportedException();
        }

        return result;
    }

    public virtual void SetCymeDorDataFolder(DirectoryInfo folder)
    {
        // Stores the full path as a string value and throws InvalidOperationException when the key
        // cannot be opened or created.
        SetRegistryStringValue(REGISTRY_CYMEDOR_DATA, folder.FullName);
    }

    public virtual string GetInstallGuid()
    {
        // Reads the stored id and normalizes it, writing it back whenever it changes so later
        // calls return the same text.
        string? result = GetRegistryValue(REGISTRY_INSTALL_GUID);
        if (string.IsNullOrEmpty(result))
        {
            // With no stored id, a new GUID's 36-character text loses its 4 dashes, leaving 32 hex
            // digits, and is saved.
            result = Guid.NewGuid().ToString().Replace("-", "");
            SetInstallGuid(result);
        }
        else if (result.Contains('-'))
        {
            // A stored dashed id keeps its digits, drops its dashes and is rewritten, so this
            // branch runs at most once per stored value.
            result = result.Replace("-", ""); //all new versions create a GUID without - characters
            SetInstallGuid(result);
        }

        return result;
    }

    public virtual string? GetFilePath(SpecialFile file)
    {
        // Null when GetFile cannot locate the base folder.
        return GetFile(file)?.FullName;
    }

    public virtual FileInfo? GetFile(SpecialFile file)
    {
        FileInfo? result = null;
        switch (file)
        {
        case SpecialFile.HelpFile:
            // The help file path is built from the Bin folder's parent only, without the registry
            // fallback that GetFolder uses.
            var binFolder = GetBinDirectory();
            if (binFolder?.Parent != null)
            {
                result = new FileInfo($@"{binFolder.Parent.FullName}\Online Help\CymeDor.chm");
            }
            break;
        case SpecialFile.DataSheetPdf:
            var dataSheetsFolder = GetFolder(SpecialFolder.DocumentationDataSheets);
            if (dataSheetsFolder != null)
            {
                result = new FileInfo(System.IO.Path.Combine(dataSheetsFolder.FullName, DATA_SHEET_FILE));
            }
            break;
        case SpecialFile.VisionUserManualPdf:
            // The parent of the DataSheets folder is the Documentation folder.
            var documentationFolder = GetFolder(SpecialFolder.DocumentationDataSheets)?.Parent;
            if (documentationFolder != null)
            {
                result = new FileInfo(System.IO.Path.Combine(documentationFolder.FullName, VISION_USER_MANUAL_FILE));
            }
            break;
        default:
            throw new NotSupportedException();
        }
        return result;
    }

    /// <summary>
    /// Scans every loaded assembly whose product is AlraBex CymeDor and keeps the highest file
    /// version with its informational version; both stay 0.0 when none match.
    /// </summary>
    public virtual void GetVersion(out System.Version fileVersion, out string informationalVersion)
    {
        fileVersion = new System.Version();
        informationalVersion = fileVersion.ToString();

        // The result depends on which assemblies are loaded in the current AppDomain when this
        // runs.
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            try
            {
                bool isProductOk = false;
                // Only an exact, case-sensitive match with the fixed product string selects the
                // assembly.
                foreach (AssemblyProductAttribute attribute in assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false))
                {
                    if (attribute.Product == "AlraBex CymeDor")
                    {
                        isProductOk = true;
                        break;
                    }
                }

                if (isProductOk)
                {
                    //via reflection because this func is used in several different frameworks (NF/WPF and Winforms) and DLLs.
                    foreach (AssemblyFileVersionAttribute attribute in assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false))
                    {
                        System.Version thisVersion = new System.Version(attribute.Version);
                        if (thisVersion > fileVersion)
                        {
                            fileVersion = thisVersion;

                            var informationalAttributes = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false).Cast<AssemblyInformationalVersionAttribute>().ToArray();
                            // The informational version comes from the same assembly as the
                            // winning file version, or is the file version text when that assembly
                            // has none.
                            informationalVersion = informationalAttributes.Length > 0 ? informationalAttributes[0].InformationalVersion : attribute.Version;
                        }
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // A FileNotFoundException while reading one assembly's attributes is logged at
                // debug level, that assembly is skipped and the scan continues.
                _logger.Debug("Failed to load file {fileName} during a version check.", ex.FileName);
            }
        }
    }

    #endregion

    #region Private stuff

    [return: MaybeNull]
    protected virtual DirectoryInfo GetBinDirectory()
    {
        // When ExecutionContext supplies no entry assembly, the assembly containing this code is
        // used instead.
        Assembly entryAssembly = ExecutionContext.Instance.EntryAssembly;
        if (entryAssembly == null)
        {
            entryAssembly = Assembly.GetExecutingAssembly();
        }

        try
        {
            // An empty Location makes FileInfo throw ArgumentException, which is logged and turned
            // into null.
            return new FileInfo(entryAssembly.Location).Directory;
        }
        catch (ArgumentException ex)
        {
            _logger.Error(ex);
        }
        catch (PathTooLongException ex)
        {
            _logger.Error(ex);
        }
        return null;
    }

    private void SetInstallGuid(string installGuid)
    {
        // CreateSubKey opens or creates the key. A null key skips the write silently, whereas
        // SetRegistryStringValue throws.
        RegistryKey? key = Registry.LocalMachine.CreateSubKey(REGISTRY_KEY_FORMAT);
        key?.SetValue(REGISTRY_INSTALL_GUID, installGuid);
    }

    private string? GetRegistryValue(string name)
    {
        // A missing key and a missing value both give null; any stored value type is turned into
        // text with ToString.
        RegistryKey? key = Registry.LocalMachine.OpenSubKey(REGISTRY_KEY_FORMAT);
        object? value = key?.GetValue(name);
        if (value == null)
        {
            return null;
        }
        return value.ToString();
    }

    private void SetRegistryStringValue(string name, string value)
    {
        RegistryKey? key = Registry.LocalMachine.CreateSubKey(REGISTRY_KEY_FORMAT);
        if (key == null)
        {
            throw new InvalidOperationException(string.Format(Properties.Resources.LantariaEnvironment_SetRegistryStringValue_OperationFailedMessage, REGISTRY_KEY_FORMAT));
        }
        key.SetValue(name, value, RegistryValueKind.String);
    }

    #endregion
}
