/*
 * Holds, per package name, the version a file is expected to have and a chain of converters that
 * upgrade file content from one version to the next. BeginPackageInitialization registers a
 * package, AddConverter adds its converters, and EndPackageInitialization then checks that the
 * chain reaches the expected version. Derived classes read the versions stored with a file. They
 * then call GetOrderedConvertersToApply to get, per package, the converters lying between the
 * stored and the expected version.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.FileVersionManagement;

public abstract class FileVersionManager
{
    /// <summary>
    /// Per package, converters in the order they were added. AddConverter keeps each one's
    /// VersionFrom equal to the previous one's VersionTo.
    /// </summary>
    protected readonly Dictionary<string, List<IFileVersionConverter>> m_converters;
    protected readonly Dictionary<string, Version> m_packagesVersion;

    protected FileVersionManager()
    {
        m_converters = new Dictionary<string, List<IFileVersionConverter>>();
        m_packagesVersion = new Dictionary<string, Version>();
    }

    #region Properties

    public Dictionary<string, Version> PackagesVersion
    {
        get { return m_packagesVersion; }
    }

    #endregion

    #region Public Methods

    public void BeginPackageInitialization(string packageName, Version expectedVersion)
    {
        if (string.IsNullOrEmpty(packageName))
        {
            throw new ArgumentException(nameof(packageName));
        }
        if (expectedVersion == null)
        {
            throw new ArgumentException(nameof(expectedVersion));
        }
        // A package name can be registered only once. A second call throws rather than replacing
        // the expected version.
        if (m_packagesVersion.ContainsKey(packageName))
        {
            throw new Exception($"Package {packageName} already registered");
        }
        m_packagesVersion.Add(packageName, expectedVersion);
    }

    public void EndPackageInitialization(string packageName)
    {
        if (!m_converters.Any())
        {
            return;
        }

        // A package with no converters passes. Otherwise the highest VersionTo must reach the
        // expected version, so a chain ending at 1.2 for an expected 2.0 throws. The indexer below
        // throws if BeginPackageInitialization was never called for this name.
        if (m_converters.TryGetValue(packageName, out var currentConverters))
        {
            var convertersUpgradeVersion = currentConverters.Max(conv => conv.VersionTo);
            var packageVersion = m_packagesVersion[packageName];
            if (convertersUpgradeVersion < packageVersion)
            {
                throw new ApplicationException(
                    $"Required file converter for version greater than {convertersUpgradeVersion} to {packageVersion} not found");
            }
        }
    }

    public void AddConverter(string packageName, IFileVersionConverter fileVersionConverter)
    {
        if (string.IsNullOrEmpty(packageName))
        {
            throw new ArgumentNullException(nameof(packageName));
        }
        if (fileVersionConverter == null)
        {
            throw new ArgumentNullException(nameof(fileVersionConverter));
        }

        if (m_converters.ContainsKey(packageName))
        {
            var currentConverters = m_converters[packageName];
            // Example: with 1.0→1.1 already added, a converter from 1.1 is appended and one from
            // 1.2 throws. The first converter of a package is accepted whatever its VersionFrom.
            if (currentConverters[m_converters[packageName].Count - 1].VersionTo.Equals(fileVersionConverter.VersionFrom))
            {
                currentConverters.Add(fileVersionConverter);
            }
            else
            {
                throw new ArgumentException("File version converters are not contiguous");
            }
        }
        else
        {
            m_converters.Add(packageName, new List<IFileVersionConverter>());
            m_converters[packageName].Add(fileVersionConverter);
        }
    }

    public abstract bool IsExpectedVersion(string fileName);
    public abstract void WriteVersions(System.IO.Stream stream);
    protected abstract Dictionary<string, Version> GetVersions(System.IO.Stream stream);

    #endregion

    #region Protected

    protected Dictionary<string, List<IFileVersionConverter>> GetOrderedConvertersToApply(Dictionary<string, Version> currentVersions)
    {
        Dictionary<string, List<IFileVersionConverter>> retVal = new Dictionary<string, List<IFileVersionConverter>>();

        foreach (string packageNameKey in currentVersions.Keys)
        {
            Version actualVersion, readedVersion;
            if (m_packagesVersion.TryGetValue(packageNameKey, out actualVersion) && 
                m_converters.ContainsKey(packageNameKey))
            {
                readedVersion = currentVersions[packageNameKey];
                var packageConverters = m_converters[packageNameKey];
                // Example: converters 1.0→1.1, 1.1→1.2 and 1.2→2.0, a stored 1.1 and an expected
                // 2.0. The last two are returned, in VersionFrom order. Packages that are not
                // registered or have no converters get no entry.
                retVal.Add(packageNameKey, packageConverters.Where(conv => conv.VersionFrom >= readedVersion && conv.VersionTo <= actualVersion).OrderBy(conv => conv.VersionFrom).ToList());
            }
        }

        return retVal;
    }

    #endregion

}
