using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// Aggregated data item of two <see cref="DmsSpectrumDataItem"/> in
    /// <b>XY</b> sensor orientation.
    /// </summary>
    [ProtoContract]
    public class DmsFullSpectrumDataItem : DmsDynamicDataItem, ILantariaSpectrumDataItem
    {
        #region Members
        /// <summary>
        /// Serialized as field 1; the X spectrum supplies sampling settings, speed and lines count
        /// for the whole item, so it must stay the first source.
        /// </summary>
        [ProtoMember(1)]
        private readonly DmsSpectrumDataItem _xSpectrumDataItem;

        /// <summary>
        /// Serialized as field 2; the constructor requires its sampling settings, lines count and
        /// speed to match the X spectrum whenever both have a measurement.
        /// </summary>
        [ProtoMember(2)]
        private readonly DmsSpectrumDataItem _ySpectrumDataItem;

        /// <summary>
        /// Cached result, not serialized; it is rebuilt on first read after deserialization and
        /// never recomputed once set.
        /// </summary>
        [ProtoIgnore]
        private float[] _calculatedAmplitudeValues;

        /// <summary>
        /// Cached like the amplitudes; once computed it reflects only the sampling mode of the
        /// current settings, not any later mode asked through GetFrequencyValues.
        /// </summary>
        [ProtoIgnore]
        private float[] _calculatedFrequencyValues;

        /// <summary>
        /// Not serialized, so a deserialized item has no configuration until one is assigned, and
        /// the amplitude getter then depends on it being set.
        /// </summary>
        [ProtoIgnore]
        private IDmsFullSpectrumDataEntity _configuration;
        #endregion

        #region Properties
        /// <see cref="ILantariaDataItem.DataType"/>
        public override DataType DataType
        {
            get { return DataType.Spectrum; }
        }

        /// <see cref="ILantariaDataItem.HasMeasurement"/>
        public override bool HasMeasurement
        {
            // Both parts must carry a measurement; a null part counts as no measurement instead of
            // throwing.
            get { return (_xSpectrumDataItem?.HasMeasurement == true) && (_ySpectrumDataItem?.HasMeasurement == true); }
        }

        /// <see cref="ILantariaDynamicDataItem.SamplingSettings"/>
        public override ISamplingSettings SamplingSettings
        {
            // Reads the X part only; this throws when the X part is null, as on an item
            // deserialized without field 1.
            get { return _xSpectrumDataItem.SamplingSettings; }
        }

        /// <see cref="ILantariaDynamicDataItem.SamplingRate"/>
        public override PhysicalValue SamplingRate
        {
            get
            {
                // Falls back to the Y part so a rate is still reported when only the Y part is
                // present.
                return _xSpectrumDataItem != null
                    ? _xSpectrumDataItem.SamplingRate
                    : _ySpectrumDataItem?.SamplingRate;
            }
        }

        /// <see cref="ILantariaDynamicDataItem.IsSpeedAvailable"/>
        public override bool IsSpeedAvailable
        {
            get { return _xSpectrumDataItem.IsSpeedAvailable; }
        }

        /// <see cref="ILantariaDynamicDataItem.Speed"/>
        public override float Speed
        {
            get { return _xSpectrumDataItem.Speed; }
        }

        /// <see cref="ILantariaSpectrumDataItem.Configuration"/>
        public ISpectrumDataEntity Configuration
        {
            get { return _configuration; }
            // Any value that is not a DmsXtranFullSpectrumDataEntity is stored as null, which
            // silently clears the configuration.
            set { _configuration = value as DmsXtranFullSpectrumDataEntity; }
        }

        /// <see cref="ILantariaSpectrumDataItem.AmplitudeValues"/>
        /// <remarks>
        /// Implementation notes:<br />
        /// The <see cref="AmplitudeValues"/> of left and right part of the full-spectrum 
        /// have to be lined up so that the lowest frequency line (= 1 / measurement time, e.g. 10 ms yields to 100 Hz)
        /// of the left part (Y <see cref="Value"/>) is on the same height as 
        /// the lowest values (X <see cref="Value"/>) of the right part. 
        /// Afterwards the value (the magnitude of the highest frequency line) has to be skipped 
        /// when the two parts are merged together into a single full-spectrum value.<br />
        /// Transforming each <see cref="Value"/> of both parts into the correct X/Y plane is still necessary.
        /// </remarks>
        public float[] AmplitudeValues
        {
            get
            {
                // Computed once; CanGetAmplitudeValues guards equal, non-empty arrays and a set
                // _configuration, which the orientation read below depends on.
                if (_calculatedAmplitudeValues == null && CanGetAmplitudeValues())
                {
                    var xSensorOrientation = _configuration.XSensorOrientation;
                    var ySensorOrientation = _configuration.YSensorOrientation;

                    // Orientations and rotation direction decide how each part is turned into the
                    // common X/Y plane before the two halves are merged.
                    _calculatedAmplitudeValues = LantariaMath.ComputeFullSpectrumAmplitudeValues(_xSpectrumDataItem.Value, _ySpectrumDataItem.Value, xSensorOrientation, ySensorOrientation, RotationDirection);
                }

                return _calculatedAmplitudeValues;
            }
        }

        /// <see cref="ILantariaSpectrumDataItem.FrequencyValues"/>
        /// <remarks>
        /// Example:<br />
        /// For 400 <see cref="Xnp.Dto.Common.XYZCTrace"/> points and a max. speed of 12000 rpm (200 Hz) 
        /// this will result in a frequency range of 200 Hz and a resolution of .5 Hz <br />
        /// <br />Yield consequently into an array of following values:<br />
        ///   <c>-200.0 Hz; -199.5 Hz; -199 Hz ... -0.5 Hz; 0; 0.5 ... 199.5 Hz; 200 Hz</c>
        /// </remarks>
        public float[] FrequencyValues
        {
            get
            {
                if (_calculatedFrequencyValues == null)
                {
                    // Uses the mode of the X sampling settings; a null result is not cached, so it
                    // is retried on every read until a measurement exists.
                    _calculatedFrequencyValues = ComputeFrequencyValues(SamplingSettings.Mode);
                }

                return _calculatedFrequencyValues;
            }
        }


        public LantariaFrequencyLineValue[] Lines
        {
            get
            {
                float[] amplitudeValues = AmplitudeValues;
                float[] frequencyValues = FrequencyValues;
                if (amplitudeValues == null || frequencyValues == null)
                {
                    return null;
                }
                LantariaFrequencyLineValue[] lines = new LantariaFrequencyLineValue[Math.Min(amplitudeValues.Length, frequencyValues.Length)];
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = new LantariaFrequencyLineValue(amplitudeValues[i], frequencyValues[i]);
                }
                return lines;
            }
        }

        /// <see cref="ILantariaSpectrumDataItem.LinesCount"/>
        /// <remarks>
        /// Implementation notes:<br />
        /// Result of the sum from left (<see cref="Value"/> of <see cref="XSpectrumDataItem"/>)
        /// and right (<see cref="Value"/> of <see cref="YSpectrumDataItem"/>) single-spectra.
        /// </remarks>
        public int LinesCount
        {
            // Both halves share the zero line, so it is counted once: 401 lines per side give 801.
            get { return HasMeasurement ? (_xSpectrumDataItem.LinesCount * 2) - 1 : 0; }
        }
        
        /// <see cref="ILantariaSpectrumDataItem.ConfiguredLinesCount"/>
        public int ConfiguredLinesCount
        {
            // One less than LinesCount, e.g. 801 lines give 800 configured lines.
            get { return HasMeasurement ? LinesCount - 1 : 0; }
        }

        /// <see cref="DmsDynamicDataItem.Flags"/>
        public override DmsDataFlags Flags
        {
            get
            {
                DmsDataFlags flags = DmsDataFlags.None;
                // Flags of both parts are combined so a condition raised on either sensor is kept
                // on the aggregate.
                if (_xSpectrumDataItem != null) flags |= _xSpectrumDataItem.Flags;
                if (_ySpectrumDataItem != null) flags |= _ySpectrumDataItem.Flags;
                return flags;
            }
        }

        /// <summary>
        /// First <see cref="DmsSpectrumDataItem"/> with a <see cref="XSAxis.X"/>
        /// spectrum.
        /// </summary>
        public DmsSpectrumDataItem XSpectrumDataItem
        {
            get { return _xSpectrumDataItem; }
        }

        /// <summary>
        /// Second <see cref="DmsSpectrumDataItem"/> with a 
        /// <see cref="XSAxis.Y"/> spectrum.
        /// </summary>
        public DmsSpectrumDataItem YSpectrumDataItem
        {
            get { return _ySpectrumDataItem; }
        }

        /// <see cref="ILantariaOneLineSpectrumDataItem.PhaseLines"/>
        public LantariaPhasorValue[] PhaseLines
        {
            // A full spectrum carries no phase; HasPhase returns false so callers can avoid these
            // members.
            get { throw new NotSupportedException(); }
        }

        /// <see cref="ILantariaOneLineSpectrumDataItem.PolarValues"/>
        public LantariaPolarValue[] PolarValues
        {
            get { throw new NotSupportedException(); }
        }

        /// <see cref="ILantariaOneLineSpectrumDataItem.PhaseValues"/>
        public float[] PhaseValues
        {
            get { throw new NotSupportedException(); }
        }

        /// <see cref="ILantariaOneLineSpectrumDataItem.HasPhase"/>
        public bool HasPhase
        {
            get { return false; }
        }


        /// <see cref="ILantariaSpectrumDataItem.IsFullSpectrum"/>
        public bool IsFullSpectrum
        {
            get { return true; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFullSpectrumDataItem"/>
        /// class.
        /// </summary>
        /// <param name="identifier">
        /// The unique identifier of the data item within the DALC context <see cref="Entity"/> collection and <see cref="Group"/>.
        /// </param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at wich the measurement occured.</param>
        /// <param name="xSpectrumDataItem">The <see cref="DmsSpectrumDataItem"/> with a <see cref="XSAxis.X"/> spectrum.</param>
        /// <param name="ySpectrumDataItem">The <see cref="DmsSpectrumDataItem"/> with a <see cref="XSAxis.Y"/> spectrum.</param>
        /// <exception cref="ArgumentException">
        /// <list type="bullet">
        ///   <item>
        ///     <description>
        ///       <see ref="xSpectrumDataItem"/> and <see ref="ySpectrumDataItem"/> do not have the same
        ///       <see cref="SamplingSettings"/>.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <description>
        ///       <see ref="LinesCount"/> of <see ref="xSpectrumDataItem"/> and 
        ///       <see ref="ySpectrumDataItem"/> do not match.
        ///     </description>
        ///   </item>
        ///   <item>
        ///     <description>
        ///       <see cref="DmsPrimaryDynamicDataItem.IsSpeedAvailable"/> or 
        ///       <see cref="DmsPrimaryDynamicDataItem.Speed"/> of <see ref="xSpectrumDataItem"/> and 
        ///       <see ref="ySpectrumDataItem"/> do not match.
        ///     </description>
        ///   </item>
        /// </list>
        /// </exception>
        public DmsFullSpectrumDataItem(
            ILantariaDataEntityIdentifier identifier,
            DateTime timeStamp,
            DmsSpectrumDataItem xSpectrumDataItem,
            DmsSpectrumDataItem ySpectrumDataItem)
            : base(identifier, timeStamp)
        {
            if (xSpectrumDataItem == null)
                throw new ArgumentNullException("xSpectrumDataItem");
            if (ySpectrumDataItem == null)
                throw new ArgumentNullException("ySpectrumDataItem");

            _xSpectrumDataItem = xSpectrumDataItem;
            _ySpectrumDataItem = ySpectrumDataItem;

            // Consistency is checked only when both parts have a measurement; empty parts are
            // accepted without comparing settings.
            if (_xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
            {
                if (!_xSpectrumDataItem.SamplingSettings.Equals(_ySpectrumDataItem.SamplingSettings))
                    throw new ArgumentException("The sampling settings of the dto paramters don't match.");
                if (_xSpectrumDataItem.LinesCount != _ySpectrumDataItem.LinesCount)
                {
                    throw new ArgumentException("Target LinesCount miss match.");
                }
                // Speeds are compared with AlmostEquals so small float differences between the two
                // sensors are not treated as a mismatch.
                if (_xSpectrumDataItem.IsSpeedAvailable != _ySpectrumDataItem.IsSpeedAvailable ||
                    !_xSpectrumDataItem.Speed.AlmostEquals(_ySpectrumDataItem.Speed))
                {
                    throw new ArgumentException(String.Format("Speed value miss match. X: [DataDmsIdentifier={0}, TimeStamp={1}, Speed={2}], Y: [DataDmsIdentifier={3}, TimeStamp={4}, Speed={5}, IsSpeedAvailable={6}/{7}].",
                        _xSpectrumDataItem.EntityIdentifier.Id, _xSpectrumDataItem.TimeStamp, _xSpectrumDataItem.Speed,
                        _ySpectrumDataItem.EntityIdentifier.Id, _ySpectrumDataItem.TimeStamp, _ySpectrumDataItem.Speed,
                        _xSpectrumDataItem.IsSpeedAvailable, _ySpectrumDataItem.IsSpeedAvailable
                        ));
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFullSpectrumDataItem"/> class.
        /// </summary>
        /// <param name="entity">
        /// The <see cref="IDmsFullSpectrumDataEntity"/> which contains target meta data information.
        /// </param>
        /// <param name="timeStamp">The <see cref="DateTime"/> value at which the measurement occurred.</param>
        /// <param name="xSpectrumDataItem"> <see cref="DmsSpectrumDataItem"/> of <see cref="IDmsFullSpectrumDataEntity.XSpectrum"/> entity (index 0).</param>
        /// <param name="ySpectrumDataItem"> <see cref="DmsSpectrumDataItem"/> of <see cref="IDmsFullSpectrumDataEntity.YSpectrum"/> entity (index 1).</param>
        public DmsFullSpectrumDataItem(IDmsFullSpectrumDataEntity entity, DateTime timeStamp, DmsSpectrumDataItem xSpectrumDataItem, DmsSpectrumDataItem ySpectrumDataItem)
            : this(entity.Identifier, timeStamp, xSpectrumDataItem, ySpectrumDataItem)
        {
            // Set after the chained constructor so the entity is kept without pushing X/Y
            // configurations to the parts, unlike SetConfiguration.
            _configuration = entity;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DmsFullSpectrumDataItem"/>
        /// class.
        /// </summary>
        /// <remarks>
        /// Used by ProtoBuf.
        /// </remarks>
        public DmsFullSpectrumDataItem()
        {
        }
        #endregion

        /// <see cref="ILantariaSpectrumDataItem.GetFrequencyValues"/>
        public float[] GetFrequencyValues(SamplingMode samplingMode)
        {
            return ComputeFrequencyValues(samplingMode);
        }

        /// <see cref="ILantariaSpectrumDataItem.CanGetFrequencyValues"/>
        public bool CanGetFrequencyValues(SamplingMode samplingMode)
        {
            // Frequencies in another mode can only be derived from a known, non-zero speed.
            return HasMeasurement && (SamplingSettings.Mode == samplingMode || IsSpeedAvailable && !Speed.Equals(0));
        }

        /// <see cref="ILantariaSpectrumDataItem.CanGetAmplitudeValues"/>
        public bool CanGetAmplitudeValues()
        {
            // Once amplitudes are cached they stay available even if the parts change later.
            if (_calculatedAmplitudeValues != null)
                return true;

            if (_configuration != null &&
                this._xSpectrumDataItem != null && this._ySpectrumDataItem != null &&
                this._xSpectrumDataItem.HasMeasurement && this._ySpectrumDataItem.HasMeasurement)
            {
                var xValues = _xSpectrumDataItem.Value;
                var yValues = _ySpectrumDataItem.Value;

                // Both value arrays must have equal, non-zero length, because the merge pairs each
                // X line with the Y line of the same index.
                if (xValues != null && yValues != null &&
                    xValues.Length == yValues.Length && xValues.Length > 0)
                    return true;
            }

            return false;
        }

        
        protected override T GetConfiguration<T>()
        {
            return _configuration as T;
        }

        protected override void SetConfiguration<T>(T configuration)
        {
            // A configuration of another type clears _configuration and leaves the part
            // configurations untouched.
            _configuration = configuration as IDmsFullSpectrumDataEntity;

            if (_configuration != null)
            {
                // Each part receives its own sub-entity so the parts and the aggregate stay
                // consistent; this assumes both parts are non-null.
                _xSpectrumDataItem.Configuration = _configuration.XSpectrum;
                _ySpectrumDataItem.Configuration = _configuration.YSpectrum;
            }
        }

        #region Helper
        private float[] ComputeFrequencyValues(SamplingMode samplingMode)
        {
            if (this._xSpectrumDataItem != null && this._ySpectrumDataItem != null &&
                this._xSpectrumDataItem.HasMeasurement && this._ySpectrumDataItem.HasMeasurement)
            {
                var linearFrequenceValues = _xSpectrumDataItem.GetFrequencyValues(samplingMode);
                if (linearFrequenceValues != null)
                {
                    var halfLinesCount = linearFrequenceValues.Length;
                    if (halfLinesCount > 0)
                    {
                        // Zero sits at index halfLinesCount - 1 and keeps its default 0, so index
                        // 0 of the linear values is never copied: 3 lines {0, 0.5, 1} give {-1,
                        // -0.5, 0, 0.5, 1}.
                        var frequencyValues = new float[(halfLinesCount * 2) - 1];
                        for (var index = 1; index < halfLinesCount; index++)
                        {
                            frequencyValues[halfLinesCount - 1 + index] = linearFrequenceValues[index];

                            // Frequency values of lower frequency lines are the negative frequency values!
                            frequencyValues[halfLinesCount - 1 - index] = linearFrequenceValues[index] * -1;
                        }

                        return frequencyValues;
                    }
                }
            }

            // Null, not an empty array, when there is no measurement or no linear frequencies.
            return null;
        }
        #endregion
    }
}
