/*
 * Reads Hydro waveform rows for the waveform point entity, using the generic point reader's loop.
 * As each file is entered, TryReadFileHeader caches that file's header by mapping index.
 * TryReadWaveform then uses the cached data format and scale range to decode the samples from the
 * variable-size file at the offset stored in the row. Min/max lookups and prioritization read only
 * the fixed row and never touch the samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

#pragma warning disable 618

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal sealed class HydroWaveformPointDataFilesReader : WaveformPointDataFilesReader
	{
		#region Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroWaveformPointDataFilesReader));
		/// <summary>
		/// Keyed by file mapping index; each file's own format and scale range are needed to decode
		/// its samples.
		/// </summary>
		private readonly Dictionary<int,WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		#endregion Fields

		#region Properties, Indexers

		protected override int RowSize => HydroWaveformDataFile.RowSize;

		#endregion Properties, Indexers

		public HydroWaveformPointDataFilesReader(
			IEnumerable<IHdFileMapping> fileMappings,
			IFilesArchive filesArchive,
			IFilesLock filesLock,
			IFileHeaderInformation fileHeaderInformation,
			WaveformPointDataEntity dataEntity,
			DataEntityCacheGroup dataEntityCacheGroup,
			IEnumerable<TimeRange> timeRanges,
			FileArchiveStreamMode streamMode,
			params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
				timeRanges, streamMode, filterConstraints)
		{
		}

		#region Overridden

		/// <summary>
		/// Single-item parsing is not available for this reader and always throws; the waveform and
		/// min/max overrides are used instead.
		/// </summary>
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			throw new NotSupportedException();
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (HydroWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out float min, out float max))
			{
				// The peak-to-peak spread serves as the priority, e.g. min −3 and max 5 give 8.
				value = Math.Abs(max - min);
				return true;
			}

			// Zero is only a placeholder; the false result tells the caller that no priority
			// exists.
			value = 0;
			return false;
		}

		protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo)
		{
			// The header must have been cached by TryReadFileHeader for this file first; without
			// it, the samples cannot be scaled, so reading stops with an exception.
			if(!_headersByFileIndex.TryGetValue(fileIndex, out WaveformDataHeader header) || header==null)
			{
				throw new InvalidOperationException("Hydro system properties not read in file");
			}

			// Only the fields needed for WaveformInfo and the sample offset are kept; the
			// statistics fields are discarded.
			if (HydroWaveformDataFile.TryParseRow(
				rowBytesWithoutTimestamp,
				out HydroSamplingSettings samplingSettings,
				out bool isRotationSpeedDefined,
				out _,
				out var rotationSpeed,
				out var flags,
				out TimeSpan startDeltaTime,
				out TimeSpan endDeltaTime,
				out TimeSpan synchronizationIndexOffset,
				out int pointCountPerRotation,
				out _,
				out _,
				out _,
				out _,
				out _,
				out _,
				out long variableSizeDataInterBinaryFilePosition))
			{
				// If the samples could be read, we create a waveform info
				if (HydroWaveformDataFile.TryParseVariableSizeDataRow(
					GetVariableSizeDataBinaryReader(fileIndex),
					variableSizeDataInterBinaryFilePosition,
					header.DataFormat,
					header.ScaleRange.Min,
					header.ScaleRange.Max,
					out float[] samples) && samples != null && samples.Any())
				{
					// Speed is passed only when the row marks it as defined; otherwise it is null.
					waveformInfo = new WaveformInfo(
						samplingSettings,
						timestamp,
						endDeltaTime,
						isRotationSpeedDefined ? new float?(rotationSpeed) : null,
						samples,
						flags.ToLantariaError());

					return true;
				}
			}

			// Reached when the row or its samples cannot be parsed, or when no samples are
			// present.
			waveformInfo = null;
			return false;
		}

		/// <summary>
		/// Reads the stored statistics straight from the fixed row, so this needs no cached header
		/// or variable-size file.
		/// </summary>
		protected override bool TryGetMinMaxValues(
			byte[] rowBytesWithoutTimestamp,
			DateTime timestamp,
			out float minValue,
			out DateTime timeOfMinValue,
			out float maxValue,
			out DateTime timeOfMaxValue,
			out IEnumerable<string> dataQualityErrors)
		{
			bool minMaxValueFound =
				HydroWaveformDataFile.TryParseRow(
					rowBytesWithoutTimestamp,
					out _,
					out _,
					out _,
					out _,
					out DataFlags flags,
					out _,
					out _,
					out _,
					out _,
					out minValue,
					out timeOfMinValue,
					out maxValue,
					out timeOfMaxValue,
					out _,
					out _,
					out _);

			// Flags are converted even when parsing failed, so dataQualityErrors always has a
			// value.
			dataQualityErrors = flags.ToLantariaError();

			return minMaxValueFound;
		}

		/// <summary>
		/// Does nothing outside the start of a file; at the start it reads the waveform header and
		/// skips past it.
		/// </summary>
		protected override bool TryReadFileHeader()
		{
			// Header of file is loaded at the first time getting a record
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var header))
				{
					_logger.Error("Systemproperty " + ReaderName + " could not been read in file");
					return false;
				}

				// If a file is entered again, its first cached header is kept and the duplicate is
				// ignored.
				if(!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
					_headersByFileIndex.Add(CurrentFileMappingIndex, header);

				// Update reader position, used in loop 
				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		#endregion Overridden
	}
}
