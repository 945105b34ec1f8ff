using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IFilesArchive : INotifyNotEnoughFreeSpaceOnDisk, IDisposable
	{
		string ArchivePath { get; }

		FileAccess FileAccess { get; }

		FileShare FileShare { get; }

		void EnableCaching(TimeSpan cacheTimeout);

		bool TryOpenFile(string filePath, out Stream stream, out FileArchiveStreamMode effectiveStreamMode, bool readOnly = true, FileArchiveStreamMode requestedStreamMode = FileArchiveStreamMode.MemoryStream, long internalEndOfFile = -1L);

		void SetFile(string filePath, Stream fileContent, bool useBeginEndUpdate = false);

		void RemoveFile(string filePath);

		bool MoveFile(string sourceFilePath, string destinationFilePath);

		bool CopyFile(string sourceFilePath, string destinationFilePath, bool overwrite);

		bool BackupFile(string sourceFilePath, string destinationFilePath);

		void BeginUpdate();

		void EndUpdate();

		IEnumerable<string> GetFilesList(string folder, bool recursive = true);

		IEnumerable<string> GetDirectoriesList(string folder, bool recursive = false);

		bool ContainsFile(string filePath);

		bool TryGetFileSize(string filePath, out long fileSize);

		bool TryGetFileSizeAndModificationDate(string filePath, out long fileSize, out DateTime modificationDate);

		IEnumerable<string> GetCurrentlyOpenedFiles();

		void CreateDirectory(string directory);

		void RemoveDirectory(string directory);

		void ImmediateWrite(string fileName, Stream stream);
	}
}
