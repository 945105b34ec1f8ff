/*
 * Turns one already-split CSV row of a transferable package into a binary data-file row, with one
 * parser per data kind: phasor, scalar, vector, spectrum and waveform. Every parser reads the
 * entity id and revision from fields 1 and 2. Each Serialize parses the timestamp from field 0,
 * skips rows that are not newer than the last written one, parses the remaining fields leniently
 * and hands them to the matching row writer, which returns the byte count. The spectrum and
 * waveform parsers also write to a second, variable-size stream. They may fill in the file's scale
 * range from the entity before the header and the rows are written.
 */
using System;
using System.IO;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

[assembly: AssemblyTitle("Lantaria.DataManagement.Hd.Xmc")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyDefaultAlias("Lantaria.DataManagement.Hd.Xmc.dll")]
[assembly: AssemblyInformationalVersion("7.6.0.17307")]
[assembly: AssemblyVersion("7.6.0.17307")]

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
#pragma warning disable CS1591
	/// <summary>
	/// Phasor rows use fixed-size data only. Fields 3 to 8 carry the DC value, the gap current, the
	/// phase angle, the condition number, the sample count and a last float.
	/// </summary>
	internal class XmcPhasorDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser
	{
		/// <summary>
		/// Because this is false, the variable-size writer and stream position are ignored and the
		/// reported variable-size byte count is always 0.
		/// </summary>
		public bool HasVariableSizeData => false;

		/// <summary>
		/// Phasor files need nothing beyond the common header, so this writes no bytes.
		/// </summary>
		public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
		}

		/// <summary>
		/// Unlike Serialize, this uses int.Parse, so a missing or non-numeric id or revision throws
		/// instead of becoming 0.
		/// </summary>
		public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
		{
			entityId = int.Parse(transferablePackageFieldValues[1]);
			entityRevision = int.Parse(transferablePackageFieldValues[2]);
		}

		/// <summary>
		/// Throws on a null main writer before anything is parsed. A row is written only when its
		/// timestamp is strictly later than lastWrittenTimestamp.
		/// </summary>
		public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
		{
			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));

			// The timestamp is needed first because it alone decides whether the row is written or
			// skipped.
			timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
			// Equal timestamps count as already present. A re-sent row with the same time as the
			// last written one returns SuccessWithAlreadyPresentData with both sizes 0, and no
			// bytes are written.
			if (timeStamp <= lastWrittenTimestamp)
			{
				sizeOfWrittenData = 0;
				sizeOfWrittenVariableSizeData = 0;
				return SerializeResult.SuccessWithAlreadyPresentData;
			}

			// The return values are ignored here, so an unparsable value is passed on as whatever
			// TryParseFloat leaves in its out parameter.
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out float dcValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out float gapCurrentValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[5], out float phaseAngle);
			// For backward compatibility
			if (!uint.TryParse(transferablePackageFieldValues[7], out uint sampleCount))
				sampleCount = 0;
			// The flag handed to the writer as the overrange argument is the return value of
			// TryParseFloat on field 8, not a separately parsed field.
			bool gapCurrentValueOverrange = RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out float gapCurrentValueOrFilteredDc);
			// An unparsable condition number becomes 0, because byte.TryParse sets its out value
			// to 0 on failure.
			byte.TryParse(transferablePackageFieldValues[6], out byte conditionNum);

			sizeOfWrittenVariableSizeData = 0;
			// The row writer reports how many bytes it wrote, and that count is returned to the
			// caller as sizeOfWrittenData.
			sizeOfWrittenData = XmcPhasorDataFileRowWriter.Serialize(binaryWriter, timeStamp, gapCurrentValueOverrange,
				gapCurrentValueOrFilteredDc, sampleCount, dcValue, gapCurrentValue, phaseAngle, conditionNum);

			return SerializeResult.Success;
		}
	}

	/// <summary>
	/// Scalar rows have the same shape as phasor rows with a single value. Field 3 holds the value,
	/// 4 the condition number, 5 the sample count and 7 the float whose parse result becomes the
	/// overrange flag.
	/// </summary>
	internal class XmcScalarDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser
	{
		public bool HasVariableSizeData => false;

		public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
		}

		public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
		{
			entityId = int.Parse(transferablePackageFieldValues[1]);
			entityRevision = int.Parse(transferablePackageFieldValues[2]);
		}

		public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
		{
			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));

			timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
			if (timeStamp <= lastWrittenTimestamp)
			{
				sizeOfWrittenData = 0;
				sizeOfWrittenVariableSizeData = 0;
				return SerializeResult.SuccessWithAlreadyPresentData;
			}

			// Field 6 is not read by this parser.
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out float value);
			// For backward compatibility
			if (!uint.TryParse(transferablePackageFieldValues[5], out uint sampleCount))
				sampleCount = 0;
			// As in the phasor parser, the overrange flag is whether field 7 parsed as a float.
			bool overrange = RowParserHelper.TryParseFloat(transferablePackageFieldValues[7], out float filteredValue);
			byte.TryParse(transferablePackageFieldValues[4], out byte conditionNum);

			sizeOfWrittenVariableSizeData = 0;
			// The argument order differs from the field order: the overrange flag and the filtered
			// value come before the sample count, the value and the condition number.
			sizeOfWrittenData = XmcScalarDataFileRowWriter.Serialize(binaryWriter, timeStamp, overrange,
				filteredValue, sampleCount, value, conditionNum);

			return SerializeResult.Success;
		}
	}

	/// <summary>
	/// Spectrum rows carry an array of line values in field 3 plus many scalar fields up to index
	/// 21. The array goes through the variable-size writer, and the header gets an additional part.
	/// </summary>
	internal class XmcSpectrumDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser
	{
		/// <summary>
		/// Because this is true, callers must pass a non-null variable-size writer to Serialize, or
		/// it throws.
		/// </summary>
		public bool HasVariableSizeData => true;

		/// <summary>
		/// The cast throws InvalidCastException if the entity is not a spectrum entity. The scale
		/// range is filled in first so that the header is written with it.
		/// </summary>
		public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
			CheckDataFileOptions(dataFileOptions, (IXmcSpectrumDataEntity)dataEntity);
			XmcSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions);
		}

		public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
		{
			entityId = int.Parse(transferablePackageFieldValues[1]);
			entityRevision = int.Parse(transferablePackageFieldValues[2]);
		}

		/// <summary>
		/// Validates the entity type and both writers, skips already-present rows, checks the
		/// declared length against the entity, then parses and serializes.
		/// </summary>
		public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
		{
			// This type check runs before the timestamp test, so a wrong entity throws even for a
			// row that would otherwise be skipped.
			if (dataEntity is not IXmcSpectrumDataEntity spectrumDataEntity)
				throw new ArgumentException($"{nameof(dataEntity)} is not a valid {nameof(IXmcSpectrumDataEntity)}", nameof(dataEntity));

			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));

			if (variableSizeDataBinaryWriter == null)
				throw new ArgumentNullException(nameof(variableSizeDataBinaryWriter));

			timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
			if (timeStamp <= lastWrittenTimestamp)
			{
				sizeOfWrittenData = 0;
				sizeOfWrittenVariableSizeData = 0;
				return SerializeResult.SuccessWithAlreadyPresentData;
			}

			// Only the exact value 1 in field 21 enables channel display properties. Any other
			// number, or an unparsable field, leaves the flag false.
			bool hasChannelDisplayProperties = false;
			if (byte.TryParse(transferablePackageFieldValues[21], out byte tValueByte))
			{
				hasChannelDisplayProperties = tValueByte == 1;
			}

			float[] values;
			// A non-numeric length in field 4 is rejected outright by the else branch below rather
			// than defaulted.
			if (int.TryParse(transferablePackageFieldValues[4], out int length))
			{
				// Length should be equals to the spectrum line count + 1 as it contains the transducer gap data
				if (length != spectrumDataEntity.LineCount + 1)
					throw new ArgumentException("Unexpected data length");

				// Example: LineCount 400 requires a declared length of 401, and field 3 must then
				// parse to 401 floats.
				RowParserHelper.TryParseFloatArray(transferablePackageFieldValues[3],
					out values);

				if (hasChannelDisplayProperties)
				{
					// With display properties the array holds two entries per line, and the check
					// uses integer division. For length 401, an array of 802 or 803 floats passes,
					// while 801 fails.
					if (values.Length / 2 != length)
						throw new ArgumentException("Unexpected data length");
				}
				else if (values.Length != length)
					throw new ArgumentException("Unexpected data length");
			}
			else
			{
				throw new ArgumentException("Unexpected data length");
			}

			// For spectrum only.
			int.TryParse(transferablePackageFieldValues[20],
				out int overSampling);

			// Field 5 becomes the computation mode and defaults to 0 when unparsable. Like the
			// fields that follow it, it is passed through to the row writer unvalidated.
			int.TryParse(transferablePackageFieldValues[5],
				out int computationMode);

			RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out float acquisitionFrequency); 

			bool gapCurrentValueOverrange = false;
			if (byte.TryParse(transferablePackageFieldValues[7], out byte overrangeByte))
			{
				gapCurrentValueOverrange = overrangeByte == 1;
			}

			RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out float gapCurrentValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[9], out float filteredGap);
			// Fields 10 and 11 are parsed as 64-bit integers, while the other peak fields are
			// floats.
			long.TryParse(transferablePackageFieldValues[10], out long mostSignificantPeakFrequency);
			long.TryParse(transferablePackageFieldValues[11], out long mostSignificantPeakAmpLogRange);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[12], out float mostSignificantPeakAmplitude);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[13], out float filteredMostSignificantPeakAmplitude0);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[14], out float filteredMostSignificantPeakAmplitude1);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[15], out float filteredMostSignificantPeakAmplitude2);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[16], out float filteredMostSignificantPeakLogRange0); 
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[17], out float filteredMostSignificantPeakLogRange1); 
			int.TryParse(transferablePackageFieldValues[18], out int lineSpacing);
			if (!uint.TryParse(transferablePackageFieldValues[19], out uint sampleCount))
				sampleCount = 0;

			// This runs on every written row, so a scale range that is still invalid is set from
			// the entity just before the first row that needs it.
			CheckDataFileOptions(dataFileOptions, spectrumDataEntity);

			// The writer returns the fixed-size byte count and reports the variable-size byte
			// count through the out argument. It is given the current variable-size stream
			// position so the row can refer to where its array lands.
			sizeOfWrittenData = XmcSpectrumDataFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, dataFileOptions,
				timeStamp, hasChannelDisplayProperties, values, overSampling, computationMode, acquisitionFrequency, gapCurrentValueOverrange, gapCurrentValue,
				filteredGap, mostSignificantPeakFrequency, mostSignificantPeakAmpLogRange, mostSignificantPeakAmplitude,
				filteredMostSignificantPeakAmplitude0, filteredMostSignificantPeakAmplitude1, filteredMostSignificantPeakAmplitude2,
				filteredMostSignificantPeakLogRange0, filteredMostSignificantPeakLogRange1,
				lineSpacing, sampleCount, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

			return SerializeResult.Success;
		}

		/// <summary>
		/// Only acts for ScaledUInt16 files whose scale range is not yet valid. Once the range is
		/// set, later calls leave it unchanged unless IsValid turns false again.
		/// </summary>
		private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, IXmcSpectrumDataEntity spectrumDataEntity)
		{
			if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16 && !dataFileOptions.ScaleRange.IsValid)
			{
				float minValue;
				float maxValue;
				// An IntegrationCount of 0 selects the full display range. Any other count selects
				// the measured min and max. Both are converted to the reference before use.
				if (spectrumDataEntity.IntegrationCount == 0)
				{
					minValue = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
					maxValue = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
				}
				else
				{
					minValue = spectrumDataEntity.MeasuredMinValue.ConvertToReference().Value;
					maxValue = spectrumDataEntity.MeasuredMaxValue.ConvertToReference().Value;
				}
				// The range is stored on the shared options object, so the header and every later
				// row of this file see the same range.
				dataFileOptions.ScaleRange.SetRange(minValue, maxValue, true);
			}
		}
	}

	/// <summary>
	/// Vector rows carry x and y values in fields 3 and 4, the condition number in 5, the sample
	/// count in 6, and a float in 7 whose parse result becomes the overrange flag.
	/// </summary>
	internal class XmcVectorDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser
	{
		public bool HasVariableSizeData => false;

		public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
		}

		public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
		{
			entityId = int.Parse(transferablePackageFieldValues[1]);
			entityRevision = int.Parse(transferablePackageFieldValues[2]);
		}

		public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
		{
			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));

			timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
			if (timeStamp <= lastWrittenTimestamp)
			{
				sizeOfWrittenData = 0;
				sizeOfWrittenVariableSizeData = 0;
				return SerializeResult.SuccessWithAlreadyPresentData;
			}

			RowParserHelper.TryParseFloat(transferablePackageFieldValues[3], out float xValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[4], out float yValue);
			// For backward compatibility
			if (!uint.TryParse(transferablePackageFieldValues[6], out uint sampleCount))
				sampleCount = 0;
			// The overrange flag is whether field 7 parsed as a float, and the parsed number is
			// passed on as the filtered x value.
			bool xFilteredValueOverrange = RowParserHelper.TryParseFloat(transferablePackageFieldValues[7], out float xFilteredValue);
			byte.TryParse(transferablePackageFieldValues[5], out byte conditionNum);

			sizeOfWrittenVariableSizeData = 0;
			sizeOfWrittenData = XmcVectorDataFileRowWriter.Serialize(binaryWriter, timeStamp, xFilteredValueOverrange,
				xFilteredValue, sampleCount, xValue, yValue, conditionNum);

			return SerializeResult.Success;
		}
	}

	/// <summary>
	/// Waveform rows carry a point array in field 3 and statistics computed from it. Time values
	/// for the points are derived from the sampling settings. Unlike the other parsers, this one
	/// serializes through an instance row writer.
	/// </summary>
	internal class XmcWaveformDataCsvTransferablePackageRowParser : IDataCsvTransferablePackageRowParser
	{
		/// <summary>
		/// The one row writer is created in the constructor and reused for every row this parser
		/// serializes.
		/// </summary>
		private readonly XmcWaveformDataFileRowWriter _rowWriter;
		public bool HasVariableSizeData => true;

		public XmcWaveformDataCsvTransferablePackageRowParser()
		{
			_rowWriter = new XmcWaveformDataFileRowWriter();
		}

		/// <summary>
		/// The cast throws InvalidCastException for a non-waveform entity. The range is set before
		/// the header part is written.
		/// </summary>
		public void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
			CheckDataFileOptions(dataFileOptions, (IWaveformDataEntity)dataEntity);
			XmcWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions, dataEntity);
		}

		public void ParseEntityInformation(string[] transferablePackageFieldValues, out int entityId, out int entityRevision)
		{
			entityId = int.Parse(transferablePackageFieldValues[1]);
			entityRevision = int.Parse(transferablePackageFieldValues[2]);
		}

		public SerializeResult Serialize(IDataEntity dataEntity, string[] transferablePackageFieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, IHdDataFileOptions dataFileOptions, DateTime lastWrittenTimestamp, out DateTime timeStamp, out int sizeOfWrittenData, out int sizeOfWrittenVariableSizeData)
		{
			// This requires the concrete XmcWaveformDataEntity class, not only the waveform
			// interface used by CheckDataFileOptions.
			if (dataEntity is not XmcWaveformDataEntity waveformDataEntity)
				throw new ArgumentException($"{nameof(dataEntity)} is not a valid {nameof(XmcWaveformDataEntity)}", nameof(dataEntity));

			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));

			if (variableSizeDataBinaryWriter == null)
				throw new ArgumentNullException(nameof(variableSizeDataBinaryWriter));

			timeStamp = RowParserHelper.ParseTimeStamp(transferablePackageFieldValues[0]);
			if (timeStamp <= lastWrittenTimestamp)
			{
				sizeOfWrittenData = 0;
				sizeOfWrittenVariableSizeData = 0;
				return SerializeResult.SuccessWithAlreadyPresentData;
			}

			float[] values;
			float minValue;
			float maxValue;
			int minValueIndex;
			int maxValueIndex;
			double meanValue;
			double rmsValue; 
			// The declared length must equal the entity's PointCount, and the parsed array must
			// match it as well. A non-numeric length throws.
			if (int.TryParse(transferablePackageFieldValues[4], out int length))
			{ 
				// WaveformDataEntity length = PointCount only
				if (length != waveformDataEntity.PointCount)
					throw new ArgumentException("Unexpected data length");

				// One pass over the array yields the values plus the min and max with their
				// indices, the mean and the RMS. The indices are used below to derive two
				// timestamps.
				RowParserHelper.TryParseFloatArrayWithStats(transferablePackageFieldValues[3], out values, out minValue, out minValueIndex, out maxValue, out maxValueIndex, out meanValue, out rmsValue);

				if (values.Length != length)
					throw new ArgumentException("Unexpected values length");
			}
			else
			{
				throw new ArgumentException("Unexpected data length");
			}

			int.TryParse(transferablePackageFieldValues[5],
				out int computationMode);

			// Field 6 is both passed to the writer and used with the computation mode to build the
			// sampling settings for the step time.
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[6], out float acquisitionFrequency); 

			bool gapCurrentValueOverrange = false;
			if (byte.TryParse(transferablePackageFieldValues[7], out byte overrangeByte))
			{
				gapCurrentValueOverrange = overrangeByte == 1;
			}

			RowParserHelper.TryParseFloat(transferablePackageFieldValues[8], out float gapCurrentValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[9], out float filteredGap);
			long.TryParse(transferablePackageFieldValues[10], out long minus1GOnlyValueFrequency);
			long.TryParse(transferablePackageFieldValues[11], out long minus1GOnlyValueLogRange);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[12], out float minus1GOnlyValue);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[13], out float filteredMinus1GOnlyValue0);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[14], out float filteredMinus1GOnlyValue1);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[15], out float filteredMinus1GOnlyValue2);
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[16], out float filteredMinus1GOnlyValueLogRange0); 
			RowParserHelper.TryParseFloat(transferablePackageFieldValues[17], out float filteredMinus1GOnlyValueLogRange1); 
			int.TryParse(transferablePackageFieldValues[18], out int samplingPeriod);
			if (!uint.TryParse(transferablePackageFieldValues[19], out uint sampleCount))
				sampleCount = 0;

			DateTime currentDateTime;
			DateTime finalPointDateTime;
			// The computation mode is cast straight to SamplingMode. When no step time can be
			// derived, the else branch stamps both derived times with the row timestamp.
			if (LantariaMath.TryGetStepTimeValue(new XmcSamplingSettings((SamplingMode)computationMode, acquisitionFrequency), out float dt))
			{
				// The long from field 11 is treated as a tick count for the TimeSpan.
				// currentDateTime is computed for minValueIndex, and finalPointDateTime for
				// maxValueIndex.
				currentDateTime = HdHelper.ComputeWaveformTimeValue(timeStamp, TimeSpan.FromTicks(minus1GOnlyValueLogRange), length, minValueIndex, dt);
				finalPointDateTime = HdHelper.ComputeWaveformTimeValue(timeStamp, TimeSpan.FromTicks(minus1GOnlyValueLogRange), length, maxValueIndex, dt);
			}
			else
			{
				// With no usable step time, both derived times fall back to the row timestamp.
				currentDateTime = timeStamp;
				finalPointDateTime = timeStamp;
			}

			// Runs per row, as for spectra, and uses only the full display range whatever the
			// integration count.
			CheckDataFileOptions(dataFileOptions, waveformDataEntity);

			// The mean and RMS are computed as doubles and narrowed to float for the writer.
			sizeOfWrittenData = _rowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter, dataFileOptions, waveformDataEntity,
				timeStamp, values, computationMode, acquisitionFrequency, gapCurrentValueOverrange, gapCurrentValue,
				filteredGap, minus1GOnlyValueFrequency, minus1GOnlyValueLogRange, minus1GOnlyValue,
				filteredMinus1GOnlyValue0, filteredMinus1GOnlyValue1, filteredMinus1GOnlyValue2,
				filteredMinus1GOnlyValueLogRange0, filteredMinus1GOnlyValueLogRange1,
				samplingPeriod, sampleCount, minValue, currentDateTime, maxValue, finalPointDateTime, (float)meanValue, (float)rmsValue, variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);

			return SerializeResult.Success;
		}

		/// <summary>
		/// Only fills in an invalid range for ScaledUInt16 files, taking the bounds from the full
		/// display min and max converted to the reference.
		/// </summary>
		private static void CheckDataFileOptions(IHdDataFileOptions dataFileOptions, IWaveformDataEntity waveformDataEntity)
		{
			if (dataFileOptions.DataFormat == HdDataFormat.ScaledUInt16 && !dataFileOptions.ScaleRange.IsValid)
			{
				// Unlike the spectrum version, this never uses the measured range.
				float minValue = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
				float maxValue = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
				dataFileOptions.ScaleRange.SetRange(minValue, maxValue, true);
			}
		}
	}
}
#pragma warning restore CS1591
