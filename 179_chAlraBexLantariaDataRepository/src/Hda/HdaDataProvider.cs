using System;
using System.Collections.Generic;
using System.CodeDom;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal class HdaDataProvider : HdDataProvider
    {
        #region Public and Internal Fields

        public static string DataFilesMappingFileName;

        #endregion

        #region Private Fields

        private const string FOLDER_PATH = "Data";

        // split file name into multiple parameter: GUID, entityId, entityRevision
        // e.g file name for SpmEventData with ID 445188d3-249e-408a-b72b-efcc515db6ed and revision 2
        // DataEntity_id_445188d3-249e-408a-b72b-efcc515db6ed_rev_2_0.bin
        private const string STANDARD_FILE_REG_EX = @"DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_rev_(\d+)_(\d+).bin$";

        // split file name into multiple parameter: GUID, entityId, entityRevision
        // e.g file name for SpmEventData with ID 445188d3-249e-408a-b72b-efcc515db6ed and revision 2
        // DataEntity_id_445188d3-249e-408a-b72b-efcc515db6ed_variableSizeData_rev_2_1.bin

        private const string VARIABLE_SIZE_FILE_REG_EX = @"DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData_rev_(\d+)_(\d+).bin$";

        // e.g STANDARD file for SPM data with entityId = 445188d3-249e-408a-b72b-efcc515db6ed and entityRevision = 4
        // DataEntity_id_445188d3-249e-408a-b72b-efcc515db6ed_rev_4_0.bin
        // e.g VARIABLE_SIZE_FILE for SPM data with entityId = 445188d3-249e-408a-b72b-efcc515db6ed and entityRevision = 4
        // DataEntity_id_445188d3-249e-408a-b72b-efcc515db6ed_variableSizeData_rev_4_0.bin

        private static readonly Regex _standardFileRegEx;
        private static readonly Regex _variableSizeFileRegEx;

        #endregion

        #region Construction

        /// <summary>
        /// HdaDataProvider
        /// </summary>
        static HdaDataProvider()
        {
            // IgnoreCase also lets names with upper case ".BIN" or prefixes match. The unescaped
            // dot before "bin" matches any character.
            _standardFileRegEx = new Regex(STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);
            _variableSizeFileRegEx = new Regex(VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);
            DataFilesMappingFileName = "DataFilesMapping.bin";
        }

        #endregion

        #region Public and Internal Methods

        /// <summary>
        /// Gets the new data file path. If "existingDataFiles" is not set to null, the algorithm ensures that the newly generated file name
        /// is not already into the provided files list.
        /// </summary>
        /// <param name="dataEntityIdentifier"></param>
        /// <param name="existingFilesOfTheSameDataEntity"></param>
        /// <param name="variableSizeDataFilePath"></param>
        /// <returns>System.String.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
        {
            if (dataEntityIdentifier == null)
            {
                throw new ArgumentNullException("dataEntityIdentifier");
            }

            #region STANDARD File Path

            // In some cases, it is possible to have multiple files for the same data entity 
            // i.e FY and FY++ -> no more index reset when we switch between them
            // We need to check the highest available index to not write over existing data
            var startIndex = -1; // indicates no data files exists yet for this entity id
            string dataFilePath;

            do
            {
                // The index is pre-incremented, so the first candidate uses index 0 and each name
                // already in the list moves it up by one. With files _0 and _1 present, the result
                // ends in _2.
                dataFilePath = $"{FOLDER_PATH}/DataEntity_id_{dataEntityIdentifier.Id}_rev_{dataEntityIdentifier.ConfigurationRevision}_{++startIndex}.bin";
            } while (existingFilesOfTheSameDataEntity != null && existingFilesOfTheSameDataEntity.Contains(dataFilePath));

            #endregion

            // The variable size file reuses the index of the chosen standard file so both files of
            // one data set pair up by index. Only the standard name is checked against the list.
            variableSizeDataFilePath = $"{FOLDER_PATH}/DataEntity_id_{dataEntityIdentifier.Id}_variableSizeData_rev_{dataEntityIdentifier.ConfigurationRevision}_{startIndex}.bin";

            return dataFilePath;
        }

        /// <summary>
        /// Groups the standard and variable size files. -> as return for HdDataProvider of type StandardAndVariableSizeDataFileNameGrouper
        /// </summary>
        /// <param name="filesArchive"></param>
        /// <returns>Dictionary&lt;Guid, List&lt;Tuple&lt;System.String, System.String&gt;&gt;&gt;.</returns>
        public static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
        {
            return GroupStandardAndVariableSizeFiles(filesArchive, FOLDER_PATH, (string name, out IFileInfo info) =>
            {
                return TryParseFileInformation(name, _standardFileRegEx, out info);
            }, (string name, out IFileInfo info) =>
            {
                return TryParseFileInformation(name, _variableSizeFileRegEx, out info);
            });
        }

        /// <summary>
        /// Creates the folder if needed. -> as return for HdDataProvider of type Action
        /// </summary>
        /// <param name="filesArchive">The files archive.</param>
        public static void CreateFolderIfNeeded(IFilesArchive filesArchive)
        {
            filesArchive.CreateDirectory(FOLDER_PATH);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Tries the parse file information.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="regex">The regex.</param>
        /// <param name="fileInfo">The file information.</param>
        /// <returns><c>true</c> if the file name could be parsed, <c>false</c> otherwise.</returns>
        private static bool TryParseFileInformation(string fileName, Regex regex, out IFileInfo fileInfo)
        {
            // check if file has the right format
            if (!regex.IsMatch(fileName))
            {
                fileInfo = null;
                return false;
            }

            // retrieve groups with entityId and entityRevision
            var file = regex.Matches(fileName);
            // Beyond the pattern match, the GUID and both numbers must parse; a revision or index
            // too large for an int rejects the file name instead of throwing.
            if (file.Count != 1 || file[0].Groups.Count != 4 || !Guid.TryParse(file[0].Groups[1].Value, out var fileId) || !int.TryParse(file[0].Groups[2].Value, out var revision) || !int.TryParse(file[0].Groups[3].Value, out var index))
            {
                fileInfo = null;
                return false;
            }
            fileInfo = new DataFileInfo(fileId, revision, index);
            return true;
        }

        #endregion

        private class DataFileInfo : IFileInfo, IEquatable<IFileInfo>
        {
            public Guid EntityId { get; }

            public int EntityRevision { get; }

            public int FileIndex { get; }

            public DataFileInfo(Guid entityId, int entityRevision, int fileIndex)
            {
                this.EntityId = entityId;
                this.EntityRevision = entityRevision;
                this.FileIndex = fileIndex;
            }

            public bool Equals(IFileInfo other)
            {
                return other is DataFileInfo groupInfo && groupInfo.EntityId == EntityId && groupInfo.EntityRevision == EntityRevision && groupInfo.FileIndex == FileIndex;
            }

            public override bool Equals(object obj)
            {
                // An object that is not a DataFileInfo becomes null and compares unequal.
                return Equals(obj as DataFileInfo);
            }

            public override int GetHashCode()
            {
                // The XOR combination is consistent with Equals, since equal values produce equal
                // hashes.
                return EntityId.GetHashCode() ^ EntityRevision.GetHashCode() ^ FileIndex.GetHashCode();
            }
        }
    }
}
