// Stands in for Rebex ZipArchive: a ZIP archive on a file, handed on to System.IO.Compression; entries are written without encryption.
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Rebex.IO.Compression
{
	public partial class ZipArchive : IDisposable
	{
		private readonly Stream _stream;

		private readonly bool _closeStream;

		private System.IO.Compression.ZipArchive _archive;

		public string Password { get; set; }

		public EncryptionAlgorithm EncryptionAlgorithm { get; set; }

		public int CompressionLevel { get; set; } = 6;

		public CompressionMethod CompressionMethod { get; set; } = CompressionMethod.Deflate;

		public ArchiveSaveMode SaveMode { get; set; }

		public ZipArchive(string archivePath, ArchiveOpenMode openMode)
			: this(archivePath, openMode, ArchiveAccessMode.Write)
		{
		}

		public ZipArchive(string archivePath, ArchiveOpenMode openMode, ArchiveAccessMode accessMode)
		{
			if (archivePath == null)
			{
				throw new ArgumentNullException("archivePath");
			}
			FileMode fileMode = openMode == ArchiveOpenMode.CreateNew ? FileMode.CreateNew : (openMode == ArchiveOpenMode.Create ? FileMode.Create : FileMode.Open);
			if (openMode == ArchiveOpenMode.Open && !File.Exists(archivePath))
			{
				throw new ZipException("Archive '" + archivePath + "' not found.", ArchiveProblemType.ItemNotFound);
			}
			_closeStream = true;
			if (accessMode == ArchiveAccessMode.Read)
			{
				_stream = new FileStream(archivePath, fileMode, FileAccess.Read, FileShare.Read);
				_archive = new System.IO.Compression.ZipArchive(_stream, ZipArchiveMode.Read, true);
			}
			else
			{
				_stream = new FileStream(archivePath, fileMode, FileAccess.ReadWrite, FileShare.None);
				_archive = new System.IO.Compression.ZipArchive(_stream, ZipArchiveMode.Update, true);
			}
		}

		public ZipArchive(Stream stream, ArchiveStreamCloseMode closeMode)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			_stream = stream;
			_closeStream = closeMode == ArchiveStreamCloseMode.Close;
			try
			{
				_archive = new System.IO.Compression.ZipArchive(_stream, stream.CanWrite ? ZipArchiveMode.Update : ZipArchiveMode.Read, true);
			}
			catch (InvalidDataException ex)
			{
				throw new ZipException(ex.Message, ArchiveProblemType.InvalidArchive);
			}
		}

		public bool FileExists(string archivePath)
		{
			return GetArchive().GetEntry(NormalizePath(archivePath)) != null;
		}

		public void DeleteFile(string archivePath)
		{
			ZipArchiveEntry entry = GetArchive().GetEntry(NormalizePath(archivePath));
			if (entry == null)
			{
				throw new ZipException("File '" + archivePath + "' not found in the archive.", ArchiveProblemType.ItemNotFound);
			}
			entry.Delete();
			SaveIfImmediate();
		}

		public void AddFile(Stream sourceStream, string archivePath)
		{
			if (sourceStream == null)
			{
				throw new ArgumentNullException("sourceStream");
			}
			string name = NormalizePath(archivePath);
			GetArchive().GetEntry(name)?.Delete();
			System.IO.Compression.CompressionLevel level = (CompressionMethod == CompressionMethod.Stored || CompressionLevel == 0) ? System.IO.Compression.CompressionLevel.NoCompression : System.IO.Compression.CompressionLevel.Optimal;
			ZipArchiveEntry entry = GetArchive().CreateEntry(name, level);
			using (Stream entryStream = entry.Open())
			{
				sourceStream.CopyTo(entryStream);
			}
			SaveIfImmediate();
		}

		public Task ExtractFileAsync(string archivePath, Stream outputStream)
		{
			return ExtractFileAsync(archivePath, outputStream, null);
		}

		public Task ExtractFileAsync(string archivePath, Stream outputStream, object state)
		{
			TaskCompletionSource<long> completion = new TaskCompletionSource<long>(state);
			try
			{
				ZipArchiveEntry entry = GetArchive().GetEntry(NormalizePath(archivePath));
				if (entry == null)
				{
					throw new ZipException("File '" + archivePath + "' not found in the archive.", ArchiveProblemType.ItemNotFound);
				}
				long start = outputStream.CanSeek ? outputStream.Position : 0;
				using (Stream entryStream = entry.Open())
				{
					entryStream.CopyTo(outputStream);
				}
				completion.SetResult(outputStream.CanSeek ? outputStream.Position - start : entry.Length);
			}
			catch (Exception exception)
			{
				completion.SetException(exception);
			}
			return completion.Task;
		}

		public void Close()
		{
			if (_archive != null)
			{
				_archive.Dispose();
				_archive = null;
				if (_closeStream)
				{
					_stream.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Close();
		}

		private System.IO.Compression.ZipArchive GetArchive()
		{
			if (_archive == null)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
			return _archive;
		}

		private static string NormalizePath(string archivePath)
		{
			if (archivePath == null)
			{
				throw new ArgumentNullException("archivePath");
			}
			return archivePath.Replace('\\', '/').TrimStart('/');
		}
	}
}
