/*
 * Routes state inserts, updates and deletes to per-group file writers and creates new states files
 * in the archive. Each state item is first checked against the active configuration cache.
 * GetCurrentFilesWriter then looks up, or lazily creates, an HdStatesFilesWriter keyed first by
 * states group name and then by configuration identifier. Writer creation, UpdateLeftovers and
 * Dispose all lock the same dictionary, so no writer is added while others are being iterated.
 * Subclasses decide where new states files are placed.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

    public abstract class HdStatesWriter : IHdStatesWriter
    {
        /// <summary>
        /// Two-level cache mapping group name, then configuration identifier, to the writer that
        /// receives that group's states. It is also the lock object for every access.
        /// </summary>
        private readonly Dictionary<string /*statesGroupName*/, Dictionary<LantariaConfigurationIdentifier, HdStatesFilesWriter>>
            _currentWriterByStatesGroupName = new Dictionary<string, Dictionary<LantariaConfigurationIdentifier, HdStatesFilesWriter>>();

        private readonly IFilesLocker<StateLockIdentifier> _filesLocker;
        private readonly StateEntityCacheGroup _stateEntityCacheGroup;
        private readonly IHdStatesFileOptions _statesFileOptions;

        protected readonly ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive FilesArchive;
        protected readonly IHdStatesFilesMapping StatesFilesMapping;

        protected HdStatesWriter(
            ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive,
            IFilesLocker<StateLockIdentifier> filesLocker,
            IHdStatesFilesMapping statesFilesMapping,
            StateEntityCacheGroup stateEntityCacheGroup,
            IHdStatesFileOptions statesFileOptions)
        {
            // Not checked for null; with a null locker, new writers receive a null lock.
            this._filesLocker = filesLocker;

            this.FilesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
            this.StatesFilesMapping = statesFilesMapping ?? throw new ArgumentNullException(nameof(statesFilesMapping));
            this._stateEntityCacheGroup = stateEntityCacheGroup ?? throw new ArgumentNullException(nameof(stateEntityCacheGroup));
            this._statesFileOptions = statesFileOptions ?? throw new ArgumentNullException(nameof(statesFileOptions));
        }

        public void Insert(ILantariaStateItem stateItem)
        {
            // The lookup only validates the entity. Its results are unused, and the writer is
            // chosen below from the item's own id and revision.
            if (!this._stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(stateItem.EntityIdentifier.Id, out var stateEntity, out var lantariaConfigurationIdentifier))
            {
                throw new InvalidOperationException($"Invalid entity in state item: {stateItem}");
            }

            this.GetCurrentFilesWriter(stateItem).Insert(stateItem);
        }

        public void Update(ILantariaStateItem stateItem)
        {
            if (!this._stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(stateItem.EntityIdentifier.Id, out var stateEntity, out var lantariaConfigurationIdentifier))
            {
                throw new InvalidOperationException($"Invalid entity in state item: {stateItem}");
            }

            this.GetCurrentFilesWriter(stateItem).Update(stateItem);
        }

        public void Delete(ILantariaStateItem stateItem)
        {
            if (!this._stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(stateItem.EntityIdentifier.Id, out var stateEntity, out var lantariaConfigurationIdentifier))
            {
                throw new InvalidOperationException($"Invalid entity in state item: {stateItem}");
            }

            this.GetCurrentFilesWriter(stateItem).Delete(stateItem);
        }

        public HdStatesFileWriter CreateStatesFile(string statesGroupName, Guid configurationNodeId, int revision)
        {
            // Resolves the entity for that node revision and returns the configuration identifier
            // used to name the new file.
            var stateEntity = this._stateEntityCacheGroup.GetEntity(configurationNodeId, revision, out var configurationIdentifier);
            if (stateEntity == null)
            {
                throw new InvalidOperationException($"Unable to retrieve state entity with node id: {configurationNodeId}, revision: {revision}!");
            }

            var fileName = this.GetNewStatesFilePath(configurationIdentifier, statesGroupName, revision);

            // If the archive cannot open the file, the method throws rather than returning null.
            if (this.FilesArchive.TryOpenFile(fileName, out var fileStream, out _, false))
            {
                // A mapping is registered for the new file before the writer is returned, so
                // SetMappingInformation can later attach entity and time data to it.
                var fileMapping = this.StatesFilesMapping.CreateFileMapping(fileName, HdStatesProvider.StatesFileDefinition, revision);
                return new HdStatesFileWriter(fileStream, fileMapping, revision, false);
            }

            throw new InvalidOperationException($"Unable to create new zip file named '{fileName}'.");
        }

        public void SetMappingInformation(HdStatesFileWriter fileWriter, Guid entityId, int entityRevision, DateTime timeStampBegin, DateTime timeStampEnd)
        {
            this.StatesFilesMapping.SetMappingInformation(fileWriter.FileMapping, entityId, entityRevision, timeStampBegin, timeStampEnd);
        }

        public void UpdateLeftovers(DateTime closingTimestamp)
        {
            lock (this._currentWriterByStatesGroupName)
            {
                // Flattens both dictionary levels so that every cached writer closes its open
                // states at the same timestamp.
                foreach (var hdStatesFilesWriter in this._currentWriterByStatesGroupName.Values.SelectMany(kp => kp.Values))
                {
                    hdStatesFilesWriter.UpdateLeftovers(closingTimestamp);
                }
            }
        }

        public virtual void Dispose()
        {
            lock (this._currentWriterByStatesGroupName)
            {
                foreach (var hdStatesFilesWriter in this._currentWriterByStatesGroupName.Values.SelectMany(kp => kp.Values))
                {
                    hdStatesFilesWriter.Dispose();
                }

                // Clearing lets a later Insert, Update or Delete create fresh writers instead of
                // reusing disposed ones.
                this._currentWriterByStatesGroupName.Clear();
            }
        }

        protected abstract string GetNewStatesFilePath(LantariaConfigurationIdentifier configurationIdentifier, string statesGroupName, int revision);

        private HdStatesFilesWriter GetCurrentFilesWriter(ILantariaStateItem stateItem)
        {
            // Computed outside the lock; only the dictionary access is serialized.
            var groupName = HdStatesProvider.GetGroupName(this._stateEntityCacheGroup, stateItem.EntityIdentifier.Id, stateItem.EntityIdentifier.Revision, out var configurationIdentifier);
            lock (this._currentWriterByStatesGroupName)
            {
                if (!this._currentWriterByStatesGroupName.TryGetValue(groupName, out var currentHdStatesFilesWriterByConfigurationIdentifier))
                {
                    currentHdStatesFilesWriterByConfigurationIdentifier = new Dictionary<LantariaConfigurationIdentifier, HdStatesFilesWriter>();

                    this._currentWriterByStatesGroupName.Add(groupName, currentHdStatesFilesWriterByConfigurationIdentifier);
                }

                if (!currentHdStatesFilesWriterByConfigurationIdentifier.TryGetValue(configurationIdentifier, out var writer))
                {
                    // The factory lambda ignores its file name argument and always uses this
                    // group's name, so files the writer creates later follow GetNewStatesFilePath.
                    writer = HdStatesProvider.CreateWriter(
                        groupName,
                        this._filesLocker?.CreateLock(HdStatesProvider.GetLockIdentifier(groupName)),
                        this.FilesArchive,
                        this.StatesFilesMapping,
                        this._statesFileOptions,
                        (id, fileName, revisionNumber) => this.GetNewStatesFilePath(id, groupName, revisionNumber),
                        this._stateEntityCacheGroup);

                    // Cached so that later items of the same group and configuration reuse this
                    // writer and its lock until Dispose.
                    currentHdStatesFilesWriterByConfigurationIdentifier.Add(configurationIdentifier, writer);
                }

                return writer;
            }
        }
    }
}
