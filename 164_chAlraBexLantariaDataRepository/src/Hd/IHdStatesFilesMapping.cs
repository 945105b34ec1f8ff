/*
 * Declares the mapping between states files and their content. Mappings are created from a path, a
 * states file definition and a revision, and are looked up by file type, by state entity or by
 * revision. They can be stamped with node and time information, have their timestamps cleared, be
 * asked for their group name, and be removed. Each Try method reports through its bool whether its
 * out value holds a result.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdStatesFilesMapping : IHdBaseFilesMapping
    {
        IEnumerable<IHdFileMapping> GetFilesMapping(int revision);
        /// <summary>
        /// Unlike the events mapping, which stamps a single timestamp, a states mapping is stamped
        /// with both a begin and an end timestamp.
        /// </summary>
        void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, int configurationNodeRevision, DateTime timeStampBegin, DateTime timeStampEnd);
        void SetMappingInformation(IHdFileMapping fileMapping, DateTime timeStampBegin, DateTime timeStampEnd);
        void ClearMappingTimestamps(IHdFileMapping fileMappingToClear);
        bool TryGetFilesMappingsByFileType(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings);
        bool TryGetFilesMappingsByEntity(Guid stateEntityId, out IEnumerable<IHdFileMapping> fileMappings);
        bool TryGetFileMappingsByRevision(int revision, out IEnumerable<IHdFileMapping> fileMappings);
        /// <summary>
        /// variableSizeDataFilePath defaults to null here, whereas the events mapping's
        /// CreateFileMapping requires it.
        /// </summary>
        IHdFileMapping CreateFileMapping(string filePath, IHdStatesFileDefinition fileDefinition, int configurationNodesRevision, string variableSizeDataFilePath = null);
        bool TryGetGroupName(IHdFileMapping hdFileMapping, out string groupName);
        void RemoveFileMapping(IHdFileMapping filesMappingToRemove);
        void SaveModifications();
    }
}
