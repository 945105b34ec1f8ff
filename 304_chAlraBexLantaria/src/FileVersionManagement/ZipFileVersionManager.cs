/*
 * Checks and upgrades the package versions kept in an XML versions entry of a zip archive. The
 * entry holds a Versions element with one child per package: the child's name is the package name
 * and its Version attribute holds the version. IsExpectedVersion compares that entry with the
 * versions registered on the base class. ConvertToLatestVersion runs the base class's converter
 * chain over one archive entry, writes the result back and replaces the versions entry. Reading
 * goes through GetVersions and writing through WriteVersions, so both sides share the same element
 * and attribute names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using ch.AlraBex.Lantaria.Properties;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.FileVersionManagement
{
    public partial class ZipFileVersionManager : FileVersionManager
    {
        #region Constants

        private const string XML_ATTRIBUTE_VERSION = "Version";
        private const string XML_ELEMENT_VERSIONS = "Versions";
        
        #endregion
        
        #region Members
        
        private readonly Logger _logger = LoggerProvider.GetLogger("FileVersionManager");

        #endregion
        
        #region Methods

        /// <summary>
        /// Returns false when the archive is null or has no versions entry, so such an archive
        /// counts as not matching.
        /// </summary>
        public bool IsExpectedVersion(ZipArchive zipPackage, string versionFileName)
        {
            bool retVal = false;
          
            if (zipPackage != null && ArchiveHelper.TryExtractFile(zipPackage, versionFileName, out Stream versionStream))
            {
                XmlReaderSettings settings = new XmlReaderSettings()
                {
                    IgnoreComments = true,
                    IgnoreWhitespace = true,
                    IgnoreProcessingInstructions = true
                };

                using (XmlReader reader = XmlReader.Create(versionStream, settings))
                {
                    // The first node read must be the Versions element. WriteVersions omits the
                    // XML declaration, so in files it produced that element comes first.
                    reader.Read();
                    if (reader.LocalName != XML_ELEMENT_VERSIONS)
                    {
                        throw new ArgumentException("XML Format Error.", "version file");
                    }

                    retVal = IsExpectedVersion(reader);
                }
                
                versionStream.Dispose();
            }

            return retVal;
        }

        public void ConvertToLatestVersion(ZipArchive zipArchive, string fileToCheck, string versionFileName)
        {
            if (zipArchive != null && !string.IsNullOrEmpty(fileToCheck))
            {
                Dictionary<string, Version> currentVersions;
                // Without a versions entry every registered package is taken to be at 0.0. This
                // selects every converter up to the expected versions.
                if (ArchiveHelper.TryExtractFile(zipArchive, versionFileName, out var currentVersionsStream))
                {
                    currentVersions = GetVersions(currentVersionsStream);
                    currentVersionsStream.Dispose();
                }
                else
                {
                    currentVersions = CreateInitialVersions();
                }

                var extractedStream = new Aethon.IO.SmallBlockMemoryStream();
                Stream outfileStream = extractedStream;
                using (extractedStream)
                {
                    // The entry is copied into memory so each converter can read it from the
                    // start.
                    zipArchive.ExtractFileAsync(fileToCheck, outfileStream).Wait();

                    // Converters of all packages are flattened into one sequence. Within each
                    // package they stay ordered by VersionFrom.
                    IEnumerable<IFileVersionConverter> converters =
                        GetOrderedConvertersToApply(currentVersions)
                            .SelectMany(keyValuePair => keyValuePair.Value)
                            .ToArray();

                    if (converters.Any())
                    {
                        foreach (IFileVersionConverter converter in converters)
                        {
                            // Each converter reads the previous output from its start and returns
                            // a new stream. The previous stream is disposed and the new one
                            // becomes the input of the next step.
                            outfileStream.Seek(0, SeekOrigin.Begin);

                            var convertedStream = converter.Convert(zipArchive, outfileStream);
                            outfileStream.Dispose();
                            outfileStream = convertedStream;
                        }

                        // The archive entry is replaced only when at least one converter ran.
                        ArchiveHelper.AddFile(zipArchive, outfileStream, fileToCheck);
                    }

                    outfileStream.Dispose();

                    // The versions entry is rewritten even when no converter ran. Afterwards it
                    // lists every registered package at its expected version.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        WriteVersions(memoryStream);
                        ArchiveHelper.AddFile(zipArchive, memoryStream, versionFileName);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override bool IsExpectedVersion(string fileName)
        {
            // Returns true for every file name. Archive checks go through the overload taking a
            // ZipArchive.
            return true;
        }

        /// <inheritdoc />
        /// <summary>
        /// Writes the Versions to a stream.
        /// </summary>
        /// <param name="stream"></param>
        public override void WriteVersions(System.IO.Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
                Encoding = System.Text.Encoding.UTF8
            };

            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                WriteVersions(writer);
            }
        }
        
        protected override Dictionary<string, Version> GetVersions(System.IO.Stream stream)
        {
            // Comments, whitespace and processing instructions are skipped, so the parser below
            // sees only element and end-element nodes.
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };
               
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return GetVersions(reader);
            }
        }

        #endregion

        #region Private

        private bool IsExpectedVersion(XmlReader reader)
        {
            // Counts the entries whose name is a registered package. The result is true only if
            // that count equals the number of registered packages and no entry is older. Example:
            // A registered at 2.0 and B at 1.0, with a file listing only A="2.0", gives a count of
            // 1 and returns false.
            int nbPackageNames = 0;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    XmlReader subReader = reader.ReadSubtree();

                    while (subReader.Read())
                    {
                        // The subtree reader moves the underlying reader, so the outer reader's
                        // name and attribute describe the current node.
                        string entryName = reader.LocalName;
                        string attributValue = reader.GetAttribute(XML_ATTRIBUTE_VERSION);

                        if (m_packagesVersion.TryGetValue(entryName, out var expectedPackageVersion))
                        {
                            nbPackageNames++;
                            if (!string.IsNullOrEmpty(attributValue))
                            {
                                Version packageVersion = new Version(attributValue);
                                // An older version means conversion is needed, so false is
                                // returned at once. A newer one is logged and raises
                                // InvalidVersionException with TooRecent.
                                if (packageVersion < expectedPackageVersion)
                                {
                                    return false;
                                }

                                if (packageVersion > expectedPackageVersion)
                                {
                                    _logger.Error($"Unexpected PackageVersion {packageVersion} for Package {entryName} (Expecting {expectedPackageVersion})");
                                    throw new InvalidVersionException(
                                         Properties.Resources.Error_UpdateProjectInvalidVersion,
                                         CompatibilityResult.TooRecent);
                                }
                            }
                        }
                    }
                }
            }
            return nbPackageNames == m_packagesVersion.Count;
        }

        private static Dictionary<string, Version> GetVersions(XmlReader reader)
        {
            Dictionary<string, Version> retValue = new Dictionary<string, Version>();
            while (reader.Read())
            {
                // Only nodes inside a Versions element are read. Nodes without a non-empty Version
                // attribute, such as Versions itself, are skipped.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == XML_ELEMENT_VERSIONS)
                {
                    XmlReader subReader = reader.ReadSubtree();
                    while (subReader.Read())
                    {
                        string entryName = reader.LocalName;
                        string attributValue = reader.GetAttribute(ZipFileVersionManager.XML_ATTRIBUTE_VERSION);

                        if (!string.IsNullOrEmpty(entryName) && !string.IsNullOrEmpty(attributValue))
                        {
                            Version packageVersion = new Version(attributValue);

                            // A package listed twice throws instead of keeping either value.
                            if (retValue.ContainsKey(entryName))
                            {
                                throw new Exception("PackageName " + entryName + " already found");
                            }

                            retValue.Add(entryName, packageVersion);
                        }
                    }
                }
            }

            return retValue;
        }

        private void WriteVersions(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_VERSIONS);
            foreach (string packageNameKey in m_packagesVersion.Keys)
            {
                writer.WriteStartElement(packageNameKey);
                // ToString(2) writes only major and minor, so 1.2.3 is stored as "1.2".
                writer.WriteAttributeString(XML_ATTRIBUTE_VERSION, m_packagesVersion[packageNameKey].ToString(2));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private Dictionary<string, Version> CreateInitialVersions()
        {
            var versions = new Dictionary<string, Version>(m_packagesVersion.Count);
            foreach (var packageName in m_packagesVersion.Keys)
            {
                // 0.0 is not above any registered version, so GetOrderedConvertersToApply selects
                // every converter whose VersionTo does not exceed the expected version.
                versions.Add(packageName, new Version(0, 0));
            }

            return versions;
        }
        #endregion
    }
}
