using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdWaveformAnalysisParametersFileRowWriter
	{
		public static readonly Version FileVersion = new Version(3, 0);

		public static int RowSize => HdaDynamicAnalysisParametersFileRowWriter.RowSize + sizeof(float) * 2 + sizeof(int);

		public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter, IAnalysisParameterItem analysisParameterItem)
		{
			var waveformPoint = (WaveformAnalysisParameterItem)analysisParameterItem;
			Serialize(binaryWriter, variableSizeBinaryWriter,
				waveformPoint.TimeStamp,
				waveformPoint.ConfigurationNodeId,
				waveformPoint.DefinitionId,
				waveformPoint.InitialFixedFrequencyXValue,
				waveformPoint.InitialOrderTrackedXValue,
				waveformPoint.AmplitudeUnit == null ? string.Empty : waveformPoint.AmplitudeUnit.SystemName,
				waveformPoint.AmplitudeRectifier == null ? string.Empty : waveformPoint.AmplitudeRectifier.SystemName,
				waveformPoint.AmplitudeValues,
				variableSizeBinaryWriter.StreamPosition,
				(int)waveformPoint.SamplingSettings.Mode, waveformPoint.SamplingSettings.Rate, waveformPoint.SamplingSettings.Bandwidth,
				waveformPoint.SynchronizationIndex,
				waveformPoint.SpeedValue?.Value ?? 0.0f,
				waveformPoint.SpeedValue?.Unit == null ? string.Empty : waveformPoint.SpeedValue.Unit.SystemName,
				waveformPoint.SpeedRectifier == null ? string.Empty : waveformPoint.SpeedRectifier.SystemName,
				waveformPoint.TachoSynchronizationIndex,
				out _);
		}

		public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter,
			DateTime timeStamp, Guid configurationNodeId, Guid definitionId,
			float initialFixedFrequencyXValue, float initialOrderTrackedXValue,
			string amplitudeUnit, string amplitudeRectifier, float[] amplitudeValues,
			long positionInVariableSizeDataStream, int samplingMode, float samplingRate, float samplingBandwidth,
			int synchronizationIndex, float speedValue, string speedUnit, string speedRectifier,
			int tachoSynchronisationIndex, out int sizeOfWrittenVariableSizeData)
		{
			HdaDynamicAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeBinaryWriter,
				timeStamp, configurationNodeId, definitionId,
				positionInVariableSizeDataStream, samplingMode, samplingRate, samplingBandwidth,
				synchronizationIndex, speedValue, speedUnit, speedRectifier, out sizeOfWrittenVariableSizeData);
			binaryWriter.Write(initialFixedFrequencyXValue);
			binaryWriter.Write(initialOrderTrackedXValue);
			binaryWriter.Write(tachoSynchronisationIndex);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeUnit);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeRectifier);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeBinaryWriter, amplitudeValues);
		}
	}
}
