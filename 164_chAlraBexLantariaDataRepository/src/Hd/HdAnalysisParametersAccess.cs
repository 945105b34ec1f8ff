using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract partial class HdAnalysisParametersAccess<THdAnalysisParametersReader, THdAnalysisParametersWriter> : HdAccessBase, IHdAnalysisParametersAccess, IAnalysisParametersAccess, IHdAccess, IDisposable
		where THdAnalysisParametersReader : IAnalysisParametersReader
		where THdAnalysisParametersWriter : IHdAnalysisParametersWriter, IAnalysisParametersWriter
	{
		protected IHdDataRepository DataRepository { get; }

		public abstract IHdAnalysisParametersFilesMapping FilesMapping { get; }

		public virtual bool SupportsRead => true;

		public virtual bool SupportsWrite => true;

		public IEnumerable<IHdAnalysisParametersFileDefinition> AnalysisParametersFileDefinitions => HdAnalysisParametersProvider.AvailableAnalysisParametersFilesDefinitionByAnalysisParameterType.Values.Distinct().ToArray();

		protected HdAnalysisParametersAccess(IHdDataRepository dataRepository)
		{
			DataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
		}

		public abstract THdAnalysisParametersReader GetReader();

		public abstract THdAnalysisParametersWriter GetWriter();

		IAnalysisParametersReader IAnalysisParametersAccess.GetReader()
		{
			return GetReader();
		}

		IAnalysisParametersWriter IAnalysisParametersAccess.GetWriter()
		{
			return GetWriter();
		}

		public IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent)
		{
			return HdAccessUpdateDescriptors.Get(DataRepository, AnalysisParametersFileDefinitions, fileType => FilesMapping != null && FilesMapping.TryGetFilesMappings(fileType, out IEnumerable<IHdFileMapping> fileMappings) ? fileMappings : null, out archiveTooRecent);
		}

		public abstract void Dispose();
	}
}
