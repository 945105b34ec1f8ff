using System;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdStatesFileWriter : IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdStatesFileWriter));

		private readonly Stream _fileStream;

		private readonly FilesFlusher _filesFlusher;

		private readonly int _revision;

		public ThreadSafeBinaryWriter BinaryWriter { get; }

		public IHdFileMapping FileMapping { get; }

		public HdStatesFileWriter(Stream fileStream, IHdFileMapping fileMapping, int revision, bool forceFlush)
		{
			_fileStream = fileStream ?? throw new ArgumentNullException(nameof(fileStream));
			FileMapping = fileMapping ?? throw new ArgumentNullException(nameof(fileMapping));
			_revision = revision;
			BinaryWriter = new ThreadSafeBinaryWriter(_fileStream, Encoding.ASCII, leaveOpen: true);
			WriteHeader();
			if (forceFlush)
			{
				_filesFlusher = new FilesFlusher(BinaryWriter);
			}
		}

		public void Dispose()
		{
			_filesFlusher?.Dispose();
			try
			{
				WriteHeader();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while writing the file header.");
			}
			try
			{
				BinaryWriter.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while flushing binary writer stream of the file.");
			}
			try
			{
				if (FileMapping.InternalEndOfFilePosition > -1)
				{
					_fileStream.SetLength(FileMapping.InternalEndOfFilePosition);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while truncating the file.");
			}
			try
			{
				_fileStream.Dispose();
				_logger.Debug("File {FileName} has been closed.", FileMapping.FilePath);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while closing the states file.");
			}
		}

		private void WriteHeader()
		{
			long position = _fileStream.Position;
			BinaryWriter.StreamPosition = 0;
			HdStatesFileHeaderInformation.WriteHeader(BinaryWriter, FileMapping.FileTypeIdentifier, FileMapping.FileVersion, _revision, FileMapping.TimeRangeFrom, FileMapping.TimeRangeTo);
			BinaryWriter.Flush();
			if (position > _fileStream.Position)
			{
				BinaryWriter.StreamPosition = position;
			}
		}
	}
}
