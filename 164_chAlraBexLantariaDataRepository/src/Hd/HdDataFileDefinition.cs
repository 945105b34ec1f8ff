/*
 * Describes one kind of HD data file: its identifiers, the file versions it can be read in, and
 * which data entity types it holds. The long constructor checks its inputs, takes the current and
 * minimum compatible versions as the highest and lowest of the given version infos, and indexes
 * those infos by version. The short constructor wraps a single version info and forwards to it.
 * CurrentVersionInfo and VersionInfos read that index, and IsSupported tests entities against the
 * type list.
 */
#nullable enable
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Defines the structure of a specific HD data file.
    /// </summary>
    public class HdDataFileDefinition : IHdDataFileDefinition
    {
        /// <summary>
        /// Entity types accepted by IsSupported; the constructor guarantees at least one.
        /// </summary>
        private readonly Type[] _supportedDataEntityTypes;
        /// <summary>
        /// Version infos keyed by their FileVersion, so each version appears at most once.
        /// </summary>
        private readonly Dictionary<Version, HdDataFileVersionInfo> _hdDataFileVersionInfos;

        /// <inheritdoc />
        public DataRepositoryContentIdentifier FileContentIdentifier { get; }

        /// <inheritdoc />
        public DataType DataType { get; }

        /// <inheritdoc />
        public PackageIdentifier PackageIdentifier { get; }

        /// <inheritdoc />
        public string UserFriendlyName { get; }

        /// <inheritdoc />
        public Version CurrentFileVersion { get; }

        /// <inheritdoc />
        public Version MinimumCompatibleFileVersion { get; }

        /// <summary>
        /// Creates a file definition with a single file version.
        /// </summary>
        public HdDataFileDefinition(IFileHeaderInformation fileHeaderInformation, DataRepositoryContentIdentifier fileContentIdentifier, PackageIdentifier packageIdentifier, DataType dataType, Version currentFileVersion, int currentRowSize, string userFriendlyName, params Type[] supportedDataEntityTypes) :
            this(fileContentIdentifier, packageIdentifier, dataType, userFriendlyName, new[] { new HdDataFileVersionInfo(currentFileVersion, fileHeaderInformation, currentRowSize) }, supportedDataEntityTypes)
        {
        }

        /// <summary>
        /// Constructor for 'VRiS HD data file'.
        /// </summary>
        /// <param name="fileContentIdentifier">Defines the file type and determines also the file name.</param>
        /// <param name="packageIdentifier">Identifies the software (e.g. LANTARIA Scout) that uses this file.</param>
        public HdDataFileDefinition(DataRepositoryContentIdentifier fileContentIdentifier, PackageIdentifier packageIdentifier, DataType dataType, string userFriendlyName, IEnumerable<HdDataFileVersionInfo> hdDataFileVersionInfos, params Type[] supportedDataEntityTypes)
        {
            // The null check must come before the Any() call below, so null gets
            // ArgumentNullException instead of an error from LINQ.
            if (supportedDataEntityTypes == null)
            {
                throw new ArgumentNullException(nameof(supportedDataEntityTypes));
            }

            // An empty set would leave Max and Min below with nothing to pick, so at least one
            // version info is required.
            if (!hdDataFileVersionInfos.Any())
            {
                throw new ArgumentException("Value cannot be empty.", nameof(hdDataFileVersionInfos));
            }

            if (!supportedDataEntityTypes.Any())
            {
                throw new ArgumentException("Value cannot be empty.", nameof(supportedDataEntityTypes));
            }

            FileContentIdentifier = fileContentIdentifier;
            DataType = dataType;
            UserFriendlyName = userFriendlyName;
            // With versions 1.0 and 2.1, current becomes 2.1 and minimum becomes 1.0; with a
            // single version both are the same.
            CurrentFileVersion = hdDataFileVersionInfos.Max(vi => vi.FileVersion);
            MinimumCompatibleFileVersion = hdDataFileVersionInfos.Min(vi => vi.FileVersion);
            PackageIdentifier = packageIdentifier ?? throw new ArgumentNullException(nameof(packageIdentifier));
            _supportedDataEntityTypes = supportedDataEntityTypes;

            // ToDictionary throws ArgumentException when two infos share a FileVersion.
            _hdDataFileVersionInfos = hdDataFileVersionInfos.ToDictionary(i => i.FileVersion, i => i);
        }

        /// <summary>
        /// CurrentFileVersion is the highest key of this same set, so this lookup always finds an
        /// entry.
        /// </summary>
        public HdDataFileVersionInfo CurrentVersionInfo => _hdDataFileVersionInfos[CurrentFileVersion];

        /// <inheritdoc />
        public IReadOnlyDictionary<Version, HdDataFileVersionInfo> VersionInfos =>
            new ReadOnlyDictionary<Version, HdDataFileVersionInfo>(_hdDataFileVersionInfos);

        public override string ToString() => $"Data type {DataType}, Package: {PackageIdentifier}, File content {FileContentIdentifier}";

        public virtual bool IsSupported(IDataEntity dataEntity)
        {
            // IsInstanceOfType also matches subclasses and interface implementers, and returns
            // false for a null entity.
            return _supportedDataEntityTypes.Any(t => t.IsInstanceOfType(dataEntity));
        }
    }
}
