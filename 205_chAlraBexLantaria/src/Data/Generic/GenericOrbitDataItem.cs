/*
 * Combines two waveform items, one per axis, into a single orbit reading, and reports the X
 * waveform's point count, time axis, sampling settings and synchronization index as the orbit's
 * own. The constructor requires both waveforms. When both carry a measurement, it checks that they
 * share sampling settings, point count and speed, so reading timing from X alone stays valid for
 * Y. GetCalculatedPoints merges both amplitude arrays with the entity's per-axis sensor
 * orientations through LantariaMath. The configuration entity sits in a replaceable field reached
 * through the generic get/set overrides.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;
using System;

namespace ch.AlraBex.Lantaria.Data.Generic
{
    public class GenericOrbitDataItem : GenericDynamicDataItem, ILantariaOrbitDataItem
    {
        /// <summary>
        /// Replaced by SetConfiguration. GetCalculatedPoints reads its X and Y sensor orientations,
        /// so a null entity there would fail.
        /// </summary>
        private GenericOrbitDataEntity m_entity;

        IOrbitDataEntity ILantariaOrbitDataItem.Configuration
        {
            get => GetConfiguration<IOrbitDataEntity>();
            set => SetConfiguration(value);
        }

        /// <summary>
        /// X stands for both axes here. The constructor guarantees equal counts only when both axes
        /// are measured.
        /// </summary>
        public int PointCount => XWaveformDataItem?.PointCount ?? default;
        public float[] XMeasuredValues => XWaveformDataItem?.AmplitudeValues;
        public float[] YMeasuredValues => YWaveformDataItem?.AmplitudeValues;

        public float[] TimeValues => XWaveformDataItem?.ElapsedTimeValues;

        /// <summary>
        /// Falls back to -1 rather than 0 when there is no X waveform.
        /// </summary>
        public int SynchronizationIndex => XWaveformDataItem?.SynchronizationIndex ?? -1;
        public GenericWaveformDataItem XWaveformDataItem { get; }
        public GenericWaveformDataItem YWaveformDataItem { get; }
        public ISamplingSettings SamplingSettings => XWaveformDataItem?.SamplingSettings;
        public override DataType DataType => DataType.Orbit;
        /// <summary>
        /// Needs both axes measured; a single measured axis does not make an orbit measurement.
        /// </summary>
        public override bool HasMeasurement => XWaveformDataItem != null &&
                                               YWaveformDataItem != null &&
                                               XWaveformDataItem.HasMeasurement &&
                                               YWaveformDataItem.HasMeasurement;

        public GenericOrbitDataItem(GenericOrbitDataEntity entity, DateTime timeStamp,
            GenericWaveformDataItem xWaveformDataItem, GenericWaveformDataItem yWaveformDataItem) : base(entity.Identifier,
            timeStamp)
        {
            m_entity = entity;
            XWaveformDataItem = xWaveformDataItem ?? throw new ArgumentNullException(nameof(xWaveformDataItem));
            YWaveformDataItem = yWaveformDataItem ?? throw new ArgumentNullException(nameof(yWaveformDataItem));

            // The consistency checks run only when both axes hold data. If either one is empty,
            // the pair is accepted unchecked.
            if (XWaveformDataItem.HasMeasurement && YWaveformDataItem.HasMeasurement)
            {
                if (!XWaveformDataItem.SamplingSettings.Equals(YWaveformDataItem.SamplingSettings))
                {
                    throw new ArgumentException("Sampling settings are not identical.");
                }

                if (XWaveformDataItem.PointCount != YWaveformDataItem.PointCount)
                {
                    throw new ArgumentException("Point count is not identical.");
                }

                // Fails if only one axis has a speed, or if both have one and the values are not
                // AlmostEquals.
                if (XWaveformDataItem.IsSpeedAvailable != YWaveformDataItem.IsSpeedAvailable ||
                    XWaveformDataItem.IsSpeedAvailable && !XWaveformDataItem.Speed.AlmostEquals(YWaveformDataItem.Speed))
                {
                    throw new ArgumentException(
                        $"Speed is not identical. Point[{XWaveformDataItem.EntityIdentifier.Id}@{XWaveformDataItem.TimeStamp:sss.fff}] speed= {XWaveformDataItem.Speed}, speed?={XWaveformDataItem.IsSpeedAvailable}, startSpeed={XWaveformDataItem.StartSpeed}, end={XWaveformDataItem.EndSpeed} Key[{YWaveformDataItem.EntityIdentifier.Id}@{YWaveformDataItem.TimeStamp:sss.fff}] speed={YWaveformDataItem.Speed}, speed?={YWaveformDataItem.IsSpeedAvailable}, startSpeed={YWaveformDataItem.StartSpeed}");
                }
            }
        }

        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            return XWaveformDataItem?.GetElapsedTimeValues(samplingMode);
        }

        /// <summary>
        /// True when the requested mode is the acquisition mode, or when a non-zero speed is
        /// available to convert between modes.
        /// </summary>
        public bool CanGetTimeValues(SamplingMode samplingMode) => HasMeasurement &&
                                                                   (SamplingSettings.Mode == samplingMode ||
                                                                   IsSpeedAvailable && !Speed.Equals(default));

        /// <summary>
        /// Returns null when an axis is missing or the counts differ. HasMeasurement is not
        /// consulted, so the amplitude arrays are passed on as they are.
        /// </summary>
        public LantariaCartesianValue[] GetCalculatedPoints()
        {
            if (XWaveformDataItem != null && YWaveformDataItem != null &&
                XWaveformDataItem.PointCount == YWaveformDataItem.PointCount)
            {
                return LantariaMath.CalculateToCartesian(XWaveformDataItem.AmplitudeValues,
                    m_entity.XSensorOrientation,
                    YWaveformDataItem.AmplitudeValues,
                    m_entity.YSensorOrientation);
            }

            return null;
        }
        protected override T GetConfiguration<T>()
        {
            // The `as` cast yields null instead of throwing when T does not match the stored
            // entity.
            return m_entity as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            m_entity = configuration as GenericOrbitDataEntity;
        }
    }
}
