/*
 * Declares the mapping between events files and their content. Mappings are created from a file
 * path, an events file definition, a revision and a variable size data file path. They can be
 * looked up by file type, by event entity and definition, or by revision, and stamped with node,
 * definition and timestamp information. Their timestamps can be cleared, and mappings can be
 * removed. Each Try method reports through its bool whether its out value holds a result.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdEventsFilesMapping : IHdBaseFilesMapping
    {
        IEnumerable<IHdFileMapping> GetFilesMapping(int revision);
        void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, int configurationNodeRevision, Guid eventDefinitionId, DateTime timeStamp);
        /// <summary>
        /// Timestamp-only overload: it leaves out the node, revision and definition identifiers
        /// that the other overload takes.
        /// </summary>
        void SetMappingInformation(IHdFileMapping fileMapping, DateTime timestamp);
        void ClearMappingTimestamps(IHdFileMapping fileMappingToClear);
        bool TryGetFilesMappings(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings);
        bool TryGetFilesMappings(Guid eventEntityId, Guid eventDefinitionId, out IEnumerable<IHdFileMapping> fileMappings);
        bool TryGetFileMappingsByRevision(int revision, out IEnumerable<IHdFileMapping> fileMappings);
        IHdFileMapping CreateFileMapping(string filePath, IHdEventsFileDefinition fileDefinition, int configurationNodesRevision, string variableSizeDataFilePath);
        void RemoveFileMapping(IHdFileMapping filesMappingToRemove);
        bool TryGetEventType(IHdFileMapping hdFileMapping, out LantariaEventType eventType);
        void SaveModifications();
    }
}
