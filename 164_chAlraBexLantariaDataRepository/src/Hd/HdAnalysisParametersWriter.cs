/*
 * Stores the analysis parameter items of each configuration node in a pair of files inside an
 * archive: a container file and a variable-size data file. It also keeps a file mapping per node.
 * Write and Delete read the node's current items through the reader, rebuild the list with the
 * target item added, replaced or left out, and rewrite both files. When a node has no mapping yet,
 * Write creates fresh files through CreateAnalysisParametersFile instead. All mapping and file
 * changes run under one shared lock object, and change notifications are raised only after that
 * lock is released. Subclasses decide where the files live by implementing
 * GetAnalysisParametersFilePath.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public abstract class HdAnalysisParametersWriter : IHdAnalysisParametersWriter
    {
        private readonly IHdAnalysisParametersFilesMapping _analysisParametersFilesMapping;
        private readonly IAnalysisParametersReader _analysisParametersReader;
        private static readonly Logger _logger = LoggerProvider.GetLogger("AnalysisParametersWriter");
        /// <summary>
        /// Protected so subclasses can reach the same archive that this class opens and removes
        /// files in.
        /// </summary>
        protected readonly IFilesArchive FilesArchive;
        private readonly IFilesLocker<AnalysisParameterLockIdentifier> m_filesLocker;
        /// <summary>
        /// Shared by every public member that touches the mapping or the files, so a Write, a
        /// Delete and a mapping lookup never interleave; it is protected so subclasses can take the
        /// same lock.
        /// </summary>
        protected readonly object AnalyisParametersWriteLock = new object();

        #region Constructor
        protected HdAnalysisParametersWriter(IFilesArchive filesArchive,
                                            IFilesLocker<AnalysisParameterLockIdentifier> filesLocker,
                                            IHdAnalysisParametersFilesMapping analysisParametersFilesMapping,
                                            IAnalysisParametersReader analysisParametersReader)
        {
            // All four dependencies are required; a null argument fails here rather than at the
            // first write.
            if (filesArchive == null) { throw new ArgumentNullException("filesArchive"); }
            if (filesLocker == null) { throw new ArgumentNullException("filesLocker"); }
            if (analysisParametersFilesMapping == null) { throw new ArgumentNullException("analysisParametersFilesMapping"); }
            if (analysisParametersReader == null) { throw new ArgumentNullException("analysisParametersReader"); }
            FilesArchive = filesArchive;
            m_filesLocker = filesLocker;
            _analysisParametersFilesMapping = analysisParametersFilesMapping;
            _analysisParametersReader = analysisParametersReader;
        }
        #endregion

        #region MethodsImplementing Interface

        #region IAnalysisParametersWriter Members

        /// <summary>
        /// The lookup takes the shared lock so it never sees a mapping that a concurrent Write or
        /// Delete is halfway through changing.
        /// </summary>
        public bool TryGetFileMapping(Guid configurationNodeId, out IHdFileMapping fileMapping)
        {
            lock (AnalyisParametersWriteLock)
            {
                return _analysisParametersFilesMapping.TryGetFileMappings(configurationNodeId, out fileMapping);
            }
        }

        /// <summary>
        /// Returns Addition when no stored item on the node has the item's DefinitionId, and Update
        /// when one is replaced. The same value goes into the change notification.
        /// </summary>
        public LantariaItemNotificationType Write(IAnalysisParameterItem item)
        {
            LantariaItemNotificationType notificationType;
            AnalysisParameterItemChangedNotification notificationItemChanged;

            lock (AnalyisParametersWriteLock)
            {
                // The lock identifier is built from the node id, so the files lock applies to this
                // node's files.
                IFilesLock fileLock = m_filesLocker.CreateLock(new AnalysisParameterLockIdentifier(item.ConfigurationNodeId));
                try
                {
                    // Entered inside the try, and released in the finally even when reading or
                    // rewriting throws.
                    fileLock.EnterReadLock();

                    //This is a special case because we could overwrite an existing file. In case we overwrite the file configuration
                    //file
                    List<IAnalysisParameterItem> configManagerItems = new List<IAnalysisParameterItem> { item };

                    // Starts as Addition and is switched to Update only inside the loop, when a
                    // stored item has the same DefinitionId.
                    notificationType = LantariaItemNotificationType.Addition;
                    IHdFileMapping fileMapping;
                    if (_analysisParametersFilesMapping.TryGetFileMappings(item.ConfigurationNodeId, out fileMapping))
                    {

                        //When we overwrite the file, we read existing Items, remove all Item with the same key and write all to the file
                        IEnumerable<IAnalysisParameterItem> existingItems = _analysisParametersReader.Read(item.ConfigurationNodeId);
                        // If the reader returns no items, the list still holds only the new item,
                        // and the file is rewritten with just that item.
                        if (existingItems.Any())
                        {
                            foreach (IAnalysisParameterItem analysisParameterItem in existingItems)
                            {
                                // Example: stored items have definitions A and B, and a new A
                                // arrives. Old A is dropped and old B is kept, so the list becomes
                                // [new A, old B] and the result is Update.
                                if (analysisParameterItem.DefinitionId.Equals(item.DefinitionId)) //we remove the existing Item in this case
                                {
                                    notificationType = LantariaItemNotificationType.Update; //We replace the existing item
                                    _analysisParametersFilesMapping.SetMappingInformation(fileMapping, item.ConfigurationNodeId, item.TimeStamp);//The time stamp can increment because we overwrite the Item
                                }
                                else //We rewrite the existing Item
                                {
                                    configManagerItems.Add(analysisParameterItem);
                                    _analysisParametersFilesMapping.SetMappingInformation(fileMapping, analysisParameterItem.ConfigurationNodeId, analysisParameterItem.TimeStamp);//The time stamp is the same!!
                                }
                            }
                        }

                        // Rewrites both files with the rebuilt list, new item first. If a file
                        // cannot be opened, OverwriteFileContent only logs, and Write still
                        // returns the chosen notification type.
                        OverwriteFileContent(fileMapping, configManagerItems);
                    }
                    else
                    {
                        // This node has no mapping yet, so both files are created and a mapping is
                        // registered. The writer is disposed once the single item is written.
                        using (HdAnalysisParametersFileWriter writer = CreateAnalysisParametersFile(item.ConfigurationNodeId, item.Type))
                        {
                            fileMapping = writer.FileMapping;
                            WriteAnalysisParameters(configManagerItems, writer);
                            _analysisParametersFilesMapping.SetMappingInformation(fileMapping, item.ConfigurationNodeId, item.TimeStamp);
                        }
                    }
                }
                finally
                {
                    fileLock.ExitReadLock();
                }

                //Notify Item changed
                notificationItemChanged = new AnalysisParameterItemChangedNotification(notificationType, item.ConfigurationNodeId, item.DefinitionId, item);
            }

            // Raised outside the shared lock, so handlers on other threads do not wait behind a
            // running write.
            NotifyAnalysisParameterItemChanged(notificationItemChanged);

            return notificationType;
        }

        /// <summary>
        /// Unlike Write, only the shared lock object is taken, with no per-node files lock. A node
        /// without a mapping is left untouched and raises no event.
        /// </summary>
        public void Delete(IAnalysisParameterItem item)
        {
            // Stays null when nothing matched, which suppresses the event at the end.
            AnalysisParameterItemChangedNotification notificationItemChanged = null;
            lock (AnalyisParametersWriteLock)
            {
                List<IAnalysisParameterItem> configManagerItems = new List<IAnalysisParameterItem>();

                bool itemExisted = false;
                IHdFileMapping fileMapping;
                if (_analysisParametersFilesMapping.TryGetFileMappings(item.ConfigurationNodeId, out fileMapping))
                {
                    // Example: stored [A, B] and deleting A leaves [B], which is rewritten.
                    // Deleting A from [A] leaves an empty list, so both files and the mapping are
                    // removed.
                    IEnumerable<IAnalysisParameterItem> analysisParametersItems = _analysisParametersReader.Read(item.ConfigurationNodeId);
                    if (analysisParametersItems.Any())
                    {
                        foreach (IAnalysisParameterItem analysisParameterItem in analysisParametersItems)
                        {
                            if (!analysisParameterItem.DefinitionId.Equals(item.DefinitionId))//The item to delete we avoid to write
                            {
                                configManagerItems.Add(analysisParameterItem);
                                _analysisParametersFilesMapping.SetMappingInformation(fileMapping, analysisParameterItem.ConfigurationNodeId, analysisParameterItem.TimeStamp);
                            }
                            else
                            {
                                itemExisted = true;
                            }
                        }
                    }

                    // When no stored item has the DefinitionId, nothing is written and no
                    // notification is created.
                    if (itemExisted)
                    {
                        //If there is no more Items, we delete the configuration file.
                        if (configManagerItems.Any())
                        {
                            OverwriteFileContent(fileMapping, configManagerItems);
                        }
                        else
                        {
                            FilesArchive.RemoveFile(fileMapping.FilePath);

                            // The variable-size data file is removed only when the mapping says
                            // one exists.
                            if (fileMapping.HasVariableSizeData)
                            {
                                FilesArchive.RemoveFile(fileMapping.VariableSizeDataFilePath);
                            }

                            // Dropping the mapping makes a later Write on this node take the
                            // create-new-files path.
                            _analysisParametersFilesMapping.RemoveMapping(item.ConfigurationNodeId);
                        }
                        notificationItemChanged = new AnalysisParameterItemChangedNotification(LantariaItemNotificationType.Deletion, item.ConfigurationNodeId, item.DefinitionId, item);
                    }


                }
            }

            if (notificationItemChanged != null)
            {
                NotifyAnalysisParameterItemChanged(notificationItemChanged);
            }
        }

        /// <summary>
        /// Public entry point to the same mapping update used inside Write and Delete, taken under
        /// the shared lock.
        /// </summary>
        public void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, DateTime timeStamp)
        {
            lock (AnalyisParametersWriteLock)
            {
                _analysisParametersFilesMapping.SetMappingInformation(fileMapping, configurationNodeId, timeStamp);
            }
        }
        #endregion

        #region IHdAnalysisParametersWriter Members

        /// <summary>
        /// Opens the container file and then the variable-size data file. The mapping is registered
        /// only after both are open, so a failed open leaves no mapping behind. The returned writer
        /// holds both streams, and the caller must dispose it.
        /// </summary>
        public HdAnalysisParametersFileWriter CreateAnalysisParametersFile(Guid configurationNodeId, AnalysisParameterType analysisParameterType)
        {
            lock (AnalyisParametersWriteLock)
            {
                //Get Analysis Parameters definition corresponding to specified Analysis Parameter Type
                IHdAnalysisParametersFileDefinition analysisParametersFileDefinition = HdAnalysisParametersProvider.AvailableAnalysisParametersFilesDefinitionByAnalysisParameterType[analysisParameterType];

                string variableSizeDataFilePath;
                //Create path where to store the acquisition channels data
                string filePath = GetAnalysisParametersFilePath(configurationNodeId, out variableSizeDataFilePath);

                Stream containerStream;
                FileArchiveStreamMode mode;
                if (FilesArchive.TryOpenFile(filePath, out containerStream, out mode, false,
                    FileArchiveStreamMode.SafeFinalizerFileStream, -1))
                {
                    Stream variableSizeDataFileStream;
                    if (FilesArchive.TryOpenFile(variableSizeDataFilePath, out variableSizeDataFileStream, out mode,
                        false, FileArchiveStreamMode.SafeFinalizerFileStream, -1))
                    {
                        IHdFileMapping fileMapping = _analysisParametersFilesMapping.CreateFileMapping(configurationNodeId, filePath, analysisParametersFileDefinition,
                            variableSizeDataFilePath);
                        return new HdAnalysisParametersFileWriter(containerStream, variableSizeDataFileStream, fileMapping);
                    }
                    // The container stream is already open, so it is disposed before throwing
                    // rather than left open.
                    containerStream.Dispose();
                    throw new InvalidOperationException("Could not open variable  size data file");
                }

                throw new InvalidOperationException("Could not open container file");
            }
        }

        /// <summary>
        /// Removes a node's files and mapping without reading items and without raising a change
        /// notification. It returns quietly when the node has no mapping.
        /// </summary>
        public void DeleteAnalysisParameterFile(Guid configurationNodeId)
        {
            lock (AnalyisParametersWriteLock)
            {
                IHdFileMapping fileMapping;
                if (!_analysisParametersFilesMapping.TryGetFileMappings(configurationNodeId, out fileMapping))
                {
                    return;
                }

                FilesArchive.RemoveFile(fileMapping.FilePath);

                if (fileMapping.HasVariableSizeData)
                {
                    FilesArchive.RemoveFile(fileMapping.VariableSizeDataFilePath);
                }

                _analysisParametersFilesMapping.RemoveMapping(configurationNodeId);
            }
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Empty here; virtual so subclasses can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {

        }
        #endregion
        #endregion

        #region EventsToImplementInterface----------------------------------------------------
        /// <summary>
        /// Raised by Write on every call, and by Delete only when an item was actually removed.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;
        #endregion

        #region Methods
        #region protected
        /// <summary>
        /// Implemented by subclasses to map a node id to its container path and, through the out
        /// parameter, its variable-size data path.
        /// </summary>
        protected abstract string GetAnalysisParametersFilePath(Guid configurationNodeId, out string variableSizeDataFilePath);
        #endregion

        #region private
        /// <summary>
        /// Each item is serialized by the definition registered for its own type, with fixed data
        /// going to BinaryWriter and variable data to VariableSizeDataBinaryWriter. After each
        /// item, both stream lengths are stored in the mapping as end-of-file positions, so after
        /// the loop they mark the end of all written data.
        /// </summary>
        private static void WriteAnalysisParameters(IEnumerable<IAnalysisParameterItem> analysisParameterItems, HdAnalysisParametersFileWriter writer)
        {
            foreach (IAnalysisParameterItem analysisParameterItem in analysisParameterItems)
            {
                HdAnalysisParametersProvider.AvailableAnalysisParametersFilesDefinitionByAnalysisParameterType[analysisParameterItem.Type].Write(writer.BinaryWriter, writer.VariableSizeDataBinaryWriter, analysisParameterItem);
                //Set the internal End Of File position at the current end of the written data.
                writer.FileMapping.InternalEndOfFilePosition = writer.BinaryWriter.StreamLength;
                writer.FileMapping.InterndralaNixbleFileEndOfFilePosition = writer.VariableSizeDataBinaryWriter.StreamLength;
            }
        }

        /// <summary>
        /// Rewrite the file content with the specified items.
        /// </summary>
        /// <param name="fileMapping"></param>
        /// <param name="analysisParameterItems"></param>
        private void OverwriteFileContent(IHdFileMapping fileMapping, IEnumerable<IAnalysisParameterItem> analysisParameterItems)
        {
            // Unlike CreateAnalysisParametersFile, a failed open here is logged and the method
            // returns without writing or throwing.
            Stream containerStream;
            FileArchiveStreamMode mode;
            if (!FilesArchive.TryOpenFile(fileMapping.FilePath, out containerStream, out mode, false,
                    FileArchiveStreamMode.SafeFinalizerFileStream, -1))
            {
                _logger.Error("Could not open container file:" + fileMapping.FilePath);
                return;
            }

            Stream variableSizeDataStream;
            if (!FilesArchive.TryOpenFile(fileMapping.VariableSizeDataFilePath, out variableSizeDataStream, out mode, false,
                FileArchiveStreamMode.SafeFinalizerFileStream, -1))
            {
                _logger.Error("Could not open container file:" + fileMapping.VariableSizeDataFilePath);
                // The container stream opened above is disposed before returning, so it is not
                // left open.
                containerStream.Dispose();
                return;
            }

            // The existing mapping is passed to the writer, so WriteAnalysisParameters updates its
            // end-of-file positions in place.
            using (HdAnalysisParametersFileWriter writer = new HdAnalysisParametersFileWriter(containerStream, variableSizeDataStream, fileMapping))
            {
                WriteAnalysisParameters(analysisParameterItems, writer);
            }
        }

        /// <summary>
        /// Notify the Analysis parameters items changed
        /// </summary>
        /// <param name="notification"></param>
        private void NotifyAnalysisParameterItemChanged(AnalysisParameterItemChangedNotification notification)
        {
            // With no subscribers the null-conditional call does nothing. Otherwise the handlers
            // run synchronously, with this writer as the sender.
            AnalysisParameterItemChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<AnalysisParameterItemChangedNotification>(notification));
        }
        #endregion
        #endregion
    }
}
