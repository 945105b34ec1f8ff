/*
 * Describes one chunk of data for a single repository content type that is held in a CSV file on
 * disk. It records the entry count, the time range, the configuration revisions and whether it is
 * the last package for that type. The package owns the file, and disposing it removes the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class CsvTransferablePackage : TransferablePackage
    {
        public override DataRepositoryContentIdentifier Identifier { get; protected set; }
        /// <summary>
        /// A package built by CreateEmpty has a null file and so reports no data.
        /// </summary>
        public override bool HasData => !string.IsNullOrEmpty(CsvFile);
        public override IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> ConfigurationRevisions { get; protected set; }

        public string CsvFile { get; }

        public const string ENCODING = "UTF-8";
        public const string COLUMN_SEPARATOR = ",";
        public const string QUOTE_SEPARATOR = "''";

        public override int PackageContentsCount { get; }
        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }
        public override bool IsLastPackageForDataType { get; protected set; }

        public CsvTransferablePackage(DataRepositoryContentIdentifier identifier, IEnumerable<(LantariaConfigurationIdentifier, int)> configurationRevisions, string csvFile, int packageContentsCount, DateTime? firstEntry, DateTime? lastEntry, bool isLastPackageForDataType)
        {
            // Identifier and revision list must be non-null; the file path, count and dates are
            // stored without checks.
            Identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
            ConfigurationRevisions = configurationRevisions ?? throw new ArgumentNullException(nameof(configurationRevisions));
            CsvFile = csvFile;
            PackageContentsCount = packageContentsCount;
            FirstEntry = firstEntry;
            LastEntry = lastEntry;
            IsLastPackageForDataType = isLastPackageForDataType;
        }

        /// <summary>
        /// Yields a package with no file, zero contents and no dates, flagged as last for its type.
        /// </summary>
        public static CsvTransferablePackage CreateEmpty(DataRepositoryContentIdentifier identifier)
        {
            return new CsvTransferablePackage(identifier, Array.Empty<(LantariaConfigurationIdentifier, int)>(), null, 0, null, null, true);
        }

        public override void Dispose()
        {
            // Removes the CSV file through FileEx.SafeDelete, so the file must already have been
            // read, for example by CsvTransferablePackageDataSource.Fill, before the package is
            // disposed.
            FileEx.SafeDelete(CsvFile, 10000);
        }
    }
}
