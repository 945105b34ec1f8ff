using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
    public partial class AggregatedDataItem
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AggregatedDataItem));

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregatedDataItem" /> class.
        /// Use this constructor when the data item has been acquired when the DSP was tacho synchronized.
        /// The points do not need synchronized
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="points">Point are usually the waveform</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="flags">The data flags</param>
        /// <param name="samplingSettings">The samplingSettings</param>
        /// <param name="pointCountPerRotation">The point count per rotation.</param>
        /// <param name="rotationDirection">The rotation direction.</param>
        /// <param name="isSpeedAvailable">if speed available</param>
        /// <param name="startSpeed">if available, the speed at the start of the waveform</param>
        /// <param name="endSpeed">if available, the speed at the end of the waveform</param>
        /// <param name="startTime">The start time of the waveform</param>
        /// <param name="endTime">The end time of the waveform</param>
        /// <param name="tachoPresent">true if a tacho is present in the last point of the waveform. Internal use</param>
        /// <param name="tachoTime">The time of the tacho present in the last point</param>
        public AggregatedDataItem(IDataEntity entity, IEnumerable<float> points, DateTime timestamp,
            uint flags, SamplingSettingsBase samplingSettings, int pointCountPerRotation,
            RotationDirection rotationDirection, bool isSpeedAvailable, float startSpeed, float endSpeed,
            DateTime startTime, DateTime endTime, bool tachoPresent, DateTime tachoTime)
        {
            Entity = entity;
            NeedAggregation = false;
            Timestamp = timestamp;
            Flags = flags;
            SamplingSettings = samplingSettings;
            PointCountPerRotation = pointCountPerRotation;
            RotationDirection = rotationDirection;
            IsSpeedAvailable = isSpeedAvailable;
            StartSpeed = startSpeed;
            EndSpeed = endSpeed;
            StartTime = startTime;
            EndTime = endTime;
            TachoPresent = tachoPresent;
            TachoTime = tachoTime;
            Points.AddRange(points);
            CheckIntegrity();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AggregatedDataItem" /> class.
        /// Use this constructor when the data item has been acquired when the DSP was NOT tacho synchronized.
        /// The points have to be synchronized before configuring the DSP.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="points">Points do not need to be synchronized</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <param name="flags">The data flags</param>
        /// <param name="samplingSettings">The samplingSettings</param>
        /// <param name="pointCountPerRotation">The point count per rotation.</param>
        /// <param name="rotationDirection">The rotation direction.</param>
        /// <param name="isSpeedAvailable">if speed available</param>
        /// <param name="startSpeed">if available, the speed at the start of the waveform</param>
        /// <param name="endSpeed">if available, the speed at the end of the waveform</param>
        /// <param name="startTime">The start time of the waveform</param>
        /// <param name="endTime">The end time of the waveform</param>
        /// <param name="tachoPresent">true if a tacho is present in the last point of the waveform. Internal use</param>
        public AggregatedDataItem(IDataEntity entity, IEnumerable<float> points, DateTime timestamp,
            uint flags, SamplingSettingsBase samplingSettings, int pointCountPerRotation,
            RotationDirection rotationDirection, bool isSpeedAvailable, float startSpeed, float endSpeed,
            DateTime startTime, DateTime endTime, bool tachoPresent, IList<DateTime> tachoTimes)
        {
            Entity = entity;
            // Items built here carry loose points plus every tacho time, so they must be cut into
            // whole-turn blocks before use.
            NeedAggregation = true;
            Timestamp = timestamp;
            Flags = flags;
            SamplingSettings = samplingSettings;
            PointCountPerRotation = pointCountPerRotation;
            RotationDirection = rotationDirection;
            IsSpeedAvailable = isSpeedAvailable;
            StartSpeed = startSpeed;
            EndSpeed = endSpeed;
            StartTime = startTime;
            EndTime = endTime;
            TachoPresent = tachoPresent;
            TachoTimes = tachoTimes;
            // TachoTime mirrors the last tacho time; with an empty list LastOrDefault gives
            // default(DateTime).
            TachoTime = TachoTimes.LastOrDefault();
            ContainsAllTachoTimestamps = true;

            Points.AddRange(points);
            
            // TimeValues must be built before the tacho indexes, because
            // ComputeRoundedTachoIndexes maps each tacho time onto a sample slot in TimeValues.
            TimeValues = GetTimeValues();
            TachoIndexes = ComputeRoundedTachoIndexes();

            CheckIntegrity();
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <value>The entity.</value>
        public IDataEntity Entity { get; }

        /// <summary>
        /// Gets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        public DateTime Timestamp { get; internal set; }

        /// <summary>
        /// Gets the multiple or more likely flag value for the waveform
        /// </summary>
        /// <value>The flags.</value>
        public uint Flags { get; private set; }

        /// <summary>
        /// Gets the settings of this instance.
        /// </summary>
        /// <value>The settings.</value>
        public SamplingSettingsBase SamplingSettings
        {
            get;
        }

        /// <summary>
        /// Gets the point count per rotation.
        /// </summary>
        /// <value>The point count per rotation.</value>
        public int PointCountPerRotation { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is speed available.
        /// </summary>
        /// <value><c>true</c> if this instance is speed available; otherwise, <c>false</c>.</value>
        public bool IsSpeedAvailable { get; private set; }

        /// <summary>
        /// Gets the rotation speed in Hertz.
        /// </summary>
        /// <value>The speed in Hertz.</value>
        public float StartSpeed { get; private set; }

        /// <summary>
        /// Gets the rotation speed in Hertz.
        /// </summary>
        /// <value>The speed in Hertz.</value>
        public float EndSpeed { get; private set; }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        /// <value>The start time.</value>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// Gets the end time.
        /// </summary>
        /// <value>The end time.</value>
        public DateTime EndTime { get; private set; }

        /// <summary>
        /// Gets the duration.
        /// </summary>
        /// <value>The duration.</value>
        public TimeSpan Duration => EndTime - StartTime;

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public RotationDirection RotationDirection { get; set; }

        public bool TachoPresent { get; set; }

        public DateTime TachoTime { get; set; }
        
        public bool ContainsAllTachoTimestamps { get; }
        
        public DateTime[] TimeValues { get; private set; }

        public IList<DateTime> TachoTimes { get; private set; }

        public List<int> TachoIndexes { get; private set; }

        public List<float> Points { get; private set; } = new List<float>();

        public bool NeedAggregation { get; set; }

        /// <summary>
        /// Joins the waveform outside the tacho block.
        /// </summary>
        /// <param name="newWaveform">The new waveform.</param>
        public void JoinWaveform(AggregatedDataItem newWaveform)
        {
            // Only the scalar fields of a waveform without a tacho are taken over; its points are
            // dropped, so the stored points keep ending on a tacho.
            newWaveform.CheckIntegrity();

            EndSpeed = newWaveform.EndSpeed;
            Timestamp = newWaveform.Timestamp;
            // Flags are ANDed, so a flag stays set on the joined item only if every joined
            // waveform had it.
            Flags &= newWaveform.Flags;

            if (newWaveform.TachoPresent)
            {
                TachoPresent = newWaveform.TachoPresent;
                Points.AddRange(newWaveform.Points);
                IsSpeedAvailable |= newWaveform.IsSpeedAvailable;
                EndTime = newWaveform.EndTime;

                // Union removes repeated tacho times, so tachos shared by both waveforms are not
                // counted twice.
                TachoTimes = TachoTimes.Union(newWaveform.TachoTimes).ToList();
                TimeValues = GetTimeValues();
                TachoIndexes = ComputeRoundedTachoIndexes();
                // Tacho times earlier than the first sample cannot be mapped to a point index, so
                // they are dropped to keep TachoTimes and TachoIndexes aligned from the start.
                CleanUselessTachoIndexes();
            }

            CheckIntegrity();
        }

        /// <summary>
        /// Try to extract a new item from the current dataitem. The current dataitem MUST contain at least one waveform.
        /// The extraction is based on the tacho given in parameters. 
        /// Return a block which starts with the first tacho given and stops with the last tacho given. 
        /// The dataItem keeps the remaining points between the new waveform and the tachoTimes cover one more waveform.
        /// It's the responsibility for the caller to ensure that the tachoTimes are compatible with this waveform.
        /// </summary>
        /// <param name="newWaveform"></param>
        /// <param name="tachoTimesToUse">The tacho to use to extract the waveform.</param>
        /// <param name="aggregatedDataItem">The aggregated data item.</param>
        /// <returns>
        ///   <c>true</c> if the item could be extracted; otherwise <c>false</c>.
        /// </returns>
        public bool TryExtractSynchronizedItem(AggregatedDataItem newWaveform, DateTime[] tachoTimesToUse, out AggregatedDataItem aggregatedDataItem)
        {
            CheckIntegrity();

            // Exact DateTime equality is used here, so callers must pass times taken from this
            // item's own TachoTimes, not times that only nearly match.
            var notPresentTachoFromNewWaveform = tachoTimesToUse.Any(t => !TachoTimes.Contains(t));
            if (notPresentTachoFromNewWaveform)
            {
                _logger.Debug("Tachos cannot be used because the tachoTimesToUse are not present in the current dataItem");
                aggregatedDataItem = null;
                return false;
            }

            var itemStartTachoIndex = TachoTimes.IndexOf(tachoTimesToUse.First());
            var itemStopTachoIndex = TachoTimes.IndexOf(tachoTimesToUse.Last());

            // TachoIndexes can hold fewer entries than TachoTimes when trailing tachos fall after
            // the last sample; a stop tacho with no mapped index cannot end a block.
            if (itemStopTachoIndex >= TachoIndexes.Count)
            {
                _logger.Debug("Tachos cannot be used because the tachoTimesToUse are not compatible with this waveform");
                aggregatedDataItem = null;
                return false;
            }

            var itemStartIndex = TachoIndexes[itemStartTachoIndex];
            var itemEndIndex = TachoIndexes[itemStopTachoIndex];
            // The block starts one sample after the start tacho's slot, so that sample belongs to
            // the previous block and no point is shared at the start edge.
            var itemStartTime = TimeValues[itemStartIndex + 1];
            var itemStopTime = TimeValues[itemEndIndex];

            // The first tacho only marks where the block starts; the rest, one per turn, go with
            // the extracted item and its last one becomes the item's timestamp.
            var tachoTimes = tachoTimesToUse.Skip(1).ToList();
            aggregatedDataItem = ExtractItem(itemStartIndex+1, itemEndIndex, itemStartTime, itemStopTime, tachoTimes);

            // The stop tacho stays in the remainder so that it can act as the start tacho of the
            // next block.
            var tachoTimesForCurrentItem = TachoTimes
                .Where(t => t >= tachoTimesToUse.Last())
                .ToArray();
            // The remainder starts at the stop tacho's sample, matching the "+1" start offset used
            // for the next extraction. Example: stop index 499 keeps points 499 onward; the next
            // block starts at 500.
            RefreshCurrentItem(itemEndIndex, itemStopTime, tachoTimesForCurrentItem, newWaveform);
            return true;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return $"AggregatedDataItem {{Timestamp={Timestamp:o}, StartTime= {StartTime}, EndTime= {EndTime}, NeedAggregation={NeedAggregation}, TachoPresent={TachoPresent}, TachoTime= {TachoTime}, PointsCount= {Points.Count}";
        }

        private void CheckIntegrity()
        {
        }

        /// <summary>
        /// Maps each tacho time to the index i where TimeValues[i] &lt;= tacho &lt;
        /// TimeValues[i+1]. Example: samples at 0, 10, 20 ms and a tacho at 14 ms give index 1.
        /// Both lists must be in ascending order.
        /// </summary>
        private List<int> ComputeRoundedTachoIndexes()
        {
            var tachoIndexes = new List<int>();
            if (TachoTimes.Count > 0 && TimeValues.Length > 0)
            {
                int indexTimestamp = 0;
                // Tachos before the first sample have no slot; if every tacho is before it, the
                // result is empty.
                while (TachoTimes[indexTimestamp] < TimeValues[0])
                {
                    indexTimestamp++;
                    if (indexTimestamp == TachoTimes.Count) return tachoIndexes;
                }

                var currentTachoTime = TachoTimes[indexTimestamp];
                // The loop stops one short of the end because each slot needs a following sample;
                // a tacho exactly on the last sample is handled below.
                for (int index = 0; index < TimeValues.Length-1; index++)
                {
                    if (currentTachoTime >= TimeValues[index] && currentTachoTime < TimeValues[index + 1])
                    {
                        tachoIndexes.Add(index);
                        indexTimestamp++;
                        if (indexTimestamp == TachoTimes.Count) break;
                        currentTachoTime = TachoTimes[indexTimestamp];
                    }
                }

                // A last tacho that falls exactly on the last sample gets that index. Later tachos
                // that match no slot are left without an index.
                if (TimeValues[TimeValues.Length-1].Equals(TachoTimes[TachoTimes.Count -1]))
                {
                    tachoIndexes.Add(TimeValues.Length - 1);
                }
            }

            return tachoIndexes;
        }

        private void CleanUselessTachoIndexes()
        {
            // Assumes TimeValues is not empty; with no points TimeValues[0] throws.
            while (TachoTimes.Count > 0 && TachoTimes[0] < TimeValues[0])
            {
                TachoTimes.RemoveAt(0);
            }
        }

        private void RefreshCurrentItem(
            int lastUsedTachoIndex, DateTime newStartTime, IList<DateTime> tachoTimes, AggregatedDataItem newWaveform
        )
        {
            // GetRange keeps the stop tacho's sample as the first point of the remainder, so
            // StartTime and the rebuilt TimeValues must start from that sample.
            Points = Points.GetRange(lastUsedTachoIndex, Points.Count - lastUsedTachoIndex);
            StartTime = newStartTime;
            TimeValues = GetTimeValues();
            TachoTimes = tachoTimes;
            TachoIndexes = ComputeRoundedTachoIndexes();
            StartSpeed = newWaveform.StartSpeed;
            // Flags are replaced, not ANDed, so the remainder carries only the newest waveform's
            // flags.
            Flags = newWaveform.Flags;
        }

        private AggregatedDataItem ExtractItem(int itemStartIndex, int itemEndIndex, DateTime itemStartTime, DateTime itemStopTime, IList<DateTime> tachoTimes)
        {
            // Both end indexes are included. Example: indexes 100 to 599 give 500 points, and that
            // count becomes PointCountPerRotation.
            var waveform = Points.GetRange(itemStartIndex, itemEndIndex - itemStartIndex + 1);
            
            return new AggregatedDataItem(
                Entity,
                waveform,
                tachoTimes.Last(),
                Flags,
                SamplingSettings,
                waveform.Count,
                RotationDirection,
                IsSpeedAvailable,
                StartSpeed,
                EndSpeed,
                itemStartTime,
                itemStopTime,
                true,
                tachoTimes
            );
        }
    }
}
