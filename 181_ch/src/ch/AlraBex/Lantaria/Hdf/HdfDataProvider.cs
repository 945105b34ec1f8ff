/*
 * Builds and parses the names of the binary data files kept in a files archive: main data under
 * "Data", per-buffer data under "Data/Buffer" and temporary data under "Data/Temp". Each data
 * entity revision is written as a standard file plus a variable-size companion that share one
 * timestamp. The Get...Path methods create such name pairs. The Group... methods list a folder,
 * parse the names back through the matching pair of regexes and hand the pairing to the base
 * HdDataProvider. Parsed names become StandardFileInfo or BufferFileInfo values, whose equality
 * and hash decide which files share a key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Common;

namespace ch.AlraBex.Lantaria.Hdf
{
	internal class HdfDataProvider : HdDataProvider
	{
		private const string FOLDER_PATH = "Data";

		private const string FOLDER_BUFFER_PATH = "Data/Buffer";

		/// <summary>
		/// Captures, in order, the entity GUID, the revision and the three timestamp parts. The
		/// pattern is anchored only at the end, so a folder prefix before the name still matches.
		/// </summary>
		private const string STANDARD_FILE_REG_EX = "DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		private const string VARIABLE_SIZE_FILE_REG_EX = "DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		/// <summary>
		/// Same as the standard pattern, with the numeric buffer id as an extra first group, which
		/// shifts the other captures to groups 2 to 6.
		/// </summary>
		private const string BUFFER_STANDARD_FILE_REG_EX = "BufferId_(\\d+)_DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		private const string BUFFER_VARIABLE_SIZE_FILE_REG_EX = "BufferId_(\\d+)_DataEntity_id_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_variableSizeData_rev_(\\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		/// <summary>
		/// Used both to write and to parse names; split at its underscores, it gives the three
		/// timestamp parts that the patterns capture separately.
		/// </summary>
		private const string FILE_NAME_DATE_TIME_FORMAT = "yyyyMMdd_HHmmss_fff";

		public const string FOLDER_TEMP_PATH = "Data/Temp";

		private static readonly Regex _standardFileRegEx = new Regex(STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);

		private static readonly Regex _variableSizeFileRegEx = new Regex(VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);

		private static readonly Regex _bufferStandardFileRegEx = new Regex(BUFFER_STANDARD_FILE_REG_EX, RegexOptions.IgnoreCase);

		private static readonly Regex _bufferVariableSizeFileRegEx = new Regex(BUFFER_VARIABLE_SIZE_FILE_REG_EX, RegexOptions.IgnoreCase);

		/// <summary>
		/// The temporary patterns come from the string table but go through the same parser as the
		/// standard ones, so they parse only if they yield the same six groups in the same order.
		/// </summary>
		private static readonly Regex _temporaryStandardFileRegEx = new Regex(global::StringTable.Get(32210), RegexOptions.IgnoreCase);

		private static readonly Regex _temporaryVariableSizeFileRegEx = new Regex(global::StringTable.Get(29189), RegexOptions.IgnoreCase);

		private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(29472));

		public static string DataFilesMappingFileName = global::StringTable.Get(29455);

		public static void CreateFolderIfNeeded(IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory(FOLDER_PATH);
		}

		public static void CreateBufferFolderIfNeeded(IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory(FOLDER_BUFFER_PATH);
		}

		public static void CreateTemporaryFolderIfNeeded(IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory(FOLDER_TEMP_PATH);
		}

		/// <summary>
		/// Returns the standard file path and gives the variable-size companion through the out
		/// parameter, both with the same timestamp. The loop re-reads the clock while the standard
		/// path is already among the existing files, so two calls within one millisecond still end
		/// up with distinct names; a null list skips the check. Only the standard path is compared
		/// against the list.
		/// </summary>
		public static string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
		{
			if (dataEntityIdentifier == null)
			{
				throw new ArgumentNullException(nameof(dataEntityIdentifier));
			}
			string timestamp;
			string filePath;
			do
			{
				DateTime now = LantariaEnvironment.Instance.Now;
				timestamp = now.ToString(FILE_NAME_DATE_TIME_FORMAT);
				filePath = $"{FOLDER_PATH}/DataEntity_id_{dataEntityIdentifier.Id}_rev_{dataEntityIdentifier.ConfigurationRevision}_{timestamp}.bin";
			}
			while (existingFilesOfTheSameDataEntity != null && existingFilesOfTheSameDataEntity.Contains(filePath));
			// Built after the loop from the final timestamp, so it always carries the same
			// timestamp as the returned standard path.
			variableSizeDataFilePath = $"{FOLDER_PATH}/DataEntity_id_{dataEntityIdentifier.Id}_variableSizeData_rev_{dataEntityIdentifier.ConfigurationRevision}_{timestamp}.bin";
			return filePath;
		}

		/// <summary>
		/// Works like GetNewDataFilePath, but prefixes both names with the buffer id and writes
		/// under the buffer folder, so files of one entity in different buffers never get the same
		/// name.
		/// </summary>
		public static string GetNewBufferDataFilePath(int bufferId, ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath)
		{
			if (dataEntityIdentifier == null)
			{
				throw new ArgumentNullException(nameof(dataEntityIdentifier));
			}
			string timestamp;
			string filePath;
			do
			{
				DateTime now = LantariaEnvironment.Instance.Now;
				timestamp = now.ToString(FILE_NAME_DATE_TIME_FORMAT);
				filePath = $"{FOLDER_BUFFER_PATH}/BufferId_{bufferId}_DataEntity_id_{dataEntityIdentifier.Id}_rev_{dataEntityIdentifier.ConfigurationRevision}_{timestamp}.bin";
			}
			while (existingFilesOfTheSameDataEntity != null && existingFilesOfTheSameDataEntity.Contains(filePath));
			variableSizeDataFilePath = $"{FOLDER_BUFFER_PATH}/BufferId_{bufferId}_DataEntity_id_{dataEntityIdentifier.Id}_variableSizeData_rev_{dataEntityIdentifier.ConfigurationRevision}_{timestamp}.bin";
			return filePath;
		}

		/// <summary>
		/// Returns the file pairs found under the data folder, grouped per entity GUID, using the
		/// standard and variable-size patterns to recognise the two kinds of file.
		/// </summary>
		public static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
		{
			return HdDataProvider.GroupStandardAndVariableSizeFiles(
				filesArchive,
				FOLDER_PATH,
				(string name, out HdDataProvider.IFileInfo info) => TryParseFileInformation(name, _standardFileRegEx, out info),
				(string name, out HdDataProvider.IFileInfo info) => TryParseFileInformation(name, _variableSizeFileRegEx, out info));
		}

		public static Dictionary<Guid, List<Tuple<string, string>>> GroupTemporaryStandardAndVariableSizeFiles(IFilesArchive filesArchive)
		{
			return HdDataProvider.GroupStandardAndVariableSizeFiles(
				filesArchive,
				FOLDER_TEMP_PATH,
				(string name, out HdDataProvider.IFileInfo info) => TryParseFileInformation(name, _temporaryStandardFileRegEx, out info),
				(string name, out HdDataProvider.IFileInfo info) => TryParseFileInformation(name, _temporaryVariableSizeFileRegEx, out info));
		}

		/// <summary>
		/// Regroups the base result, which is keyed by full buffer file info, into buffer id, then
		/// entity GUID, then a list of file pairs. Entries of one entity that differ only in
		/// revision or timestamp end up in the same list.
		/// </summary>
		public static Dictionary<int, Dictionary<Guid, List<Tuple<string, string>>>> GroupBufferStandardAndVariableSizeFiles(IFilesArchive filesArchive)
		{
			Dictionary<BufferFileInfo, Tuple<string, string>> filesByInfo = HdDataProvider.GroupStandardAndVariableSizeFilesByFileInfo<BufferFileInfo>(
				filesArchive,
				FOLDER_BUFFER_PATH,
				(string name, out BufferFileInfo info) => TryParseBufferFileInformation(name, _bufferStandardFileRegEx, out info),
				(string name, out BufferFileInfo info) => TryParseBufferFileInformation(name, _bufferVariableSizeFileRegEx, out info));
			// The info count is only an upper bound on the number of buffers and serves as the
			// initial capacity.
			Dictionary<int, Dictionary<Guid, List<Tuple<string, string>>>> result = new Dictionary<int, Dictionary<Guid, List<Tuple<string, string>>>>(filesByInfo.Count);
			foreach (KeyValuePair<BufferFileInfo, Tuple<string, string>> entry in filesByInfo)
			{
				Dictionary<Guid, List<Tuple<string, string>>> filesByEntity;
				if (!result.TryGetValue(entry.Key.BufferId, out filesByEntity))
				{
					filesByEntity = new Dictionary<Guid, List<Tuple<string, string>>>();
					result.Add(entry.Key.BufferId, filesByEntity);
				}
				List<Tuple<string, string>> files;
				if (!filesByEntity.TryGetValue(entry.Key.EntityId, out files))
				{
					files = new List<Tuple<string, string>>();
					filesByEntity.Add(entry.Key.EntityId, files);
				}
				// Each base entry is one pair, appended in the order the base dictionary
				// enumerates.
				files.Add(entry.Value);
			}
			return result;
		}

		/// <summary>
		/// Parses a name into entity GUID, revision and timestamp. It returns false with a null
		/// info when the name does not match, the match is not unique, the groups are not the whole
		/// match plus five captures, or the GUID or revision does not parse (for example, a
		/// revision beyond int range).
		/// </summary>
		private static bool TryParseFileInformation(string fileName, Regex regex, out HdDataProvider.IFileInfo fileInfo)
		{
			if (!regex.IsMatch(fileName))
			{
				fileInfo = null;
				return false;
			}
			MatchCollection matches = regex.Matches(fileName);
			Guid entityId;
			int entityRevision;
			if (matches.Count != 1 || matches[0].Groups.Count != 6 || !Guid.TryParse(matches[0].Groups[1].Value, out entityId) || !int.TryParse(matches[0].Groups[2].Value, out entityRevision))
			{
				fileInfo = null;
				return false;
			}
			// Rejoins the three captured parts with underscores so the text fits
			// FILE_NAME_DATE_TIME_FORMAT again.
			string dateTimeText = $"{matches[0].Groups[3].Value}_{matches[0].Groups[4].Value}_{matches[0].Groups[5].Value}";
			DateTime fileTimestamp;
			// AssumeUniversal reads the text as UTC and returns it as local time, so
			// ToUniversalTime brings it back to the UTC value that the name encodes.
			if (DateTime.TryParseExact(dateTimeText, FILE_NAME_DATE_TIME_FORMAT, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out fileTimestamp))
			{
				fileTimestamp = fileTimestamp.ToUniversalTime();
				fileInfo = new StandardFileInfo(entityId, entityRevision, fileTimestamp);
				return true;
			}
			// Only a timestamp that matched the digit pattern but is not a valid date or time,
			// such as month 13, is logged; the other failures return without logging.
			_logger.Error($"Unable to parse the date time '{dateTimeText}' of a data file name with the format '{FILE_NAME_DATE_TIME_FORMAT}'.", Array.Empty<object>());
			fileInfo = null;
			return false;
		}

		/// <summary>
		/// Buffer counterpart of TryParseFileInformation. The buffer id is group 1, so seven groups
		/// are expected and every other capture shifts up by one.
		/// </summary>
		private static bool TryParseBufferFileInformation(string fileName, Regex regex, out BufferFileInfo fileInfo)
		{
			if (!regex.IsMatch(fileName))
			{
				fileInfo = null;
				return false;
			}
			MatchCollection matches = regex.Matches(fileName);
			int bufferId;
			Guid entityId;
			int entityRevision;
			if (matches.Count != 1 || matches[0].Groups.Count != 7 || !int.TryParse(matches[0].Groups[1].Value, out bufferId) || !Guid.TryParse(matches[0].Groups[2].Value, out entityId) || !int.TryParse(matches[0].Groups[3].Value, out entityRevision))
			{
				fileInfo = null;
				return false;
			}
			string dateTimeText = $"{matches[0].Groups[4].Value}_{matches[0].Groups[5].Value}_{matches[0].Groups[6].Value}";
			DateTime creationTime;
			if (DateTime.TryParseExact(dateTimeText, FILE_NAME_DATE_TIME_FORMAT, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out creationTime))
			{
				creationTime = creationTime.ToUniversalTime();
				fileInfo = new BufferFileInfo(bufferId, entityId, entityRevision, creationTime);
				return true;
			}
			_logger.Error($"Unable to parse the date time '{dateTimeText}' of a buffer data file name with the format '{FILE_NAME_DATE_TIME_FORMAT}'.", Array.Empty<object>());
			fileInfo = null;
			return false;
		}

		/// <summary>
		/// Key for a parsed standard name. Two infos are equal only when entity GUID, revision and
		/// timestamp all match, so each timestamp of one entity revision is a separate key.
		/// </summary>
		private class StandardFileInfo : HdDataProvider.IFileInfo, IEquatable<HdDataProvider.IFileInfo>
		{
			public Guid EntityId { get; }

			public int EntityRevision { get; }

			private DateTime FileTimestamp { get; }

			public StandardFileInfo(Guid entityId, int entityRevision, DateTime fileTimestamp)
			{
				this.EntityId = entityId;
				this.EntityRevision = entityRevision;
				this.FileTimestamp = fileTimestamp;
			}

			/// <summary>
			/// Checks the type first, so an IFileInfo of any other class is unequal.
			/// </summary>
			public bool Equals(HdDataProvider.IFileInfo other)
			{
				return other is HdfDataProvider.StandardFileInfo && ((HdfDataProvider.StandardFileInfo)other).EntityId == this.EntityId && ((HdfDataProvider.StandardFileInfo)other).EntityRevision == this.EntityRevision && ((HdfDataProvider.StandardFileInfo)other).FileTimestamp == this.FileTimestamp;
			}

			/// <summary>
			/// The as cast turns any other type into null, which the typed Equals rejects.
			/// </summary>
			public override bool Equals(object obj)
			{
				return this.Equals(obj as HdfDataProvider.StandardFileInfo);
			}

			public override int GetHashCode()
			{
				// XOR of the hashes of the same three fields that Equals compares, so equal infos
				// always hash alike.
				return this.EntityId.GetHashCode() ^ this.EntityRevision.GetHashCode() ^ this.FileTimestamp.GetHashCode();
			}
		}

		/// <summary>
		/// Key for a parsed buffer name. Unlike StandardFileInfo it also compares the buffer id, so
		/// the same entity, revision and time in two buffers give two keys.
		/// </summary>
		private class BufferFileInfo : HdDataProvider.IFileInfo, IEquatable<HdDataProvider.IFileInfo>
		{
			public Guid EntityId { get; }

			public int EntityRevision { get; }

			public int BufferId { get; }

			private DateTime CreationTime { get; }

			public BufferFileInfo(int bufferId, Guid entityId, int entityRevision, DateTime creationTime)
			{
				this.EntityId = entityId;
				this.EntityRevision = entityRevision;
				this.CreationTime = creationTime;
				this.BufferId = bufferId;
			}

			public bool Equals(HdDataProvider.IFileInfo other)
			{
				return other is HdfDataProvider.BufferFileInfo && ((HdfDataProvider.BufferFileInfo)other).BufferId == this.BufferId && ((HdfDataProvider.BufferFileInfo)other).EntityId == this.EntityId && ((HdfDataProvider.BufferFileInfo)other).EntityRevision == this.EntityRevision && ((HdfDataProvider.BufferFileInfo)other).CreationTime == this.CreationTime;
			}

			public override bool Equals(object obj)
			{
				return this.Equals(obj as HdfDataProvider.BufferFileInfo);
			}

			public override int GetHashCode()
			{
				// Includes the buffer id, matching the four fields compared in Equals.
				return this.BufferId.GetHashCode() ^ this.EntityId.GetHashCode() ^ this.EntityRevision.GetHashCode() ^ this.CreationTime.GetHashCode();
			}
		}
	}
}
