using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataFilesMapping : IHdBaseFilesMapping
	{
		void SetMappingInformation(IHdFileMapping fileMapping, DateTime dataTimeStamp);

		IReadOnlyDictionary<Guid, IEnumerable<IHdFileMapping>> GetFilesMappingsByEntityId();

		bool TryGetEntityId(IHdFileMapping fileMapping, out Guid dataEntityId);

		bool TryGetFilesMapping(ILantariaDataEntityIdentifier dataEntityIdentifier, out IEnumerable<IHdFileMapping> fileMappings);

		bool TryGetFilesMappingsByEntity(Guid dataEntityId, out IEnumerable<IHdFileMapping> dataEntityFilesMappings);

		bool TryGetFilesMappingsByFileType(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> dataEntityFilesMappings);

		bool TryGetFilesMappingsByFileType(Guid fileTypeIdentifier, out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingAndDataEntityIdentifiers);

		bool TryGetFilesMappingsByEntity(Guid dataEntityId, out IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingAndDataEntityIdentifiers);

		bool TryGetFileMappingsByRevision(int revision, out IEnumerable<IHdFileMapping> dataEntityFilesMappings);

		void SaveModifications();

		IHdFileMapping CreateFileMapping(ILantariaDataEntityIdentifier dataEntityIdentifier, string filePath, IHdDataFileDefinition fileDefinition, string variableSizeDataFilePath, int revision);

		void RemoveFileMappings(Guid entityId, IEnumerable<IHdFileMapping> dataEntityFilesMappings);

		void RemoveFileMappings(ILantariaDataEntityIdentifier dataEntityIdentifier);

		void RemoveMappingInformation(IHdFileMapping fileMapping);
	}
}
