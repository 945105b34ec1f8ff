using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract partial class HdEventsFilesWriter : IDisposable
	{
		public delegate void FileNamesGetter(LantariaConfigurationIdentifier configurationIdentifier, out string fileName, out string variableSizeFileName);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdEventsFilesWriter));

		private readonly object _writeLock = new object();

		private readonly IFilesArchive _filesArchive;

		private readonly IHdEventsFilesMapping _filesMapping;

		private readonly IHdEventsFileOptions _eventsFileOptions;

		private readonly FileNamesGetter _fileNamesGetter;

		private readonly EventEntityCacheGroup _eventEntityCacheGroup;

		private HdEventsFileWriter _currentFileWriter;

		private LantariaConfigurationIdentifier _currentConfigurationIdentifier;

		protected IFilesLock FilesLock { get; }

		protected abstract int RowSize { get; }

		protected HdEventsFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions, FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup)
		{
			_filesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
			FilesLock = filesLock ?? throw new ArgumentNullException(nameof(filesLock));
			_filesMapping = filesMapping ?? throw new ArgumentNullException(nameof(filesMapping));
			_eventsFileOptions = eventsFileOptions;
			_fileNamesGetter = fileNamesGetter ?? throw new ArgumentNullException(nameof(fileNamesGetter));
			_eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(nameof(eventEntityCacheGroup));
		}

		public void Write(ILantariaEventItem eventItem)
		{
			if (eventItem == null)
			{
				throw new ArgumentNullException(nameof(eventItem));
			}
			lock (_writeLock)
			{
				HdEventsFileWriter fileWriter = GetFileWriter(eventItem);
				long variableSizeDataFilePosition = -1L;
				if (fileWriter.VariableSizeDataBinaryWriter != null)
				{
					long position = fileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition;
					fileWriter.VariableSizeDataBinaryWriter.StreamPosition = position;
					if (TrySerializeVariableSizeData(fileWriter.VariableSizeDataBinaryWriter, eventItem, out int sizeOfWrittenVariableSizeData))
					{
						variableSizeDataFilePosition = position;
						fileWriter.FileMapping.InterndralaNixbleFileEndOfFilePosition = position + sizeOfWrittenVariableSizeData;
					}
					fileWriter.VariableSizeDataBinaryWriter.Flush();
				}
				fileWriter.BinaryWriter.StreamPosition = fileWriter.FileMapping.InternalEndOfFilePosition;
				SerializeMetaData(fileWriter.BinaryWriter, eventItem, variableSizeDataFilePosition);
				fileWriter.BinaryWriter.Flush();
				fileWriter.FileMapping.InternalEndOfFilePosition += RowSize;
				_filesMapping.SetMappingInformation(fileWriter.FileMapping, eventItem.EntityIdentifier.ConfigurationNodeId, eventItem.EntityIdentifier.ConfigurationNodeRevision, eventItem.EntityIdentifier.DefinitionId, eventItem.TimeStamp);
				if (MaximumFileCheckEnabled && _eventsFileOptions != null && _eventsFileOptions.MaximumFileSizeInBytes > 0 && fileWriter.FileMapping.InternalEndOfFilePosition + RowSize > _eventsFileOptions.MaximumFileSizeInBytes)
				{
					CloseFileWriter();
				}
			}
		}

		public void Update(ILantariaEventItem eventItem)
		{
			Write(eventItem);
		}

		public void Delete(ILantariaEventItem eventItem)
		{
			throw new NotSupportedException("Events are kept in append-only files and cannot be deleted.");
		}

		public void CloseFile()
		{
			lock (_writeLock)
			{
				CloseFileWriter();
			}
		}

		public virtual void Dispose()
		{
			lock (_writeLock)
			{
				CloseFileWriter();
			}
		}

		protected abstract void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long variableSizeDataFilePosition);

		protected abstract bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, out int sizeOfWrittenVariableSizeData);

		private HdEventsFileWriter GetFileWriter(ILantariaEventItem eventItem)
		{
			ILantariaEventEntityIdentifier entityIdentifier = eventItem.EntityIdentifier;
			if (_eventEntityCacheGroup.GetEntity(entityIdentifier.DefinitionId, entityIdentifier.ConfigurationNodeId, entityIdentifier.ConfigurationNodeRevision, out LantariaConfigurationIdentifier configurationIdentifier) == null)
			{
				throw new InvalidOperationException("The event entity is not available in the configuration.");
			}
			if (_currentFileWriter != null && !Equals(_currentConfigurationIdentifier, configurationIdentifier))
			{
				CloseFileWriter();
			}
			if (_currentFileWriter == null)
			{
				_fileNamesGetter(configurationIdentifier, out string fileName, out string variableSizeFileName);
				if (!_filesArchive.TryOpenFile(fileName, out Stream fileStream, out _, false, FileArchiveStreamMode.SafeFinalizerFileStream))
				{
					throw new InvalidOperationException("The file could not be opened");
				}
				Stream variableSizeFileStream = null;
				if (variableSizeFileName != null && !_filesArchive.TryOpenFile(variableSizeFileName, out variableSizeFileStream, out _, false, FileArchiveStreamMode.SafeFinalizerFileStream))
				{
					fileStream.Dispose();
					throw new InvalidOperationException("The file could not be opened");
				}
				IHdEventsFileDefinition fileDefinition = HdEventsProvider.AvailableEventFilesDefinitionByEventType[eventItem.Type];
				IHdFileMapping fileMapping = _filesMapping.CreateFileMapping(fileName, fileDefinition, entityIdentifier.ConfigurationNodeRevision, variableSizeFileName);
				_currentFileWriter = new HdEventsFileWriter(fileStream, variableSizeFileStream, fileMapping, entityIdentifier.ConfigurationNodeRevision);
				_currentConfigurationIdentifier = configurationIdentifier;
				_logger.Debug("Events file {0} opened for writing.", fileName);
			}
			return _currentFileWriter;
		}

		private void CloseFileWriter()
		{
			if (_currentFileWriter == null)
			{
				return;
			}
			try
			{
				_currentFileWriter.Dispose();
				_filesMapping.SaveModifications();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Unable to close the events file {0}.", _currentFileWriter.FileMapping.FilePath);
			}
			_currentFileWriter = null;
			_currentConfigurationIdentifier = null;
		}
	}
}
