using System;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdEventsFileWriter : IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdEventsFileWriter));

		private readonly Stream _fileStream;

		private readonly Stream _variableSizeDataFileStream;

		public ThreadSafeBinaryWriter BinaryWriter { get; }

		public ThreadSafeBinaryWriter VariableSizeDataBinaryWriter { get; }

		public IHdFileMapping FileMapping { get; }

		public int Revision { get; }

		public HdEventsFileWriter(Stream fileStream, Stream variableSizeDataFileStream, IHdFileMapping fileMapping, int revision)
		{
			_fileStream = fileStream ?? throw new ArgumentNullException(nameof(fileStream));
			FileMapping = fileMapping ?? throw new ArgumentNullException(nameof(fileMapping));
			Revision = revision;
			BinaryWriter = new ThreadSafeBinaryWriter(_fileStream, Encoding.ASCII, leaveOpen: true);
			if (variableSizeDataFileStream != null)
			{
				_variableSizeDataFileStream = variableSizeDataFileStream;
				VariableSizeDataBinaryWriter = new ThreadSafeBinaryWriter(_variableSizeDataFileStream, Encoding.ASCII, leaveOpen: true);
			}
			if (FileMapping.InternalEndOfFilePosition < HdEventsFileHeaderInformation.HEADER_SIZE)
			{
				WriteHeader();
				FileMapping.InternalEndOfFilePosition = BinaryWriter.StreamPosition;
			}
			else
			{
				BinaryWriter.StreamPosition = FileMapping.InternalEndOfFilePosition;
			}
			if (VariableSizeDataBinaryWriter != null)
			{
				if (FileMapping.InterndralaNixbleFileEndOfFilePosition < 0)
				{
					FileMapping.InterndralaNixbleFileEndOfFilePosition = _variableSizeDataFileStream.Length;
				}
				VariableSizeDataBinaryWriter.StreamPosition = FileMapping.InterndralaNixbleFileEndOfFilePosition;
			}
		}

		public void WriteHeader()
		{
			long position = _fileStream.Position;
			BinaryWriter.StreamPosition = 0;
			HdEventsFileHeaderInformation.WriteHeader(BinaryWriter, FileMapping.FileTypeIdentifier, FileMapping.FileVersion, Revision, FileMapping.TimeRangeFrom, FileMapping.TimeRangeTo);
			BinaryWriter.Flush();
			if (position > _fileStream.Position)
			{
				BinaryWriter.StreamPosition = position;
			}
		}

		public void Dispose()
		{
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
				if (FileMapping.InternalEndOfFilePosition > -1)
				{
					_fileStream.SetLength(FileMapping.InternalEndOfFilePosition);
				}
				_fileStream.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while closing the events file.");
			}
			try
			{
				VariableSizeDataBinaryWriter?.Dispose();
				if (_variableSizeDataFileStream != null && FileMapping.InterndralaNixbleFileEndOfFilePosition > -1)
				{
					_variableSizeDataFileStream.SetLength(FileMapping.InterndralaNixbleFileEndOfFilePosition);
				}
				_variableSizeDataFileStream?.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error occurred while closing the variable size file.");
			}
		}
	}
}
