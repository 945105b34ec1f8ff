/*
 * Decodes speed-and-SSI rows: a fixed 68-byte row in the standard file and a two-string record in
 * the variable-size file. TryParseRow reads the variable-data offset, the standard sampling
 * settings, the synchronization index and the speed. TryParseVariableSizeDataRow seeks to that
 * offset and reads the speed's unit and rectifier names.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using System.IO;
	using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
	using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

	internal static class HdSpeedAndSsiAnalysisParametersFile
	{
		public  const Int32     ROW_SIZE                                = 68;
		private const Int32     PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY  = 8 + 12; // see TryParse                       => RowSamplingSettings + synchronizationIndex + speedValue 
		private const Int32     SAMPLING_BANDWIDTH_SIZE                 = sizeof(Single);
		/// <summary>
		/// 28 is the 8-byte offset read by HdAnalysisParametersFileRow plus the 20 local bytes; 68
		/// is the 48-byte common row plus those same 20.
		/// </summary>
		internal const Int32    PARSE_ROW_NUMBER_OF_BYTES_READ          = 8 + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY;

		private static readonly Logger _logger = LoggerProvider.GetLogger("AlraBex.Lantaria.DataRepository.Hd.HdSpeedAndSsiAnalysisParametersFilesAccess");

		/// <summary>
		/// Outputs start as null, 0 and NaN. Fields read before a failure keep their values, so
		/// samplingSettings can be non-null when the method returns false at the synchronization
		/// index or the speed.
		/// </summary>
		public static Boolean TryParseRow(BinaryReader         binaryReader,
		                                  out Int64               positionInVariableSizeDataStream,
		                                  out ISamplingSettings samplingSettings,
		                                  out Int32             synchronizationIndex,
		                                  out Single         speedValue)
		{
			samplingSettings = null;
			synchronizationIndex = 0;
			speedValue = Single.NaN;

			if (!HdAnalysisParametersFileRow.TryParseRow(
				    binaryReader, 
				    out positionInVariableSizeDataStream))
			{
				_logger.Error($"Unable to read the row!");
				return false;
			}
			
			if(!HdHelper.TryDeserializeStandardSamplingSettings(binaryReader, out StandardSamplingSettings concreteSamplingSettings))
			{
				_logger.Error($"Unable to read StandardSamplingSettings!");
				return false;
			}

			samplingSettings = concreteSamplingSettings;

			if (!HdHelper.TryDeserializeInt(binaryReader, out synchronizationIndex))
			{
				_logger.Error($"Unable to read the synchronizationIndex!");
				return false;
			}
			
			if (!HdHelper.TryDeserializeFloat(binaryReader, out speedValue))
			{
				_logger.Error($"Unable to read the speedValue!");
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// The position is set absolutely, so the stream must be seekable. Unlike the cartesian
		/// parser, a unit already read is kept when reading the rectifier fails. Empty names become
		/// null without a lookup.
		/// </summary>
		public static Boolean TryParseVariableSizeDataRow(BinaryReader binaryReader,
		                                                  Int64 positionInVariableSizeDataStream,
		                                                  out Unit speedUnit,
		                                                  out Rectifier speedRectifier)
		{
			binaryReader.BaseStream.Position = positionInVariableSizeDataStream;
			
			speedUnit      = null;
			speedRectifier = null;

			if (!HdHelper.TryDeserializeString(binaryReader, out String concreteSpeedUnit))
			{
				return false;
			}

			speedUnit = String.IsNullOrEmpty(concreteSpeedUnit) ? null : Unit.Get(concreteSpeedUnit);

			if (!HdHelper.TryDeserializeString(binaryReader, out String concreteSpeedRectifier))
			{
				return false;
			}

			speedRectifier = String.IsNullOrEmpty(concreteSpeedRectifier) ? null : Rectifier.Get(concreteSpeedRectifier);

			return true;
		}

		
	}
}
