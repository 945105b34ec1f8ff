using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    /// <summary>
    /// Imports one analysis-parameter CSV package at a time, keeping one open file writer per
    /// configuration node until the package identifier changes or the importer is disposed.
    /// </summary>
    public class AnalysisParametersCsvTransferablePackageImporter : ICsvTransferablePackageImporter, IDisposable
    {
        #region Non public members

        private static readonly Logger _logger = LoggerProvider.GetLogger("AnalysisParameterCsvImport");

        /// <summary>
        /// Keyed by configuration node id; holds the open writer plus the running byte counts of
        /// fixed rows and of variable-size data.
        /// </summary>
        private readonly Dictionary<int, Pair<HdAnalysisParametersFileWriter, Pair<long, long>>> m_currentDataFileAndFilesSizeByConfigurationNodeId = new();

        private readonly IHdAnalysisParametersWriter m_analysisParametersWriter;

        private DataRepositoryContentIdentifier m_lastTransferablePackageIdentifier;

        #endregion

        #region Constructor

        public AnalysisParametersCsvTransferablePackageImporter(IHdDataRepository dataRepository)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException(nameof(dataRepository));
            }

            m_analysisParametersWriter = dataRepository.AnalysisParametersAccess.GetWriter();
        }

        #endregion

        #region ICsvTransferablePackageImporter Members

        #region Properties

        /// <summary>
        /// Currents the active configuration to be used for mapping Analysis parameters to channel configurations.
        /// </summary>
        public List<LantariaConfiguration> CurrentConfigurations { get; set; }

        /// <summary>
        /// TryImports the specified content identifier.
        /// </summary>
        /// <param name="contentIdentifier">The content identifier.</param>
        /// <param name="inputStream">The input stream.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// contentIdentifier
        /// or
        /// inputStream
        /// </exception>
        public bool TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
        {
            if (contentIdentifier == null)
            {
                throw new ArgumentNullException(nameof(contentIdentifier));
            }

            if (inputStream == null)
            {
                throw new ArgumentNullException(nameof(inputStream));
            }


            // A new package identifier closes every writer of the previous package, so writers
            // never carry over between content types.
            if (!Equals(m_lastTransferablePackageIdentifier, contentIdentifier))
            {
                m_currentDataFileAndFilesSizeByConfigurationNodeId.ForEach(f => f.Value.Item1.Dispose());
                m_currentDataFileAndFilesSizeByConfigurationNodeId.Clear();

                m_lastTransferablePackageIdentifier = contentIdentifier;
            }

            // An empty stream or an unregistered identifier returns false without reading
            // anything; an empty stream does not close the current writers unless the identifier
            // changed.
            if ((inputStream.Length > 0) && HdAnalysisParametersCsvTransferablePackageImporter.TryCreateRowParser(contentIdentifier, out IAnalysisParametersCsvTransferablePackageRowParser rowParser))
            {
                using (var bufferedInputStream = new StreamReader(inputStream))
                {
                    string csvLine;

                    while ((csvLine = bufferedInputStream.ReadLine()) != null)
                    {
                        // A row that cannot be split or whose node id fails int.Parse throws out
                        // of the loop, because these calls sit outside the try block.
                        string[] fields = RowParserHelper.SplitLine(csvLine);
                        int configurationNodeId = rowParser.ParseConfigurationNodeIdInformation(fields);

                        //We no longer bind the analysis parameters to the configuration itself of the LANTARIA, but to the IDs of each configuration node,
                        //which therefore now appear among the contents of the configuration zip.

                        //We thus bind the CSV configuration IDs to the correct configurations of the current configuration in place, allowing the analysis parameters
                        //to be bound to the correct configuration and preserve compliance with the estimation of the configuration dependency.

                        Guid pseudoConfigurationId = IntegerToGuidHelper.Concat(CurrentConfigurations.OrderByDescending(c => c.Revision).First().Id, configurationNodeId);

                        // The first row for a node in this package decides whether that node's
                        // existing file is replaced or the row is skipped.
                        if (!m_currentDataFileAndFilesSizeByConfigurationNodeId.TryGetValue(configurationNodeId, out Pair<HdAnalysisParametersFileWriter, Pair<long, long>> fileAndFileSize))
                        {
                            if (m_analysisParametersWriter.TryGetFileMapping(pseudoConfigurationId, out IHdFileMapping alreadyExistingFileMapping))
                            {
                                // Rows older than or equal to the end of the existing file's time
                                // range count as already imported.
                                DateTime timeStamp = rowParser.ParseTimestamp(fields);
                                //If, due to changes in configurations (such as the subtraction and subsequent reintroduction of
                                //the same configuration within a given detection interval), the files were created with the same
                                //configuration Guid, we check the date the file was created to decide whether to delete the file.
                                //The creation date cannot, of course, be later than ALP that we are importing for that configuration
                                if (alreadyExistingFileMapping.TimeRangeTo < timeStamp)
                                {
                                    //If the file already exists, we will delete it first to start a new one for writing.
                                    m_analysisParametersWriter.DeleteAnalysisParameterFile(pseudoConfigurationId);
                                }
                                else
                                {
                                    // No writer is stored for a skipped node, so each later row of
                                    // that node runs the same check against the existing file
                                    // again.
                                    continue;
                                }
                            }

                            // The new file starts with both counts at zero, so the first row
                            // writes its variable-size data at position 0.
                            fileAndFileSize = new Pair<HdAnalysisParametersFileWriter, Pair<long, long>>(m_analysisParametersWriter.CreateAnalysisParametersFile(pseudoConfigurationId, rowParser.AnalysisParameterType), new Pair<long, long>(0, 0));

                            m_currentDataFileAndFilesSizeByConfigurationNodeId[configurationNodeId] = fileAndFileSize;
                        }

                        // A failure in one row is logged and the loop goes on, so a single bad row
                        // does not stop the import of the package.
                        try
                        {
                            int bytesWritten = rowParser.Serialize(fields
                                , fileAndFileSize.Item1.BinaryWriter
                                , fileAndFileSize.Item1.VariableSizeDataBinaryWriter
                                , fileAndFileSize.Item2.Item2
                                , pseudoConfigurationId
                                , out Guid analysisParameterId
                                , out DateTime timeStamp
                                , out int sizeOfWrittenVariableSizeData);

                            // Extends the file mapping's time range with each row, which the skip
                            // check above relies on for later imports.
                            m_analysisParametersWriter.SetMappingInformation(fileAndFileSize.Item1.FileMapping, pseudoConfigurationId, timeStamp);

                            // The counts are updated only after a successful serialize; a failed
                            // row adds nothing.
                            fileAndFileSize.Item2.Item1 += bytesWritten;
                            fileAndFileSize.Item2.Item2 += sizeOfWrittenVariableSizeData;
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, $"Failed to write Analysis Parameters.");
                        }
                    }
                }

                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Only disposes the writers; the dictionary is not cleared.
            m_currentDataFileAndFilesSizeByConfigurationNodeId.Values.ForEach(p => p.Item1.Dispose());
        }

        #endregion
    }
}
