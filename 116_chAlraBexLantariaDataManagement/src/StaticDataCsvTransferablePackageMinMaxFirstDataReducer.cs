using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository;
using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement
{
    /// <summary>
    /// Data reducer for the static parameter, which will only reduce data in a specified interval,
    /// if the relevant data is a) maximum, b) minimum, c) first. Correctly supports grainings of 
    /// static data.
    /// </summary>
    public class StaticDataCsvTransferablePackageMinMaxFirstDataReducer : BaseCsvTransferablePackageReducer
    {
        #region Members

        private readonly MinMaxFirstDataReductionDescriptor m_reductionDescriptor;
        private readonly IStaticDataCsvTransferablePackageDataExtractor m_dataExtractor;

        private DateTime? m_nextTimestampGate;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets this transferable package reducer priority.
        /// If there is more than one sensor transferable package reducer,
        /// then only that with the highest priority shall be selected
        /// to create the transferable package.
        /// </summary>
        public override int Priority { get { return 1; } }
        /// <summary>
        /// Gets the amount of data points contained in this static 
        /// transferable package.
        /// </summary>
        public override int ReducedItemsCount { get { return m_reducedItemsCount; } }
        /// <summary>
        /// When reduced, the first value present in the reduced package item.
        /// </summary>
        public override DateTime? ReducedFirstEntry { get { return m_reducedFirstEntry; } }
        /// <summary>
        /// When reduced, the last value present in the reduced package item.
        /// </summary>
        public override DateTime? ReducedLastEntry { get { return m_reducedLastEntry; } }
        /// <summary>
        /// In case of grained data, contains all present configuation revisions
        /// from this reduced data.
        /// </summary>
        public override IEnumerable<int> ReducedConfigurationRevisions
        {
            get { return m_reducedRevisions; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of 
        /// the <see cref="StaticDataCsvTransferablePackageMinMaxFirstDataReducer"/> class.
        /// </summary>
        /// <param name="contentIdentifier">Content identifier.</param>
        /// <param name="reductionDescriptor">Descriptor for the reduction of the data.</param>
        /// <param name="dataExtractor">Static data extractor.</param>
        public StaticDataCsvTransferablePackageMinMaxFirstDataReducer(
            DataRepositoryContentIdentifier contentIdentifier, 
            MinMaxFirstDataReductionDescriptor reductionDescriptor,
            IStaticDataCsvTransferablePackageDataExtractor dataExtractor) :
            base(contentIdentifier)
        {
            if (reductionDescriptor == null)
            {
                throw new ArgumentNullException("reductionDescriptor");
            }
            if (dataExtractor == null)
            {
                throw new ArgumentNullException("dataExtractor");
            }

            m_reductionDescriptor = reductionDescriptor;
            m_dataExtractor = dataExtractor;
            // The count starts at zero and only PostLinesWrite increases it.
            m_reducedItemsCount = 0;

            ResetValues();
        }

        #endregion

        #region BaseRepositoryItemReducer overrides

        /// <summary>
        /// Processes the single line.
        /// </summary>
        /// <param name="line">Line.</param>
        /// <param name="output">Receiving output stream.</param>
        protected override void ProcessLine(string line, Stream output)
        {
            if (line == null)
            {
                throw new ArgumentNullException("line");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (!output.CanWrite)
            {
                throw new ArgumentException("The given stream does not support writing.", "output");
            }

            var splittedLine = RowParserHelper.SplitLine(line);

            var value = m_dataExtractor.ExtractMagnitude(splittedLine);
            var timestamp = m_dataExtractor.ExtractTimestamp(splittedLine);
            var revision = m_dataExtractor.ExtractConfigurationRevision(splittedLine);
            var configurationId = m_dataExtractor.ExtractConfigurationId(splittedLine);

            var flushNecessary = false;
            // The interval check comes before this line is recorded, so the previous interval is
            // written out first and this line counts toward the new interval.
            ProcessTimestamp(timestamp, out flushNecessary);
            if (flushNecessary)
            {
                Flush(output);
            }

            if (!m_minPersistedLines.ContainsKey(configurationId))
            {
                // Placeholders carry no line and start at the extreme float values, so the first
                // compared reading of an interval always replaces them. This applies when the
                // first-line role is off or has already been filled.
                m_minPersistedLines[configurationId] = new InternalPackageItem(float.MaxValue);
            }
            if (!m_maxPersistedLines.ContainsKey(configurationId))
            {
                m_maxPersistedLines[configurationId] = new InternalPackageItem(float.MinValue);
            }

            // The held last line is dropped on every reading. It is stored again below only when
            // this line is not kept as first, min or max, so the final package never holds one
            // reading twice under two roles.
            m_totalLastPersistedLines.Remove(configurationId);
            var valueChanged = false;
            if (!m_totalFirstPersistedLines.ContainsKey(configurationId))
            {
                m_totalFirstPersistedLines[configurationId] =
                    new Pair<InternalPackageItem, bool>(
                        new InternalPackageItem(configurationId, line, value, revision, timestamp),
                        false);
                valueChanged = true;

                // Min and max are seeded with the value only, without a line, so ContainsLine
                // stays false. A later reading must be strictly above or below this value to be
                // kept, and equal readings are not written again.
                m_minPersistedLines[configurationId] = new InternalPackageItem(value);
                m_maxPersistedLines[configurationId] = new InternalPackageItem(value);
            }
            else
            {
                // A first line is taken either at the start of a new interval or, when no first
                // exists yet, only after this configuration's total first line has already been
                // flushed. Otherwise the total first line already plays that role.
                if (this.m_reductionDescriptor.First && (flushNecessary ||
                    (
                        !m_firstPersistedLines.ContainsKey(configurationId) &&
                        !m_totalFirstPersistedLines.Where(kvp => !kvp.Value.Item2).Select(x => x.Key)
                                    .Contains(configurationId)
                    )))
                {
                    m_firstPersistedLines[configurationId] = new InternalPackageItem(configurationId, line, value, revision, timestamp);
                    valueChanged = true;

                    m_minPersistedLines[configurationId] = new InternalPackageItem(value);
                    m_maxPersistedLines[configurationId] = new InternalPackageItem(value);

                    // Returning here leaves the first line out of the last-line slot, which was
                    // cleared above.
                    return;
                }

                if (this.m_reductionDescriptor.Max || this.m_reductionDescriptor.Min)
                {
                    if (this.m_reductionDescriptor.Max && value > m_maxPersistedLines[configurationId].Value)
                    {
                        m_maxPersistedLines[configurationId] = new InternalPackageItem(configurationId, line, value, revision, timestamp);
                        valueChanged = true;
                    }
                    if (this.m_reductionDescriptor.Min && value < m_minPersistedLines[configurationId].Value)
                    {
                        m_minPersistedLines[configurationId] = new InternalPackageItem(configurationId, line, value, revision, timestamp);
                        valueChanged = true;
                    }
                }
            }

            // Only a reading that changed no kept role becomes the candidate last line. It is
            // written only if it is still the latest reading when the final package is flushed.
            if (!valueChanged)
            {
                m_totalLastPersistedLines[configurationId] = new InternalPackageItem(configurationId, line, value, revision, timestamp);
            }
        }

        /// <summary>
        /// Flush all lines in memory according to the specified
        /// reduction behavior, and in a time-sorted manner.
        /// </summary>
        /// <param name="output">Receiving output stream.</param>
        /// <param name="isFinalPackage">Flag indicating whether this is the final package.</param>
        protected override void Flush(Stream output, bool isFinalPackage = false)
        {
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (!output.CanWrite)
            {
                throw new ArgumentException("The given stream does not support writing.", "output");
            }

            var writer = new StreamWriter(output);

            var allItems = new List<InternalPackageItem>();
            if (m_totalFirstPersistedLines.Any(l => !l.Value.Item2))
            {
                allItems.AddRange(m_totalFirstPersistedLines.Where(l => !l.Value.Item2).Select(l => l.Value.Item1));
                // Every total first line is marked as written, so each configuration's very first
                // reading is emitted exactly once over the whole run.
                m_totalFirstPersistedLines.ForEach(l => l.Value.Item2 = true);
            }
            if (m_reductionDescriptor.First)
            {
                if (m_firstPersistedLines.Any(l => l.Value.ContainsLine))
                {
                    allItems.AddRange(m_firstPersistedLines.Where(l => l.Value.ContainsLine).Select(l => l.Value));
                }
            }
            if (m_reductionDescriptor.Min)
            {
                if (m_minPersistedLines.Any(l => l.Value.ContainsLine))
                {
                    allItems.AddRange(m_minPersistedLines.Where(l => l.Value.ContainsLine).Select(l => l.Value));
                }
            }
            if (m_reductionDescriptor.Max)
            {
                if (m_maxPersistedLines.Any(l => l.Value.ContainsLine))
                {
                    allItems.AddRange(m_maxPersistedLines.Where(l => l.Value.ContainsLine).Select(l => l.Value));
                }
            }
            if (isFinalPackage)
            {
                if (m_totalLastPersistedLines.Any(l => l.Value.ContainsLine))
                {
                    allItems.AddRange(m_totalLastPersistedLines.Where(l => l.Value.ContainsLine).Select(l => l.Value));
                }
            }

            if (allItems.Any())
            {
                // Distinct relies on InternalPackageItem equality, which compares timestamp,
                // value, revision and configuration id but not the raw line. The same reading
                // collected under several roles is therefore written once.
                var distinctList = allItems.Distinct();
                // Rows are written in timestamp order, whatever order the role dictionaries
                // produced them in.
                distinctList.OrderBy(l => l.Timestamp).ForEach(l => writer.WriteLine(l.Line));
                writer.Flush();

                // Counters, time span and revisions grow only from rows actually written. An empty
                // flush leaves them unchanged.
                PostLinesWrite(distinctList);
            }

            // Only the per-interval first, min and max are cleared here. The total first and total
            // last dictionaries survive across flushes.
            ResetValues();
        }

        /// <summary>
        /// Does adjust all relevant reduction lists after lines
        /// have been written to file.
        /// </summary>
        /// <param name="persistedLines">Persisted lines.</param>
        private void PostLinesWrite(IEnumerable<InternalPackageItem> persistedLines)
        {
            // The first and last entries only widen over successive flushes and never shrink.
            if (!m_reducedFirstEntry.HasValue ||
                persistedLines.Select(l => l.Timestamp).Min() < m_reducedFirstEntry.Value)
            {
                m_reducedFirstEntry = persistedLines.Select(l => l.Timestamp).Min();
            }
            if (!m_reducedLastEntry.HasValue ||
                persistedLines.Select(l => l.Timestamp).Max() > m_reducedLastEntry.Value)
            {
                m_reducedLastEntry = persistedLines.Select(l => l.Timestamp).Max();
            }

            // Except also removes duplicates within this batch, so each revision is listed once.
            m_reducedRevisions.AddRange(persistedLines.Select(l => l.Revision).Except(m_reducedRevisions));

            // Distinct rows are counted, so a reading kept under several roles adds one.
            m_reducedItemsCount += persistedLines.Count();
        }

        /// <summary>
        /// Processes the timestamp of the single line entry.
        /// </summary>
        /// <param name="timestamp">Timestamp.</param>
        /// <param name="isNewInterval">Out: flag indicating whether this is a new interval.</param>
        private void ProcessTimestamp(DateTime timestamp, out bool isNewInterval)
        {
            isNewInterval = false;
            
            if (!m_nextTimestampGate.HasValue)
            {
                // The gate is first aligned down to a whole unit of the interval's unit, then
                // moved one full interval ahead. For example, with a 15-minute interval, a reading
                // at 10:07:30 drops its 30-second remainder to 10:07:00, so the gate becomes
                // 10:22:00.
                var timestampdivider = (new Duration(1.0, m_reductionDescriptor.ReductionInterval.Unit)).ToTimeSpan();
                var remainder = timestamp.Ticks % timestampdivider.Ticks;
                m_nextTimestampGate = timestamp.Subtract(TimeSpan.FromTicks(remainder));
                m_nextTimestampGate = m_nextTimestampGate.Value.Add(m_reductionDescriptor.ReductionInterval.ToTimeSpan());
                // The very first timestamp always counts as a new interval, so the first line of
                // the run triggers a flush of the still-empty state.
                isNewInterval = true;
            }
            if (timestamp >= m_nextTimestampGate.Value)
            {
                // The gate steps forward in whole intervals until it passes the timestamp, which
                // skips intervals that had no readings. With a gate of 10:22 and a reading at
                // 10:50, the gate moves to 10:37 and then to 10:52. The gate is never reset, so
                // intervals stay aligned across flushes.
                while (m_nextTimestampGate.Value <= timestamp)
                {
                    m_nextTimestampGate = m_nextTimestampGate.Value.Add(m_reductionDescriptor.ReductionInterval.ToTimeSpan());
                }
                isNewInterval = true;
            }
        }

        /// <summary>
        /// Resets all values and restores the initial state.
        /// </summary>
        private void ResetValues()
        {
            // The per-configuration gate and the total dictionaries are deliberately not touched,
            // because they carry state across intervals.
            m_firstPersistedLines.Clear();
            m_minPersistedLines.Clear();
            m_maxPersistedLines.Clear();
        }

        #endregion

        #region Internal Package Item

        /// <summary>
        /// Represents a single line in the transferable package.
        /// </summary>
        private sealed class InternalPackageItem : IEquatable<InternalPackageItem>
        {
            #region Private Members

            private readonly int m_id;

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets a flag indicating whether the current items contains line data.
            /// </summary>
            public bool ContainsLine { get { return !String.IsNullOrEmpty(Line); } }
            /// <summary>
            /// Gets the raw string data of the line, i.e. the timestamp, the revision
            /// and the magnitude.
            /// </summary>
            public string Line { get; }
            /// <summary>
            /// Gets the value, i.e. the magnitude contained in this package item.
            /// </summary>
            public float Value { get; }
            /// <summary>
            /// Gets the revision (timestamp-ordered) of the item.
            /// </summary>
            public int Revision { get; }
            /// <summary>
            /// Gets the timestamp of the item.
            /// </summary>
            public DateTime Timestamp { get; }

            #endregion

            #region Constructor

            public InternalPackageItem(int id, string line, float value, int revision, DateTime timestamp)
            {
                m_id = id;

                Line = line;
                Value = value;
                Revision = revision;
                Timestamp = timestamp;
            }
            /// <summary>
            /// This constructor builds a comparison-only item with no line. Flush skips it because
            /// ContainsLine is false.
            /// </summary>
            public InternalPackageItem(float value) :
                this(0, null, value, 0, new DateTime())
            {
            }

            #endregion

            #region IEquatable<InternalPackageItem> implementation

            /// <summary>
            /// Equality ignores Line, so two items with equal data but different raw text count as
            /// the same reading.
            /// </summary>
            public bool Equals(InternalPackageItem other)
            {
                if (other != null)
                {
                    if (other.Timestamp.Equals(Timestamp))
                    {
                        if (other.Value.Equals(Value) && other.Revision == Revision)
                        {
                            return other.m_id == m_id;
                        }
                    }
                }
                return false;
            }

            #endregion

            #region Hashcode overrides

            public override int GetHashCode()
            {
                // Overflow in the hash arithmetic wraps instead of throwing.
                unchecked
                {
                    // The hash combines the same fields that Equals compares, which keeps Distinct
                    // consistent.
                    return ((((((17 * 23) + Timestamp.GetHashCode()) * 23) + Value.GetHashCode()) * 23) + Revision.GetHashCode()) * 23 + m_id.GetHashCode();
                }
            }

            #endregion
        }

        #endregion

        #region Members

        /// <summary>
        /// Holds all maximum lines that have been collected.
        /// </summary>
        private readonly Dictionary<int, InternalPackageItem> m_maxPersistedLines
            = new Dictionary<int, InternalPackageItem>();
        /// <summary>
        /// Holds all minimum lines that have been collected.
        /// </summary>
        private readonly Dictionary<int, InternalPackageItem> m_minPersistedLines
            = new Dictionary<int, InternalPackageItem>();
        /// <summary>
        /// Holds all first lines that have been collected.
        /// </summary>
        private readonly Dictionary<int, InternalPackageItem> m_firstPersistedLines
            = new Dictionary<int, InternalPackageItem>();
        /// <summary>
        /// Holds the "Total first" line that have been collected, i.e.
        /// the lines that will be flushed absolutely to file.
        /// </summary>
        private readonly Dictionary<int, Pair<InternalPackageItem, bool>> m_totalFirstPersistedLines
            = new Dictionary<int, Pair<InternalPackageItem, bool>>();
        /// <summary>
        /// Holds the "Total last" line that have been collected, i.e.
        /// the lines that will be flushed absolutely to file, the very last
        /// line stored.
        /// </summary>
        private readonly Dictionary<int, InternalPackageItem> m_totalLastPersistedLines
            = new Dictionary<int, InternalPackageItem>();

        /// <summary>
        /// Holds the total count of items reduced thus far.
        /// </summary>
        private int m_reducedItemsCount;
        /// <summary>
        /// Holds the first reduced timestamp.
        /// </summary>
        private DateTime? m_reducedFirstEntry;
        /// <summary>
        /// Holds the last reduced timestamp.
        /// </summary>
        private DateTime? m_reducedLastEntry;
        /// <summary>
        /// Holds all reduced revisions.
        /// </summary>
        private readonly List<int> m_reducedRevisions = new List<int>();

        #endregion
    }
}
