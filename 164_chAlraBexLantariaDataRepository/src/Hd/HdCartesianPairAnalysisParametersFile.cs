/*
 * Decodes cartesian-pair rows. Each has a fixed 56-byte row in the standard file, holding the
 * common prefix plus two Single values, and a record of four strings in the variable-size file.
 * TryParseRow reads the row's offset, then x and y. TryParseVariableSizeDataRow then seeks to that
 * offset and reads the unit and rectifier names for x and y.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	using System;
	using System.IO;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

	internal static class HdCartesianPairAnalysisParametersFile
	{
		/// <summary>
		/// 56 is the 48-byte common row plus two 4-byte Single values.
		/// </summary>
		public  const Int32     ROW_SIZE                              = 56; // see TryParseRow
		private const Int32     X_VALUE_SIZE                          = sizeof(Single);
		private const Int32     Y_VALUE_SIZE                          = sizeof(Single);
		private const Int32     PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY= X_VALUE_SIZE + Y_VALUE_SIZE; // see TryParseRow
		/// <summary>
		/// Passed to the file definition and used by the reader builder as the key for
		/// HdCartesianPairAnalysisParametersReader.
		/// </summary>
		public static readonly  Version FileVersion                   = new Version(2, 0);

		/// <summary>
		/// Need to read 16 relative to position in variableSizeDataStream
		/// Need to use GetVariableSizeDataBinaryReader to apply the position on a new binaryReaderStream
		/// </summary>
		internal const Int32 PARSE_ROW_NUMBER_OF_BYTES_READ = 8 + PARSE_ROW_NUMBER_OF_BYTES_READ_LOCALLY;

		private static readonly Logger _logger = LoggerProvider.GetLogger("AlraBex.Lantaria.DataRepository.Hd.HdCartesianPairAnalysisParametersFile");
		
		/// <summary>
		/// Reads the offset, then x, then y, the same order the row writer uses. x and y start as
		/// NaN, and the first failure logs and returns false.
		/// </summary>
		public static Boolean TryParseRow(BinaryReader binaryReader, 
		                                  out Single   xValue,
		                                  out Single   yValue,
		                                  out Int64    positionInVariableSizeDataStream)
		{
			xValue = Single.NaN;
			yValue = Single.NaN;

			if (!HdAnalysisParametersFileRow.TryParseRow(
				    binaryReader,
				    out positionInVariableSizeDataStream))
			{
				_logger.Error($"Unable to read the row!");
				return false;
			}

			if (!HdHelper.TryDeserializeFloat(binaryReader, out xValue))
			{
				_logger.Error($"Unable to read xValue!");
				return false;
			}

			if (!HdHelper.TryDeserializeFloat(binaryReader, out yValue))
			{
				_logger.Error($"Unable to read yValue!");
				return false;
			}

			return true;
		}


		/// <summary>
		/// Sets the stream position absolutely, so the stream must be seekable and the offset must
		/// come from the row just parsed. The four names are read in writer order, and &amp;&amp;
		/// stops at the first failed read, after which all four outputs are null. An empty name,
		/// which the writer stores for a missing unit or rectifier, becomes null without a lookup.
		/// </summary>
		public static Boolean TryParseVariableSizeDataRow(BinaryReader variableSizeDataBinaryReader,
		                                                  Int64 positionInVariableSizeDataStream,
		                                                  out Unit xUnit,
		                                                  out Rectifier xRectifier,
		                                                  out Unit yUnit,
		                                                  out Rectifier yRectifier)
		{
			variableSizeDataBinaryReader.BaseStream.Position = positionInVariableSizeDataStream;
			
			if (    HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out String xConcreteUnitSystemName)
			     && HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out String xConcreteRectifierSystemName)
			     && HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out String yConcreteUnitSystemName)
			     && HdHelper.TryDeserializeString(variableSizeDataBinaryReader, out String yConcreteRectifierSystemName))
			{
				xUnit      = String.IsNullOrEmpty(xConcreteUnitSystemName) ? null : Unit.Get(xConcreteUnitSystemName);
				xRectifier = String.IsNullOrEmpty(xConcreteRectifierSystemName) ? null : Rectifier.Get(xConcreteRectifierSystemName);
				
				yUnit      = String.IsNullOrEmpty(yConcreteUnitSystemName) ? null : Unit.Get(yConcreteUnitSystemName);
				yRectifier = String.IsNullOrEmpty(yConcreteRectifierSystemName) ? null : Rectifier.Get(yConcreteRectifierSystemName);

				return true;
			}

			xUnit = null;
			xRectifier = null;
			yUnit = null;
			yRectifier = null;
			
			return false;
		}
	}
}
