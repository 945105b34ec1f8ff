using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdAnalysisParametersFilesMapping
	{
		IFilesArchive FilesArchive { get; }

		IEnumerable<IHdFileMapping> FileMappings { get; }

		void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, DateTime timeStamp);

		void RemoveMappingInformation(IHdFileMapping fileMapping);

		bool TryGetFilesMappings(Guid fileTypeIdentifier, out IEnumerable<IHdFileMapping> fileMappings);

		bool TryGetFileMappings(Guid configurationNodeId, out IHdFileMapping fileMapping);

		void RemoveMapping(Guid configurationNodeId);

		IHdFileMapping CreateFileMapping(Guid configurationNodeId, string filePath, IHdAnalysisParametersFileDefinition fileDefinition, string variableSizeDataFilePath);

		bool TryGetConfigurationNodeId(IHdFileMapping fileMapping, out Guid configurationNodeId);

		void SaveModifications();
	}
}
