/*
 * Turns a stream of waveform pieces into output items, keeping one buffer per entity. Pieces that
 * need no aggregation are wrapped at once. Other pieces are joined onto their entity's buffer
 * while they continue it with no gap or overlap; otherwise they start a new buffer. Once a buffer
 * spans more revolutions than configured, synchronized items are cut from it, passed through the
 * optional filter and turned into TWaveform by the item creator. The buffer dictionary and the
 * filter are instance state with no locking of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
	public class WaveformAggregator<TWaveform> where TWaveform : ILantariaWaveformDataItem
	{
		private readonly Func<AggregatedDataItem, TWaveform> _itemCreator;
		private readonly int _numberOfRevolutions;
		private readonly IWaveformSynchronizer _waveformSynchronizer;
		private readonly IWaveformFilter _filter;
		/// <summary>
		/// Holds at most one buffer per entity identifier; starting a new buffer overwrites the old
		/// one, so any data not yet extracted from it is discarded.
		/// </summary>
		private readonly Dictionary<ILantariaDataEntityIdentifier, AggregatedDataItem> _pendingWaveforms = new Dictionary<ILantariaDataEntityIdentifier, AggregatedDataItem>();

		/// <summary>
		/// Limits how long a buffer may keep growing while it is fed pieces that are not complete
		/// on their own.
		/// </summary>
		private static readonly TimeSpan _maxBufferDuration = TimeSpan.FromMinutes(2.0);
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformAggregator<TWaveform>));

		public WaveformAggregator(
			Func<AggregatedDataItem, TWaveform> itemCreator,
			int numberOfRevolutions,
			IWaveformSynchronizer waveformSynchronizer,
			IWaveformFilter filter = null)
		{
			_itemCreator = itemCreator;
			_numberOfRevolutions = numberOfRevolutions;
			_waveformSynchronizer = waveformSynchronizer;
			_filter = filter;
		}

		public bool HandleNextWaveform(AggregatedDataItem newItem, out IEnumerable<TWaveform> extractedItems)
		{
			_logger.Debug($"New processed waveform for: {newItem.Entity.Id}, Time: {newItem.StartTime:O} - {newItem.EndTime:O}, #Points={newItem.Points.Count}, BW={newItem.SamplingSettings.Rate * newItem.Duration.TotalSeconds}");

			// These items bypass the buffer, the synchronizer and the filter, and the call reports
			// success with exactly one item.
			if (!newItem.NeedAggregation)
			{
				extractedItems = new[] { _itemCreator(newItem) };
				return true;
			}

			if (!newItem.ContainsAllTachoTimestamps)
			{
				throw new NotSupportedException("Aggregation of waveforms without ALL tachotimestamps is not supported (use InitializeAggregationContextAlternative?)");
			}

			AggregatedDataItem currentWaveform;

			// The piece is joined only if it continues the stored buffer; otherwise it becomes the
			// entity's new buffer.
			if (_pendingWaveforms.TryGetValue(newItem.Entity.Identifier, out var bufferedItem) && CanUseBufferItem(bufferedItem, newItem))
			{
				bufferedItem.JoinWaveform(newItem);
				currentWaveform = bufferedItem;
			}
			else
			{
				_pendingWaveforms[newItem.Entity.Identifier] = newItem;
				if (_logger.DebugEnabled)
				{
					_logger.Trace("New empty buffer item - timestamp: {0}", newItem.Timestamp);
				}

				currentWaveform = newItem;
				// The single filter instance is reset whenever any entity starts a new buffer.
				_filter?.Reset();
			}

			var newAvailableItems = new List<TWaveform>();

			// Repeats so that one call can yield several items; it stops at the first failing
			// condition, and IsComplete runs first, so it can throw before the synchronizer is
			// asked.
			while (IsComplete(currentWaveform) && _waveformSynchronizer.CanUseItem(currentWaveform, out var timestampsToExtract) && currentWaveform.TryExtractSynchronizedItem(
				       newItem, timestampsToExtract, out var extractedWaveformDataItem))
			{
				if (_logger.DebugEnabled)
				{
					_logger.Trace($"Waveform extracted: #Points: {currentWaveform.Points.Count}");
				}

				if (_filter?.Filter(extractedWaveformDataItem, _numberOfRevolutions) ?? true)
				{
					newAvailableItems.Add(_itemCreator(extractedWaveformDataItem));
					if (_logger.DebugEnabled)
					{
						_logger.Trace($"Extracted waveform passed the filter and was added to newAvailableItems: {extractedWaveformDataItem.Timestamp:O}");
					}
				}
				else if (_logger.DebugEnabled)
				{
					_logger.Trace($"Extracted waveform did not pass the filter and was dropped: {extractedWaveformDataItem.Timestamp:O}");
				}
			}

			extractedItems = newAvailableItems;
			// Returns false both when nothing was extracted and when every extracted item was
			// rejected by the filter.
			return extractedItems.Any();
		}

		private static bool HasDataHoles(AggregatedDataItem currentWaveform, AggregatedDataItem newItem)
		{
			var timeDifference = newItem.StartTime - currentWaveform.EndTime;
			// A gap counts as a hole when it exceeds 1 ms: a buffer ending at 5.000 s followed by
			// a piece starting at 5.002 s gives 2 ms, so a new buffer is started.
			var hasHoles = timeDifference.TotalSeconds > 1e-3f;
			if (_logger.DebugEnabled && hasHoles)
			{
				_logger.Trace("Structure with larger gap: New item data - timestamp: {0}", newItem.Timestamp);
			}

			return hasHoles;
		}

		private bool CanUseBufferItem(AggregatedDataItem bufferItem, AggregatedDataItem newItem)
		{
			// An incomplete piece may extend the buffer only within two minutes of the buffer's
			// start: a buffer started at 0 s and a piece at 130 s exceed 120 s, so the buffer
			// restarts.
			return !HasDataHoles(bufferItem, newItem) && !HasOverlap(bufferItem, newItem) && (IsComplete(newItem) || newItem.StartTime - bufferItem.StartTime < _maxBufferDuration);
		}

		private bool HasOverlap(AggregatedDataItem bufferItem, AggregatedDataItem newItem)
		{
			if ((bufferItem.EndTime - newItem.StartTime).TotalSeconds > 1e-3f)
			{
				if (_logger.DebugEnabled)
				{
					_logger.Trace("Structures with overlap: New item data - timestamp: {0}", newItem.Timestamp);
				}

				return true;
			}

			// Catches pieces whose times line up but whose first tacho mark comes before the
			// buffer's last one, meaning revolutions would repeat.
			if (bufferItem.TachoTimes.Any() && newItem.TachoTimes.Any() && bufferItem.TachoTimes.Last() > newItem.TachoTimes.First())
			{
				if (_logger.DebugEnabled)
				{
					_logger.Trace("Buffered item and new items have overlapping revolutions, starting again with the newest: New item data - timestamp: {0}", newItem.Timestamp);
				}

				return true;
			}

			return false;
		}

		private bool IsComplete(AggregatedDataItem aggregatedDataItem)
		{
			if (!aggregatedDataItem.ContainsAllTachoTimestamps)
			{
				throw new NotSupportedException("This method does not support structures without tacho timestamps");
			}

			var tachoTimes = aggregatedDataItem.TachoIndexes;
			// With four revolutions configured, at least five tacho indexes are needed before the
			// buffer counts as complete.
			return tachoTimes.Count > _numberOfRevolutions;
		}
	}
}
