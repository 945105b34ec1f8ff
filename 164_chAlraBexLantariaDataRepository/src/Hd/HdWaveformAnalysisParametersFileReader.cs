using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal class HdWaveformAnalysisParametersFileReader : CurrentOrderTrackedWaveformArchivedFile
	{
		protected override int RowSize => HdWaveformAnalysisParametersFileRowWriter.RowSize;

		public HdWaveformAnalysisParametersFileReader(IHdFileMapping fileMapping, IFilesArchive filesArchive, IFilesLock filesLock, Guid? configurationNodeId, Guid? definitionId)
			: base(fileMapping, filesArchive, filesLock, configurationNodeId, definitionId)
		{
		}

		protected override bool TryParse(Guid configurationNodeId, Guid definitionId, DateTime timeStamp, int fileIndex, out IAnalysisParameterItem analysisParameterItem)
		{
			if (!base.TryParse(configurationNodeId, definitionId, timeStamp, fileIndex, out analysisParameterItem) || !HdHelper.TryDeserializeInt(CurrentBinaryReader, out var tachoSynchronizationIndex))
			{
				analysisParameterItem = null;
				return false;
			}
			PositionInFile += sizeof(int);
			((WaveformAnalysisParameterItem)analysisParameterItem).TachoSynchronizationIndex = tachoSynchronizationIndex;
			return true;
		}
	}
}
