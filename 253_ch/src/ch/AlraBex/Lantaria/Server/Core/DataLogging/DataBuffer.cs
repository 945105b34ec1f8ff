/*
 * Keeps a bounded history of data items per entity, each in a ring buffer created on first add,
 * and answers lookups by time range, by exact timestamp, by exact timestamp plus earlier items, or
 * for the newest item. Every method locks on the shared dictionary, so adds and reads from
 * different threads run one at a time. Reads treat the highest index as newest and scan backwards
 * from it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    public class DataBuffer
    {
        private static readonly TimeSpan _minimumUpdateRate = TimeSpan.FromMilliseconds(100);

        /// <summary>
        /// Capacity is computed only when an entity's ring buffer is created, so changing this
        /// later affects only entities added afterwards.
        /// </summary>
        public TimeSpan BufferLength;

        private readonly Dictionary<ILantariaDataEntityIdentifier, RingBuffer<ILantariaDataItem>> _buffer = new();

        public DataBuffer(TimeSpan bufferLength)
        {
            BufferLength = bufferLength;
        }

        public void AddData(ILantariaDataItem dataItem)
        {
            lock (_buffer)
            {
                if (!_buffer.TryGetValue(dataItem.EntityIdentifier, out RingBuffer<ILantariaDataItem>? ringBuffer))
                {
                    // Capacity assumes at most one item per 100 ms, e.g. 10 s gives 100 slots and
                    // 250 ms truncates to 2.
                    ringBuffer = new RingBuffer<ILantariaDataItem>((int)(BufferLength.TotalMilliseconds / _minimumUpdateRate.TotalMilliseconds));
                    _buffer.Add(dataItem.EntityIdentifier, ringBuffer);
                }

                ringBuffer.Add(dataItem);
            }
        }

        public bool TryGetData(ILantariaDataEntityIdentifier dataEntityIdentifier, DateTime from, DateTime to, out List<ILantariaDataItem> dataItems)
        {
            dataItems = new List<ILantariaDataItem>();

            lock (_buffer)
            {
                if (_buffer.TryGetValue(dataEntityIdentifier, out RingBuffer<ILantariaDataItem>? ringBuffer))
                {
                    // Scanning newest to oldest and inserting at index 0 returns items oldest
                    // first.
                    for (int i = ringBuffer.Count - 1; i >= 0; i--)
                    {
                        ILantariaDataItem dataItem = ringBuffer[i];

                        if (dataItem.TimeStamp <= to && dataItem.TimeStamp >= from)
                        {
                            dataItems.Insert(0, dataItem);
                        }
                        else if (dataItem.TimeStamp < from)
                        {
                            // Stopping at the first item older than from assumes items were added
                            // in timestamp order.
                            break;
                        }
                    }
                }

                return dataItems.Count > 0;
            }
        }

        public bool TryGetData(ILantariaDataEntityIdentifier dataEntityIdentifier, DateTime timestamp, out ILantariaDataItem? dataItem)
        {
            dataItem = null;

            lock (_buffer)
            {
                if (_buffer.TryGetValue(dataEntityIdentifier, out RingBuffer<ILantariaDataItem>? ringBuffer))
                {
                    for (int i = ringBuffer.Count - 1; i >= 0; i--)
                    {
                        ILantariaDataItem currentDataItem = ringBuffer[i];

                        // With duplicate timestamps the newest matching item is returned.
                        if (currentDataItem.TimeStamp == timestamp)
                        {
                            dataItem = currentDataItem;

                            break;
                        }
                    }
                }

                return dataItem != null;
            }
        }

        /// <summary>
        /// Returns the newest item at exactly timestamp preceded by up to returnedPreviousData
        /// older items, in chronological order; nothing if no exact match exists.
        /// </summary>
        public bool TryGetData(ILantariaDataEntityIdentifier dataEntityIdentifier, DateTime timestamp, int returnedPreviousData, out List<ILantariaDataItem> dataItems)
        {
            dataItems = new List<ILantariaDataItem>();

            lock (_buffer)
            {
                if (_buffer.TryGetValue(dataEntityIdentifier, out RingBuffer<ILantariaDataItem>? ringBuffer))
                {
                    // Clamps the request to the items that can exist before a match, e.g. 5
                    // requested with 3 stored becomes 2.
                    if(returnedPreviousData > ringBuffer.Count - 1)
                    {
                        returnedPreviousData = ringBuffer.Count - 1;
                    }

                    bool isDataPopulated = false;

                    for (int i = ringBuffer.Count - 1; i >= 0; i--)
                    {
                        ILantariaDataItem currentDataItem = ringBuffer[i];

                        // Trace with [t1, t2, t3], timestamp t2 and 1 requested: t3 is skipped, t2
                        // is added, t1 is inserted in front and the count reaches 0, giving [t1,
                        // t2].
                        if (!isDataPopulated && currentDataItem.TimeStamp == timestamp)
                        {
                            dataItems.Add(currentDataItem);
                            isDataPopulated = true;
                        }
                        else if(isDataPopulated)
                        {
                            dataItems.Insert(0, currentDataItem);
                            returnedPreviousData--;
                        }

                        // With 0 requested, the loop stops right after the match.
                        if(isDataPopulated && returnedPreviousData <= 0)
                        {
                            break;
                        }
                    }
                }

                return dataItems.Any();
            }
        }

        public bool TryGetLastData(ILantariaDataEntityIdentifier dataEntityIdentifier, out ILantariaDataItem? dataItem)
        {
            dataItem = null;

            lock (_buffer)
            {
                if (_buffer.TryGetValue(dataEntityIdentifier, out RingBuffer<ILantariaDataItem>? ringBuffer) && ringBuffer.Count > 0)
                {
                    // Newest item by index; false is returned when the entity has no buffer or it
                    // is empty.
                    dataItem = ringBuffer[ringBuffer.Count - 1];

                    return true;
                }

                return dataItem != null;
            }
        }
    }
}
