using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdAnalysisParametersFileDefinition : IHdFileDefinition
	{
		IFileHeaderInformation FileHeaderInformation { get; }

		AnalysisParameterType AnalysisParameterType { get; }

		void Write(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, IAnalysisParameterItem item);
	}
}
