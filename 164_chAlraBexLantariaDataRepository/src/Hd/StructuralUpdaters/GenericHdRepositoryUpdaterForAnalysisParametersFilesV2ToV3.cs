/*
 * Migrates analysis-parameter files in an HD data repository from format version 2.0 to 3.0.
 * Update walks the analysis-parameters directory and picks files whose names have the form
 * "<directory name>_<GUID>". It passes each opened stream to SetNewFileContentToNewStream. That
 * method checks the length and rewrites the header with the new version through
 * PutHeaderWithNewVersion. It then copies every 76-byte row and appends a copy of the row's
 * synchronisation index. The result is built in a separate memory stream and is written back to
 * the archive only when the conversion succeeds; otherwise the file is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aethon.IO;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters
{
    public class GenericHdRepositoryUpdaterForAnalysisParametersFilesV2ToV3 : IHdDataRepositoryUpdater
    {
        #region Constants

        private const int TOTAL_NUMBER_OF_STEPS = 1;
        private const int ANALYSIS_PARAMETERS_HEADER_SIZE = 24; // GUID(16) + Version(8)
        /// <summary>
        /// A version-2 row is 76 bytes. After conversion it is 80 bytes, because the 4-byte
        /// synchronisation index read at offset 60 is appended to it.
        /// </summary>
        private const int ANALYSIS_PARAMETERS_OLD_ROW_SIZE = 76;
        private const int COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART = 48;
        private const int POSITION_WHERE_SYNCHRONISATION_INDEX_IN_ROW = 60;
        private const int POSITION_WHERE_TO_PUT_TACHO_SYNCHRONISATION_INDEX_IN_ROW = 76;

        private const int TIMESTAMP_SIZE = 8;
        private const int VERSION_SIZE_IN_BYTES = 8;
        private const int GUID_SIZE_IN_BYTES = 16;
        private const int VARIABLE_SIZE_STREAM_POSITION_SIZE = 8;
        private const int SAMPLING_SETTINGS_SIZE = 8;
        private const int SPEED_SIZE = 4;
        private const int SAMPLING_BANDWIDTH_SIZE = 4;
        private const int SYNCHRONISATION_INDEX_SIZE = 4;
        private const int INITIAL_FIXED_FREQUENCY_X_VALUE_SIZE = 4;
        private const int INITIAL_ORDER_TRACKED_X_VALUE_SIZE = 4;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GenericHdRepositoryUpdaterForAnalysisParametersFilesV2ToV3));
        #endregion

        #region Public Fields

        /// <summary>
        /// Raised when the progress of the Update function changes.
        /// </summary>
        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public System.Version FromVersion
        {
            get { return new System.Version(2, 0); }
        }

        public System.Version ToVersion
        {
            get { return new System.Version(3, 0); }
        }

        /// <summary>
        /// The updater requires the structural updater content to be at version 1.1 before it can
        /// run.
        /// </summary>
        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>
        {
            new HdDataRepositoryUpdaterPrerequisite(HdConstants.StructrualUpdaterContentIdentifier.Identifier,new System.Version(1,1))
        };

        #endregion

        #region Constructors

        public GenericHdRepositoryUpdaterForAnalysisParametersFilesV2ToV3(DataRepositoryContentIdentifier contentIdentifier)
        {
            ContentIdentifier = contentIdentifier;
        }
        #endregion

        #region Public Properties

        public DataRepositoryContentIdentifier ContentIdentifier { get; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the complete data repository.
        /// </summary>
        /// <param name="dataRepository">The data repository to update.</param>
        /// <returns>Returns if the update finished sucessfull.</returns>
        public bool Update(IHdDataRepository dataRepository)
        {
            // Progress is reported as a single step: 0 of 1 before any file is processed and 1 of
            // 1 after all of them.
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(0, TOTAL_NUMBER_OF_STEPS));

            foreach (string file in dataRepository.FilesArchive.GetFilesList(HdConstants.SubDirectoryNames.ANALYSIS_PARAMETERS_DIRECTORY_NAME, false))
            {
                // For a name such as "<dir>_<guid>.ext", the extension is dropped and the rest is
                // split on underscores. Names with more or fewer parts, a different prefix or an
                // unparsable GUID are skipped without being opened.
                string[] splittedFileName = Path.GetFileNameWithoutExtension(Path.GetFileName(file) ?? throw new InvalidOperationException("Could not get the file name of the analysis parameters file.")).Split('_');
                Guid dataSourceGuid;
                if (splittedFileName.Length == 2
                    && splittedFileName[0] == HdConstants.SubDirectoryNames.ANALYSIS_PARAMETERS_DIRECTORY_NAME &&
                    Guid.TryParse(splittedFileName[1], out dataSourceGuid) &&
                    dataRepository.FilesArchive.TryOpenFile(file, out Stream stream, out FileArchiveStreamMode streamOpenedInMode, true, FileArchiveStreamMode.MemoryStream, -1L))
                {
                    // The new content goes into its own stream, so the archived file is replaced
                    // only if the conversion returns true.
                    using (SmallBlockMemoryStream newContentOfFile = new SmallBlockMemoryStream())
                    {
                        bool gotNewContentSuccesFully = SetNewFileContentToNewStream(file, stream, newContentOfFile);
                        // The source stream is disposed on both outcomes, before the archive is
                        // written to.
                        stream.Dispose();
                        if (gotNewContentSuccesFully)
                        {
                            dataRepository.FilesArchive.SetFile(file, newContentOfFile, true);
                        }
                    }
                }
            }

            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(TOTAL_NUMBER_OF_STEPS, TOTAL_NUMBER_OF_STEPS));

            // Returns true even when files were skipped or rejected; those files simply keep their
            // old content.
            return true;
        }

        private bool SetNewFileContentToNewStream(string filePath, Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile)
        {
            long totalLength = InitStreams(streamOfFileToUpdate, streamContainingTheNewContentOfFile, out BinaryReader binaryReader, out BinaryWriter binaryWriter);

            // Only a 24-byte header followed by whole rows is accepted. For example, 176 bytes
            // gives (176-24)%76 = 0, so two rows pass. 101 bytes gives 77%76 = 1, so it is
            // rejected. An empty file gives -24%76 = -24 and is also rejected.
            if ((totalLength - ANALYSIS_PARAMETERS_HEADER_SIZE) % ANALYSIS_PARAMETERS_OLD_ROW_SIZE != 0)
            {
                return false;
            }

            long position = 0;

            // Writes the header first so the output keeps the same layout. This also advances
            // position past it; a GUID that does not match stops the file from being converted.
            if (!PutHeaderWithNewVersion(filePath, binaryReader, binaryWriter, ToVersion, ref position))
            {
                return false;
            }

            // process the data: copy the 4 bytes of the synchronisation index to the end of each row

            while (position < totalLength)
            {
                try
                {
                    var rowContent = binaryReader.ReadBytes(ANALYSIS_PARAMETERS_OLD_ROW_SIZE);

                    position += ANALYSIS_PARAMETERS_OLD_ROW_SIZE;

                    // The index is the 4 bytes at offset 60 of the row, read as an Int32.
                    var synchroIndexSilee = BitConverter.ToInt32(rowContent.ToArray(), POSITION_WHERE_SYNCHRONISATION_INDEX_IN_ROW);

                    // Taking all 76 bytes makes firstPart the complete row and leaves secondPart
                    // empty. The output row is therefore the original 76 bytes followed by the
                    // index at offset 76, and 2 input rows become 24 + 2*80 = 184 bytes.
                    var firstPart = rowContent.Take(ANALYSIS_PARAMETERS_OLD_ROW_SIZE).ToArray();
                    var secondPart = rowContent.Skip(ANALYSIS_PARAMETERS_OLD_ROW_SIZE).ToArray();

                    // write
                    binaryWriter.Write(firstPart);
                    binaryWriter.Write(synchroIndexSilee);
                    binaryWriter.Write(secondPart);
                }
                catch (Exception e)
                {
                    // Errors inside a row are logged and the loop moves on to the next iteration.
                    _logger.Error(e);
                }
            }
            return true;
        }

        private static long InitStreams(Stream streamOfFileToUpdate, Stream streamContainingTheNewContentOfFile, out BinaryReader binaryReader, out BinaryWriter binaryWriter)
        {
            if (streamOfFileToUpdate == null)
            {
                throw new ArgumentNullException(nameof(streamOfFileToUpdate));
            }

            // The length is captured before seeking back to the start; the row loop and the size
            // check both work from this value.
            long totalLength = streamOfFileToUpdate.Length;
            binaryReader = new BinaryReader(streamOfFileToUpdate);
            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            binaryWriter = new BinaryWriter(streamContainingTheNewContentOfFile);

            return totalLength;
        }

        private bool PutHeaderWithNewVersion(string filePath, BinaryReader binaryReader, BinaryWriter binaryWriter, System.Version newVersion, ref long position)
        {
            if (!TryReadHeader(binaryReader, out Guid fileTypeIdentifier))
            {
                _logger.Error("Could get file serialization header out of file " + filePath + ".");
                return false;
            }

            // Only files whose GUID equals the content identifier passed to the constructor are
            // converted. The version read from the file is discarded, so the written header always
            // carries newVersion.
            if (fileTypeIdentifier == ContentIdentifier.Identifier)
            {
                // Position advances by the fixed 24-byte header size rather than by the bytes
                // actually read. The loop bound therefore assumes the GUID and version occupy
                // exactly 16 and 8 bytes.
                position += ANALYSIS_PARAMETERS_HEADER_SIZE;
                WriteHeader(binaryWriter, fileTypeIdentifier, newVersion);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the GUID first and then the version. It returns false and logs which part failed
        /// if either cannot be deserialized.
        /// </summary>
        private static bool TryReadHeader(BinaryReader binaryReader, out Guid fileTypeIdentifier)
        {
            if (!HdHelper.TryDeserializeGuid(binaryReader, out fileTypeIdentifier))
            {
                _logger.Error("Failed to read file type GUID.");
                return false;
            }
            if (!HdHelper.TryDeserializeVersion(binaryReader, out System.Version fileVersion))
            {
                _logger.Error("Failed to read file version.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the GUID and then the version, the same order TryReadHeader reads them in, so
        /// converted files can be read the same way.
        /// </summary>
        private static void WriteHeader(BinaryWriter binaryWriter, Guid fileTypeIdentifier, System.Version fileVersion)
        {
            HdHelper.SerializeGuid(binaryWriter, fileTypeIdentifier);
            HdHelper.SerializeVersion(binaryWriter, fileVersion);
        }

        #endregion
    }
}
