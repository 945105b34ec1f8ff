/*
 * Writes one cartesian-pair item as a fixed row in the standard stream and four strings in the
 * variable-size stream. The fixed row stores the variable stream's position taken before the
 * strings are written, which is the offset the parser later seeks to.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

	public static class HdCartesianPairAnalysisParametersFileRowWriter
	{
		/// <summary>
		/// Matches the 56-byte row length the parser expects.
		/// </summary>
		public static Int32 RowSize => HdCartesianPairAnalysisParametersFile.ROW_SIZE;

		/// <summary>
		/// The cast throws InvalidCastException for any other item type. A missing unit or
		/// rectifier is written as an empty string, which the parser turns back into null. The byte
		/// count of the variable data is discarded.
		/// </summary>
		public static void Serialize(ThreadSafeBinaryWriter binaryWriter,
		                             ThreadSafeBinaryWriter variableSizeBinaryWriter,
		                             IAnalysisParameterItem analysisParameterItem)
		{
			var concreteAnalysisParameterItem = (CartesianPairAnalysisParameterItem)analysisParameterItem;

			var xUnit = concreteAnalysisParameterItem.XValue.Unit      == null ? String.Empty : concreteAnalysisParameterItem.XValue.Unit.SystemName;
			var xRectifier = concreteAnalysisParameterItem.XRectifier == null ? String.Empty : concreteAnalysisParameterItem.XRectifier.SystemName;
			var yUnit = concreteAnalysisParameterItem.YValue.Unit      == null ? String.Empty : concreteAnalysisParameterItem.YValue.Unit.SystemName;
			var yRectifier = concreteAnalysisParameterItem.YRectifier  == null ? String.Empty : concreteAnalysisParameterItem.YRectifier.SystemName;

			Serialize(
				binaryWriter,
				variableSizeBinaryWriter,
				concreteAnalysisParameterItem.TimeStamp,
				concreteAnalysisParameterItem.ConfigurationNodeId,
				concreteAnalysisParameterItem.DefinitionId,
				concreteAnalysisParameterItem.XValue.Value,
				xUnit,
				xRectifier,
				concreteAnalysisParameterItem.YValue.Value,
				yUnit,
				yRectifier,
				variableSizeBinaryWriter.StreamPosition,
				out _);
		}

		/// <summary>
		/// Writes the common prefix, then x and y as Singles, then xUnit, xRectifier, yUnit and
		/// yRectifier in that order, which the parser reads in the same order.
		/// sizeOfWrittenVariableSizeData is the sum of the four lengths returned by
		/// SerializeString. The position argument is stored as given and is not checked against
		/// variableSizeBinaryWriter.
		/// </summary>
		public static void Serialize(ThreadSafeBinaryWriter binaryWriter,
		                             ThreadSafeBinaryWriter variableSizeBinaryWriter,
		                             DateTime timeStamp,
		                             Guid configurationNodeId,
		                             Guid definitionId,
		                             Single xValue,
		                             String xUnit,
		                             String xRectifier,
		                             Single yValue,
		                             String yUnit,
		                             String yRectifier,
		                             Int64 positionInVariableSizeDataStream,
		                             out Int32 sizeOfWrittenVariableSizeData)
		{
			HdAnalysisParametersFileRowWriter.Serialize(binaryWriter,
			                                     timeStamp,
			                                     configurationNodeId,
			                                     definitionId,
			                                     positionInVariableSizeDataStream);

			binaryWriter.Write(xValue);
			binaryWriter.Write(yValue);

			sizeOfWrittenVariableSizeData  = HdHelper.SerializeString(variableSizeBinaryWriter, xUnit);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, xRectifier);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, yUnit);
			sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, yRectifier);
		}
	}
}
