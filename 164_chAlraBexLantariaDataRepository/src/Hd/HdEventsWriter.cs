/*
 * Routes event inserts, updates and deletes to file writers that are created lazily and cached per
 * event type and per configuration, and creates standalone events files with their file mappings.
 * Each operation resolves the item's configuration identifier through the entity cache. It then
 * fetches or builds the matching HdEventsFilesWriter under a lock on the cache dictionary.
 * Subclasses decide only where new events files and their variable-size companions go, through
 * GetNewEventsFilePath. Dispose releases every cached writer and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

using FileName = System.String;

namespace ch.AlraBex.Lantaria.DataRepository.Hd {
    public abstract class HdEventsWriter : IHdEventsWriter {
        /// <summary>
        /// filesArchive, eventsFilesMapping and eventEntityCacheGroup are required. filesLocker may
        /// be null, in which case writers are created without a lock. eventsFileOptions is passed
        /// through unchecked.
        /// </summary>
        protected HdEventsWriter(IFilesArchive filesArchive, IFilesLocker<Hd.Common.EventLockIdentifier> filesLocker, IHdEventsFilesMapping eventsFilesMapping,
                                    EventEntityCacheGroup eventEntityCacheGroup, IHdEventsFileOptions eventsFileOptions) {
            this._filesLocker = filesLocker;
            this._eventEntityCacheGroup = eventEntityCacheGroup ?? throw new ArgumentNullException(nameof(eventEntityCacheGroup));
            this._eventsFileOptions = eventsFileOptions;
            this.FilesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this.EventsFilesMapping = eventsFilesMapping ?? throw new ArgumentNullException(nameof(eventsFilesMapping));
        }

        public void Insert(ILantariaEventItem eventItem) {
            // Only Insert demands that the entity exist in the active configuration; Update and
            // Delete go straight to the writer.
            if (!_eventEntityCacheGroup.TryGetEntityFromActiveConfiguration(eventItem.EntityIdentifier.DefinitionId, eventItem.EntityIdentifier.ConfigurationNodeId, out _, out _)) {
                throw new InvalidOperationException("This entity is not available in the active configuration");
            }

            var current = GetCurrentFilesWriter(eventItem);
            current.Write(eventItem);
        }

        public void Update(ILantariaEventItem item) {
            var current = GetCurrentFilesWriter(item);
            current.Update(item);
        }

        public void Delete(ILantariaEventItem item) {
            var current = GetCurrentFilesWriter(item);
            current.Delete(item);
        }

        public HdEventsFileWriter CreateEventsFile(LantariaEventType eventType, Guid definitionId, Guid configurationNodeId, Int32 revision) {
            // GetEntity looks up the exact revision and also yields the configuration identifier
            // used to build the new file paths.
            if (_eventEntityCacheGroup.GetEntity(definitionId, configurationNodeId, revision, out var configurationIdentifier) == null) {
                throw new InvalidOperationException("This entity is not available in the current or target configuration");
            }

            var eventsFilePath     = this.GetNewEventsFilePath(configurationIdentifier, eventType, revision, out var variableSizeDataFilePath);
            var eventsFileOpened   = this.FilesArchive.TryOpenFile(eventsFilePath, out var eventsFile, out _, false, FileArchiveStreamMode.MemoryStream);
            if (!eventsFileOpened) {
                throw new InvalidOperationException("The file could not be opened");
            }

            // If the variable-size file cannot be opened, the events file that is already open is
            // disposed before throwing, so it is not left open.
            var variableFileOpened = this.FilesArchive.TryOpenFile(variableSizeDataFilePath, out var variableSizeFile, out _, false, FileArchiveStreamMode.MemoryStream);
            if (!variableFileOpened) {
                eventsFile.Dispose();
                throw new InvalidOperationException("The file could not be opened");
            }

            // The file definition is looked up by event type, and the mapping links both file
            // paths to it with the given revision.
            var definition = HdEventsProvider.AvailableEventFilesDefinitionByEventType[eventType];
            var mapping = EventsFilesMapping.CreateFileMapping(eventsFilePath, definition, revision, variableSizeDataFilePath);

            return new HdEventsFileWriter(eventsFile, variableSizeFile, mapping, revision);
        }

        public void SetMappingInformation(HdEventsFileWriter fileWriter, Guid entityId, Int32 entityRevision, Guid definitionId, DateTime timeStamp) {
            EventsFilesMapping.SetMappingInformation(fileWriter.FileMapping, entityId, entityRevision, definitionId, timeStamp);
        }

        public void SetMappingInformation(HdEventsFileWriter fileWriter, DateTime timeStamp) {
            EventsFilesMapping.SetMappingInformation(fileWriter.FileMapping, timeStamp);
        }

        protected abstract string GetNewEventsFilePath(LantariaConfigurationIdentifier configurationIdentifier, LantariaEventType eventType, Int32 revision, 
                                                        out string variableSizeDataFilePath);

        public virtual void Dispose() {
            // Disposing under the same lock as GetCurrentFilesWriter keeps a writer from being
            // handed out while the cache is torn down. After Clear, a later call builds fresh
            // writers.
            lock (_currentWriterByEventType) {
                foreach (var current in _currentWriterByEventType.Values.SelectMany(d => d.Values)) {
                    current.Dispose();
                }

                _currentWriterByEventType.Clear();
            }
        }

        protected readonly IFilesArchive FilesArchive;
        protected readonly IHdEventsFilesMapping EventsFilesMapping;
        
        private HdEventsFilesWriter GetCurrentFilesWriter(ILantariaEventItem eventItem) {
            // The return value is ignored; only the configuration identifier out value is used, as
            // the cache key.
            _eventEntityCacheGroup.GetEntity(eventItem.EntityIdentifier.DefinitionId, eventItem.EntityIdentifier.ConfigurationNodeId, eventItem.EntityIdentifier.ConfigurationNodeRevision, out var configurationIdentifier);

            // The cache has two levels, event type and then configuration identifier, so each pair
            // gets one writer that is reused across calls.
            lock ( _currentWriterByEventType ) {
                    if ( !this._currentWriterByEventType.TryGetValue(eventItem.Type, out var filesWriterByconfigurationIdentifier) ) {
                            filesWriterByconfigurationIdentifier = new Dictionary<LantariaConfigurationIdentifier, HdEventsFilesWriter>();
                            this._currentWriterByEventType.Add(eventItem.Type, filesWriterByconfigurationIdentifier);
                        }

                    if ( !filesWriterByconfigurationIdentifier.TryGetValue(configurationIdentifier, out var filesWriter) ) {
                            // A new writer gets its own lock from the files locker when one
                            // exists, and a callback that asks the subclass for new file paths.
                            filesWriter = HdEventsProvider.CreateWriter(eventItem.Type, this._filesLocker?.CreateLock(HdEventsProvider.GetLockIdentifier(eventItem.Type)), this.FilesArchive, this.EventsFilesMapping,
                                                                            this._eventsFileOptions, (LantariaConfigurationIdentifier identifier, out FileName fileName, out FileName variableSizeFileName) => {
                                                                                // The callback captures the event type and revision
                                                                                // of the item that first created this writer. Any
                                                                                // later item routed here with the same type and
                                                                                // configuration identifier reuses that revision. For
                                                                                // example, a writer created for a revision 3 item
                                                                                // keeps asking for revision 3 paths even when a
                                                                                // revision 4 item reaches it.
                                                                                fileName = this.GetNewEventsFilePath(identifier, eventItem.Type, eventItem.EntityIdentifier.ConfigurationNodeRevision, out variableSizeFileName);
                                                                            }, this._eventEntityCacheGroup);

                            filesWriterByconfigurationIdentifier.Add(configurationIdentifier, filesWriter);
                        }

                    return filesWriter;
                }
        }

        
        private readonly IFilesLocker<Hd.Common.EventLockIdentifier>                     _filesLocker;
        private readonly EventEntityCacheGroup                                           _eventEntityCacheGroup;
        private readonly IHdEventsFileOptions                                            _eventsFileOptions;
        private readonly Dictionary<LantariaEventType, Dictionary<LantariaConfigurationIdentifier, HdEventsFilesWriter>> _currentWriterByEventType = new Dictionary<LantariaEventType, Dictionary<LantariaConfigurationIdentifier, HdEventsFilesWriter>>();
    }
}
