/*
 * Builds a debug-info zip from the logger's files plus a generated System_Info.txt, and gathers
 * operating system, computer, processor, network and disk facts into a label-to-text dictionary.
 * Most facts come from WMI queries made by GetValues over one connected root\CIMV2 scope. Raw
 * values are then overwritten or converted in place before being copied out under their display
 * labels. Almost every step has its own catch, so one failing probe logs an error and leaves a
 * partial result instead of stopping the export.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using Rebex.IO.Compression;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

public static class DebugInfo
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DebugInfo));

    /// <summary>
    /// Fallback text stored when a value cannot be read or converted.
    /// </summary>
    private const string NOT_APPLICABLE = "N/A";

    /// <summary>
    /// Prefix of the temp folder name; a new GUID is appended per call, so concurrent exports never
    /// share a folder.
    /// </summary>
    private const string DEBUG_INFO_TEMP_FOLDER = "DebugInfo_";

    /// <summary>
    /// Collects log files, writes system and license info to a temp text file, and zips everything
    /// into zipFileName, overwriting any existing archive. Every exception ends in the outer catch
    /// and is only logged, so callers get no failure signal.
    /// </summary>
    public static void SaveInfo(string zipFileName)
    {
        try
        {
            List<string> filesToZip = new();

            // The logger's default file patterns plus the log4net configuration file; each pattern
            // is matched only in the top level of the default log folder.
            var loggingPatterns = new List<string>(LoggerPreferences.GetDefaultLoggerPatterns()) { "log4net.xml" };
            var loggingPath = LoggerPreferences.GetDefaultLoggerPath();

            foreach (var ep in loggingPatterns)
            {
                filesToZip.AddRange(Directory.GetFiles(loggingPath, ep));
            }

            // Path.GetTempPath ends with a directory separator, so plain concatenation yields a
            // valid folder path.
            var folder = $"{Path.GetTempPath()}{DEBUG_INFO_TEMP_FOLDER}{Guid.NewGuid().ToString()}";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            var systemInfoFullName = Path.Combine(folder, "System_Info.txt");

            using (var sw = File.CreateText(systemInfoFullName))
            {
                try
                {
                    // Each entry becomes one "Label: value" line; a failure here still leaves the
                    // rest of the file to be written.
                    sw.Write(string.Join(Environment.NewLine, GetOperatingSystemInformation().Select(p => p.Key + ": " + p.Value)));
                }
                catch (Exception ex)
                {
                    sw.Write($"ERROR: could not read operating system info: {ex.Message}");
                }

                sw.Write(Environment.NewLine);

                // The license text holds literal backslash-n pairs (a verbatim "\n"), which are
                // turned into real line breaks.
                var licenseInfo = LicenseManager.GetLicenseDetails().Replace(@"\n", Environment.NewLine);
                sw.Write(licenseInfo + Environment.NewLine + Environment.NewLine);
                
                sw.Close();

                // Added after the log files, so the system info file is the last entry in the
                // archive.
                filesToZip.Add(systemInfoFullName);
            }

            var archive = new ZipArchive(zipFileName, ArchiveOpenMode.Create)
            {
                CompressionLevel = 9,
                CompressionMethod = Rebex.IO.Compression.CompressionMethod.Deflate64,
                SaveMode = ArchiveSaveMode.Overwrite
            };
            foreach (var f in filesToZip)
            {
                try
                {
                    // ReadWrite and Delete sharing let the file be read while the logger still has
                    // it open for writing.
                    using (var fileStream = File.Open(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        // The full file path is used as the entry name, so the archive keeps each
                        // file's directory structure.
                        archive.AddFile(fileStream, new FileInfo(f).FullName);
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be opened is skipped and logged; the remaining files are
                    // still archived.
                    _logger.Error(ex, $"Could not export the temporary file {f}.");
                }
            }

            // The archive is closed before the temp folder is deleted, since System_Info.txt was
            // read from that folder.
            archive.Close();

            // remove temp folder + subfolders
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Could not export the Debug-Info Zip");
        }
    }

    /// <summary>
    /// Returns display labels mapped to text values, in this order: OS, computer, processor,
    /// network, disks. If the WMI connection or the processor step throws, the outer catch returns
    /// whatever was added up to that point, which may be an empty dictionary.
    /// </summary>
    public static Dictionary<string, string> GetOperatingSystemInformation()
    {
        var result = new Dictionary<string, string>();

        try
        {
            // Impersonation with privileges enabled is applied to every query made through the
            // shared scope.
            ConnectionOptions options = new()
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true,
            };

            var connectionScope = CreateConnectionScope(options);

            // System Info
            List<Field> systemInfoList = new()
            {
                new Field("InstallDate", "Installation Date (MM/DD/YYYY)"),
                new Field("VersionString", "Windows Version"),
                new Field("ProductType", "Edition"),
                new Field("OtherTypeDescription", "System Type"),
                new Field("InstalledUICulture", "UI language"),
                new Field("TotalVisibleMemorySize", "Total visible memory"),
                new Field("FreePhysicalMemory", "Free physical memory")
            };

            var systemInfo = GetValues(connectionScope, systemInfoList, "Win32_OperatingSystem");

            try
            {
                // The WMI value is replaced by the English name of the installed UI culture from
                // .NET.
                systemInfo["InstalledUICulture"] = CultureInfo.InstalledUICulture.EnglishName;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "");
                systemInfo["InstalledUICulture"] = NOT_APPLICABLE;
            }

            try
            {
                // WMI returns this value as kilobytes, so it is converted to GB. For example,
                // 16777216 / 1024 / 1024 gives 16 and the text "16.00gb".
                systemInfo["TotalVisibleMemorySize"] = ConvertKByteToGBString(systemInfo["TotalVisibleMemorySize"]);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "");
                systemInfo["TotalVisibleMemorySize"] = NOT_APPLICABLE;
            }

            try
            {
                systemInfo["FreePhysicalMemory"] = ConvertKByteToGBString(systemInfo["FreePhysicalMemory"]);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "");
                systemInfo["FreePhysicalMemory"] = NOT_APPLICABLE;
            }

            foreach (var field in systemInfoList)
            {
                try
                {
                    // Result keys are the labels and values come from the raw keys; a null value
                    // becomes an empty string, and a duplicate label throws and is logged.
                    result.Add(field.Label, systemInfo[field.Key]?.ToString() ?? string.Empty);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "error reading system info value");
                }
            }

            // Computer Information
            List<Field> computerList = new()
            {
                new Field("Manufacturer", "Manufacturer"),
                new Field("DomainRole", "System role"),
                new Field("SystemType", "System type"),
                new Field("CurrentTimeZone", "Time zone"),
                new Field("TotalPhysicalMemory", "Computer physical memory (GB)"),
            };

            var computerSystemInfos = GetValues(connectionScope, computerList, "Win32_ComputerSystem");

            try
            {
                // This value is in bytes, so the byte-based conversion is used instead of the
                // kilobyte one.
                computerSystemInfos["TotalPhysicalMemory"] = ConvertByteToGbString(computerSystemInfos["TotalPhysicalMemory"]);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "");
                computerSystemInfos["TotalPhysicalMemory"] = NOT_APPLICABLE;
            }

            try
            {
                // The WMI value is replaced by the standard name of the local time zone.
                computerSystemInfos["CurrentTimeZone"] = TimeZone.CurrentTimeZone.StandardName;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "");
                computerSystemInfos["CurrentTimeZone"] = NOT_APPLICABLE;
            }

            foreach (var field in computerList)
            {
                try
                {
                    // A null value is shown as "empty", unlike the OS section, which uses an empty
                    // string.
                    result.Add(field.Label, computerSystemInfos[field.Key] != null ? computerSystemInfos[field.Key].ToString() : "empty");
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "error reading system info value");
                }
            }

            // SPECS
            List<Field> processorList = new()
            {
                new Field("Manufacturer", "Processor (CPU)"),
                new Field("Number of Cores", "Number of Cores"),
                new Field("Name", "Name"),
            };

            var processorInfos = GetValues(connectionScope, processorList, "Win32_Processor");

            // Built as "<Manufacturer> <cores>-core @<Name>"; any key that GetValues did not find
            // shows as N/A. This Add has no local catch, so a failure here skips the network and
            // disk sections.
            result.Add("Processor (CPU)", $"{processorInfos["Manufacturer"]} {processorInfos["Number of Cores"]}-core @{processorInfos["Name"]}");

            // Network
            var allNetworks = new List<NetworkInterface>();
            try
            {
                // Only interfaces that are up are kept, with unknown and loopback types excluded.
                allNetworks.AddRange(NetworkInterface.GetAllNetworkInterfaces().Where(network => network.OperationalStatus == OperationalStatus.Up && network.NetworkInterfaceType != NetworkInterfaceType.Unknown && network.NetworkInterfaceType != NetworkInterfaceType.Loopback));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not read network information");
            }

            foreach (var network in allNetworks)
            {
                try
                {
                    // Keys include the interface name. If a name repeats, Add throws and the rest
                    // of that interface's entries are skipped by the catch below.
                    result.Add($"Network [{network.Name}] Name", network.Description);
                    result.Add($"Network [{network.Name}] ID", network.GetPhysicalAddress().ToString());
                    IPInterfaceProperties properties = network.GetIPProperties();

                    result.Add($"Network [{network.Name}] DNS", properties.IsDnsEnabled ? "Enabled" : "Disabled");
                    result.Add($"Network [{network.Name}] Dynamic DNS", properties.IsDynamicDnsEnabled ? "Enabled" : "Disabled");

                    // Addresses are listed only for Wi-Fi and Ethernet adapters, comma-joined per
                    // family; a family with no address gives an empty string.
                    if (network.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || network.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        var unicastIpAddress = network.GetIPProperties().UnicastAddresses;

                        var ipv4Key = $"Network [{network.Name}] IPv4";
                        result.Add(ipv4Key, string.Join(",", unicastIpAddress.Where(ip => ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).Select(ip => ip.Address.ToString())));

                        var ipv6Key = $"Network [{network.Name}] IPv6";
                        result.Add(ipv6Key, string.Join(",", unicastIpAddress.Where(ip => ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6).Select(ip => ip.Address.ToString())));
                    }

                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "failed to extract network information from network");
                }
            }

            // DISK

            foreach (var drive in DriveInfo.GetDrives().Where(d => d.IsReady))
            {
                try
                {
                    var spaceGB = ConvertByteToGB(drive.TotalFreeSpace);
                    var totalGB = ConvertByteToGB(drive.TotalSize);
                    // For example, 50 GB free of 200 GB gives "50.00 GB total free space / 200.00
                    // GB total space / 25.00% free".
                    var freePercentage = (spaceGB / totalGB * 100);
                    result.Add($"Disk {drive.Name}", $"{spaceGB:F2} GB total free space / {totalGB:F2} GB total space / {freePercentage:F2}% free");
                }
                catch (Exception ex)
                {
                    // On failure, the exception message flattened to one line becomes the drive's
                    // value.
                    result.Add($"Disk {drive.Name}", ex.Message.Replace(Environment.NewLine, " ").Trim());
                }
            }
        }

        catch (Exception ex)
        {
            _logger.Error(ex, "Exception while preparing the operating system information");
        }
        return result;
    }

    /// <summary>
    /// Runs SELECT * on the given WMI class and returns each field key mapped to its raw property
    /// value, or "N/A" when no property has that name.
    /// </summary>
    private static Dictionary<string, object> GetValues(ManagementScope connectionScope, IEnumerable<Field> fields, string win32Api)
    {
        Dictionary<string, object> values = new();

        var selectQuery = new SelectQuery("SELECT * FROM " + win32Api);

        using ManagementObjectSearcher objOsDetails = new(connectionScope, selectQuery);

        // Properties of all returned instances are flattened into one deferred sequence. Because
        // FirstOrDefault picks the first match, a class with several instances contributes only
        // the first instance's value for each key.
        var properties = objOsDetails.Get().OfType<ManagementObject>().SelectMany(o => o.Properties.OfType<PropertyData>());

        foreach (var field in fields)
        {
            var property = properties.FirstOrDefault(p => p.Name == field.Key);

            values[field.Key] = property != null ? property.Value : "N/A";
        }

        return values;
    }

    /// <summary>
    /// Connects eagerly to root\CIMV2 on the local machine, so connection errors surface here and
    /// end in the caller's outer catch.
    /// </summary>
    private static ManagementScope CreateConnectionScope(ConnectionOptions options)
    {
        ManagementScope connectionScope = new()
        {
            Path = new ManagementPath(@"\\" + Environment.MachineName + @"\root\CIMV2"),
            Options = options,
        };

        connectionScope.Connect();
        return connectionScope;
    }

    /// <summary>
    /// Pairs a WMI property name (Key), which is also the dictionary key in GetValues, with the
    /// label (Label) used as the key in the returned result.
    /// </summary>
    private class Field
    {
        internal string Key { get; }
        internal string Label { get; }

        internal Field(string key, string label = "")
        {
            Key = key;
            Label = label;
        }
    }

    /// <summary>
    /// Converts bytes to GB using 1024^3 and returns 0 if the value cannot be converted. For
    /// example, 1073741824 gives 1.0.
    /// </summary>
    private static double ConvertByteToGB(object value)
    {
        try
        {
            return Convert.ToDouble(value) / 1024 / 1024 / 1024;
        }
        catch
        {
            return 0;
        }
    }

    private static string ConvertKByteToGBString(object value)
    {
        try
        {
            var doubleValue = Convert.ToDouble(value);
            return $"{(doubleValue / 1024 / 1024):F}gb";
        }
        catch
        {
            return "-1 gb";
        }
    }

    /// <summary>
    /// Same as the kilobyte version but divides by 1024 three times, for values reported in bytes.
    /// </summary>
    private static string ConvertByteToGbString(object value)
    {
        try
        {
            var doubleValue = Convert.ToDouble(value);
            return $"{(doubleValue / 1024 / 1024 / 1024):F}gb";
        }
        catch
        {
            return "-1 gb";
        }
    }
}
