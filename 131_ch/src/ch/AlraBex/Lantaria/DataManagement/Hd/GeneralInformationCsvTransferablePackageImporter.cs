/*
 * Applies key/value CSV rows of the general information package to the repository's general
 * information access. The constructor maps each known key to an action that parses the value and
 * sets one property. TryImport reads the stream line by line, looks up the first field as the key
 * and passes the second field to the matching action. Unknown keys are skipped, and a row whose
 * action throws is logged without stopping the import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    public abstract class GeneralInformationCsvTransferablePackageImporter : ICsvTransferablePackageImporter
    {
        public List<LantariaConfiguration> CurrentConfigurations { get; set; }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GeneralInformationCsvTransferablePackageImporter));

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so every key registered in the constructor must
        /// be distinct.
        /// </summary>
        private readonly Dictionary<string, Action<string>> m_actionsByKey = new Dictionary<string, Action<string>>();

        protected GeneralInformationCsvTransferablePackageImporter(IHdDataRepository dataRepository)
        {
            if (dataRepository == null)
                throw new ArgumentNullException(nameof(dataRepository));

            // The access object is fetched once here and captured by both actions, so later
            // imports write through this same instance.
            var generalInformationsAccess = dataRepository.GeneralInformationsAccess;
            m_actionsByKey.Add(GeneralInformationCsvTransferablePackageDefinition.TIMEZONE_KEY_NAME, value => generalInformationsAccess.CurrentTimeZone = TimeZoneInfo.FromSerializedString(value));
            m_actionsByKey.Add(GeneralInformationCsvTransferablePackageDefinition.CONFIGURATON_IDENTIFIER_KEY_NAME, value => generalInformationsAccess.ConfigurationIdentifier = new LantariaConfigurationIdentifier(Guid.Parse(value), false));
        }

        public bool TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
        {
            if (contentIdentifier == null)
                throw new ArgumentNullException(nameof(contentIdentifier));
            if (inputStream == null)
                throw new ArgumentNullException(nameof(inputStream));

            if (contentIdentifier.Equals(StandardDataRepositoryContentIdentifierProvider.GeneralInformationDataRepositoryContentIdentifier))
            {
                // An empty stream returns false even when the identifier matches, the same result
                // as a foreign package.
                if (inputStream.Length > 0)
                {
                    // Disposing the reader also closes inputStream.
                    using (var reader = new StreamReader(inputStream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            var currentRow = RowParserHelper.SplitLine(line);

                            var key = currentRow[0];
                            var value = currentRow[1];

                            // Rows whose key has no registered action are ignored and not logged.
                            if (m_actionsByKey.TryGetValue(key, out var action))
                            {
                                // For example, the value "abc" under the configuration identifier
                                // key makes Guid.Parse throw; the error is logged with key and
                                // value, and reading goes on with the next line.
                                try
                                {
                                    action(value);
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, "Exception during csv row parsing. KEY: {0}, VALUE: {1}", key, value);
                                }
                            }
                        }
                    }
                    // True once the stream has been read to its end, even if every row failed.
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
        }
    }
}
