/*
 * Holds one captured waveform: amplitude samples together with sampling settings, speed and timing
 * offsets. Only the eight ProtoMember fields are serialized, and every other field is a cache
 * derived on first read. Time, elapsed-time and angle arrays come from LantariaMath helpers. Those
 * helpers are fed the sampling settings, the synchronization index (the last sample) and the speed
 * when one was captured. Flags, gap statistics, roundness, eccentricity and ellipticity are all
 * filled together by InitializePoleIndexInformationAndDataFlags, which calls HydroMath with the
 * configuration and this item. The pole-number array then reuses the pole index information that
 * step stores.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Data.Hydro {
    [global::ProtoBuf.ProtoContract]
    public class HydroWaveformDataItem : HydroDynamicDataItem, IHydroWaveformDataItem, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDynamicDataItem, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem, ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaItem, IHydroDataItem {
        /// <summary>
        /// Fields marked ProtoIgnore are not serialized, so after a round trip they start empty and
        /// are rebuilt from the serialized members and the configuration when first read.
        /// </summary>
        [global::ProtoBuf.ProtoIgnore]
        private ch.AlraBex.Lantaria.Configuration.Hydro.HydroWaveformDataEntity _configuration;
        [global::ProtoBuf.ProtoIgnore]
        private float _averageGapValue;
        [global::ProtoBuf.ProtoIgnore]
        private float _minimumGapValue;
        [global::ProtoBuf.ProtoIgnore]
        private float _minimumGapAngle;
        [global::ProtoBuf.ProtoIgnore]
        private int _minimumGapPoleNumber;
        [global::ProtoBuf.ProtoIgnore]
        private float _maximumGapValue;
        [global::ProtoBuf.ProtoIgnore]
        private float _maximumGapAngle;
        [global::ProtoBuf.ProtoIgnore]
        private int _maximumGapPoleNumber;
        [global::ProtoBuf.ProtoIgnore]
        private ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue _eccentricity;
        [global::ProtoBuf.ProtoIgnore]
        private float _roundnessValue;
        [global::ProtoBuf.ProtoIgnore]
        private ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue _ellipticity;
        [global::ProtoBuf.ProtoIgnore]
        private DataFlags _flags;
        [global::ProtoBuf.ProtoIgnore]
        private System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Configuration.Hydro.PoleIndexInformation> _poleIndexInformationItems;
        [global::ProtoBuf.ProtoIgnore]
        private float[] _angleValues;
        [global::ProtoBuf.ProtoIgnore]
        private float[] _poleValues;
        [global::ProtoBuf.ProtoIgnore]
        private float[] _elapsedTimeValues;
        [global::ProtoBuf.ProtoIgnore]
        private System.DateTime[] _timeValues;
        /// <summary>
        /// The ProtoMember numbers are the protobuf field tags, so renumbering them stops
        /// previously serialized data from mapping onto these fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        private readonly bool _isSpeedAvailable;
        [global::ProtoBuf.ProtoMember(2)]
        private readonly float[] _amplitudeValues;
        [global::ProtoBuf.ProtoMember(3)]
        private readonly System.TimeSpan _synchronizationIndexOffset;
        [global::ProtoBuf.ProtoMember(4)]
        private readonly System.TimeSpan _startDeltaTime;
        [global::ProtoBuf.ProtoMember(5)]
        private readonly System.TimeSpan _endDeltaTime;
        [global::ProtoBuf.ProtoMember(6)]
        private readonly int _pointCountPerRotation;
        [global::ProtoBuf.ProtoMember(7)]
        private readonly float _startSpeed;
        [global::ProtoBuf.ProtoMember(8)]
        private readonly float _endSpeed;
        public float[] AmplitudeValues { get => this._amplitudeValues; }
        /// <summary>
        /// The value is cached only once a non-null array is produced. With no sampling settings or
        /// no amplitudes it returns null and tries again on the next read.
        /// </summary>
        public System.DateTime[] TimeValues { get {
                if (((this._timeValues == null) && (this.SamplingSettings != null))) {
                    this._timeValues = this.GetTimeValues(this.SamplingSettings.Mode);
                }
                return this._timeValues;
            } }
        /// <summary>
        /// There is no sampling-settings check here. GetAngleValues returns null without amplitudes
        /// or when the configuration's parent is not an IHydroProbeBase, and a null result is
        /// recomputed on each read.
        /// </summary>
        public float[] AngleValues { get {
                if ((this._angleValues == null)) {
                    this._angleValues = this.GetAngleValues();
                }
                return this._angleValues;
            } }
        public float[] ElapsedTimeValues { get {
                if (((this._elapsedTimeValues == null) && (this.SamplingSettings != null))) {
                    this._elapsedTimeValues = this.GetElapsedTimeValues(this.SamplingSettings.Mode);
                }
                return this._elapsedTimeValues;
            } }
        public float[] PoleValues { get {
                if ((this._poleValues == null)) {
                    this._poleValues = this.GetPoleValues();
                }
                return this._poleValues;
            } }
        /// <summary>
        /// Merges the base flags with flags produced by the pole analysis. GetRawFlags returns the
        /// base flags alone.
        /// </summary>
        public override DataFlags Flags { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._flags;
            } }
        /// <summary>
        /// Every pole-derived getter from here to Ellipticity shares one lazy step: the first read
        /// of any of them computes all of them. The private setters are called only from that step.
        /// </summary>
        public float MinimumGapValue { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._minimumGapValue;
            }
            private set => this._minimumGapValue = value; }
        public float MinimumGapAngle { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._minimumGapAngle;
            }
            private set => this._minimumGapAngle = value; }
        public int MinimumGapPoleNumber { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._minimumGapPoleNumber;
            }
            private set => this._minimumGapPoleNumber = value; }
        public float MaximumGapValue { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._maximumGapValue;
            }
            private set => this._maximumGapValue = value; }
        public float MaximumGapAngle { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._maximumGapAngle;
            }
            private set => this._maximumGapAngle = value; }
        public int MaximumGapPoleNumber { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._maximumGapPoleNumber;
            }
            private set => this._maximumGapPoleNumber = value; }
        public float AverageGapValue { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._averageGapValue;
            }
            private set => this._averageGapValue = value; }
        public float RoundnessValue { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._roundnessValue;
            }
            private set => this._roundnessValue = value; }
        public ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue Eccentricity { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._eccentricity;
            }
            private set => this._eccentricity = value; }
        public ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue Ellipticity { get {
                if ((this._poleIndexInformationItems == null)) {
                    this.InitializePoleIndexInformationAndDataFlags();
                }
                return this._ellipticity;
            }
            private set => this._ellipticity = value; }
        /// <summary>
        /// The synchronization point is the last sample, so 1024 amplitudes give index 1023. A
        /// value of -1 marks an item without amplitudes.
        /// </summary>
        public int SynchronizationIndex { get {
                var amplitudeValues = this.AmplitudeValues;
                if ((amplitudeValues == null)) {
                    return -1;
                }
                return (amplitudeValues.Length - 1);
            } }
        public System.TimeSpan SynchronizationIndexOffset { get => this._synchronizationIndexOffset; }
        public System.TimeSpan StartDeltaTime { get => this._startDeltaTime; }
        public System.TimeSpan EndDeltaTime { get => this._endDeltaTime; }
        public int PointCount { get => (this.AmplitudeValues?.Length ?? 0); }
        public int PointCountPerRotation { get => this._pointCountPerRotation; }
        /// <summary>
        /// Float division keeps fractions, so 1000 points at 256 per rotation give 3.90625
        /// revolutions. A per-rotation count of 0 yields null rather than dividing by zero.
        /// </summary>
        public System.Nullable<float> RevolutionCount { get {
                if ((this.PointCountPerRotation == 0)) {
                    return default(System.Nullable<float>);
                }
                return (this.PointCount / (float)(this.PointCountPerRotation));
            } }
        /// <summary>
        /// Sample spacing is 1/Rate, taken as seconds in fixed-frequency mode and as tracked
        /// revolutions in order-tracked mode. For example, Rate 2000 gives 0.0005 s before
        /// Normalize. Missing settings, a zero rate or any other mode give null.
        /// </summary>
        public PhysicalValue Resolution { get {
                if ((this.SamplingSettings == null)) {
                    return null;
                }
                switch (this.SamplingSettings.Mode) {
                    case (ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency):
                        if (this.SamplingSettings.Rate.Equals(0f)) {
                            return null;
                        }
                        return new PhysicalValue((1f / this.SamplingSettings.Rate), SystemUnitsProvider.Units.Second, true).Normalize();
                    case (ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked):
                        if (this.SamplingSettings.Rate.Equals(0f)) {
                            return null;
                        }
                        return new PhysicalValue((1f / this.SamplingSettings.Rate), SystemUnitsProvider.Units.TrackedTimeRevolution, true).Normalize();
                    default:
                        return null;
                }
            } }
        /// <summary>
        /// The interface view reads and writes the same _configuration through GetConfiguration and
        /// SetConfiguration. Because both cast with 'as', assigning an entity that is not a
        /// HydroWaveformDataEntity stores null.
        /// </summary>
        ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem.Configuration {
            get {
                return this.GetConfiguration<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity>();
            }
            set {
                this.SetConfiguration<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity>(value);
            }
        }
        public ch.AlraBex.Lantaria.Configuration.Hydro.HydroWaveformDataEntity Configuration { get => this._configuration; set => this._configuration = value; }
        public override ch.AlraBex.Lantaria.Common.Configuration.DataType DataType { get => ch.AlraBex.Lantaria.Common.Configuration.DataType.Waveform; }
        public override ch.AlraBex.Lantaria.Data.Hydro.HydroDataType HydroDataType { get => ch.AlraBex.Lantaria.Data.Hydro.HydroDataType.Waveform; }
        public override bool HasMeasurement { get => (this.AmplitudeValues != null); }
        /// <summary>
        /// Byte estimate: one byte, four per amplitude and 21 fixed bytes (4+4+1+4+8). So 1000
        /// samples count 1 + 4000 + 21 = 4022 plus the base size, and without a measurement only
        /// one byte is added.
        /// </summary>
        public override long DataSize { get => ((this.HasMeasurement ? ((1 + (this.AmplitudeValues.Length * 4)) 
                        + (4 
                        + (4 
                        + (1 
                        + (4 + 8))))) : 1) + base.DataSize); }
        public override bool IsSpeedAvailable { get => this._isSpeedAvailable; }
        /// <summary>
        /// Reports the end speed as the item's speed, or 0 when no speed was captured.
        /// </summary>
        public override float Speed { get {
                if ((this.IsSpeedAvailable == false)) {
                    return 0F;
                }
                return this.EndSpeed;
            } }
        public float StartSpeed { get => this._startSpeed; }
        public float EndSpeed { get => this._endSpeed; }
        /// <summary>
        /// The base call reads entity.Identifier before the body runs, so entity must not be null.
        /// Sampling settings may be null only when no amplitudes are given, since the time and
        /// angle calculations take them as input.
        /// </summary>
        public HydroWaveformDataItem(ch.AlraBex.Lantaria.Configuration.Hydro.HydroWaveformDataEntity entity, System.DateTime timeStamp, DataFlags dataFlags, float[] value, ch.AlraBex.Lantaria.Configuration.Hydro.HydroSamplingSettings samplingSettings, int pointCountPerRotation, bool hasSpeed, float startSpeedValue, float endSpeedValue, System.TimeSpan synchronizationIndexOffset, System.TimeSpan startDeltaTime, System.TimeSpan endDeltaTime) : 
                base(entity.Identifier, timeStamp, dataFlags, samplingSettings) {
            if (((value != null) 
                        && (samplingSettings == null))) {
                throw new System.ArgumentNullException(@"samplingSettings");
            }
            this._configuration = entity;
            this._synchronizationIndexOffset = synchronizationIndexOffset;
            this._amplitudeValues = value;
            this._pointCountPerRotation = pointCountPerRotation;
            this._isSpeedAvailable = hasSpeed;
            this._startSpeed = startSpeedValue;
            this._endSpeed = endSpeedValue;
            this._startDeltaTime = startDeltaTime;
            this._endDeltaTime = endDeltaTime;
        }
        /// <summary>
        /// Creates an item without a measurement: no amplitudes, no sampling settings, no speed and
        /// zero offsets, so HasMeasurement is false.
        /// </summary>
        public HydroWaveformDataItem(ch.AlraBex.Lantaria.Configuration.Hydro.HydroWaveformDataEntity entity, System.DateTime timeStamp, DataFlags dataFlags) 
                : this(entity, timeStamp, dataFlags, null, null, 0, false, 0F, 0F, System.TimeSpan.Zero, System.TimeSpan.Zero, System.TimeSpan.Zero) {
        }
        public HydroWaveformDataItem() {
        }
        /// <summary>
        /// Passes the speed only when one was captured; otherwise null is passed rather than 0.
        /// </summary>
        public float[] GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode samplingMode) {
            if ((this.AmplitudeValues == null)) {
                return null;
            }
            return ch.AlraBex.Lantaria.Common.Configuration.Helpers.LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, this.AmplitudeValues.Length, this.SamplingSettings, this.SynchronizationIndex, (this.IsSpeedAvailable ? this.Speed : default(System.Nullable<float>)));
        }
        private float[] GetAngleValues() {
            if (((this.AmplitudeValues == null) 
                        || (this.Configuration.Parent is ch.AlraBex.Lantaria.Configuration.Hydro.IHydroProbeBase) == false)) {
                return null;
            }
            // Builds the probe reference angle in radians in the mathematical convention. The
            // tacho position plus the processing block's reference-to-notch offset is subtracted
            // from the probe orientation, and pi/2 is added. For example, orientation 1.0, tacho
            // 0.2 and offset 0.1 give 1.0 - 0.3 + 1.5708 = 2.2708 rad. The ProcessingBlock cast
            // requires a HydroProcessingBlockBase.
            var tachoPosition = this.Configuration.GetTachoPosition().ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Radian);
            tachoPosition.Value = (tachoPosition.Value + ((ch.AlraBex.Lantaria.Configuration.Hydro.HydroProcessingBlockBase)this.Configuration.ProcessingBlock).ReferenceToNotchOffset.ConvertTo(SystemUnitsProvider.Units.Radian).Value);
            var probeReferenceAngle = this.Configuration.GetProbeOrientation().ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Radian);
            probeReferenceAngle.Value = ((probeReferenceAngle.Value - tachoPosition.Value) + 1.5707964f);
            return ch.AlraBex.Lantaria.Common.Configuration.Helpers.LantariaMath.CalculateAngleValues(this.SamplingSettings, this.AmplitudeValues.Length, probeReferenceAngle, this.RotationDirection, (this.IsSpeedAvailable ? this.Speed : default(System.Nullable<float>)));
        }
        /// <summary>
        /// Runs GetPoleIndexInformation once, condenses the usable pole entries into parallel
        /// arrays for ExtractRotorSignatureComputedData, and stores each result through the private
        /// setters. Assigning _poleIndexInformationItems first is what stops later getters from
        /// repeating this work.
        /// </summary>
        private void InitializePoleIndexInformationAndDataFlags() {
            DataFlags flagsFromPoleIndexInformation;
            int maxCorBuffLen;
            int indexAtMax;
            this._poleIndexInformationItems = ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.GetPoleIndexInformation(this.Configuration, this, out flagsFromPoleIndexInformation, out maxCorBuffLen, out indexAtMax);
            // Uses GetRawFlags rather than Flags, because the override would return the cached
            // _flags, which is still unset at this point.
            this._flags = (this.GetRawFlags() | flagsFromPoleIndexInformation);
            // The arrays are sized by this count and filled by a second pass with the same filter,
            // so both passes must yield the same entries.
            int poleItemCount = this._poleIndexInformationItems.Count(p => p.CanBeUsedToDetermineMinAmplitudeValue);
            float[] amplitudeAndPolePositionOffsets = new float[poleItemCount];
            int[] polePosNumber = new int[poleItemCount];
            float[] relAngles = new float[poleItemCount];
            int i = 0;
            foreach (var poleInformation in this._poleIndexInformationItems.Where(p => p.CanBeUsedToDetermineMinAmplitudeValue)) {
                // Each usable pole contributes the amplitude at its minimum-amplitude index, so
                // AmplitudeValues must be non-null whenever any entry is usable.
                float amplitude = this.AmplitudeValues[poleInformation.PoleMinAmplitudeValueIndex];
                amplitudeAndPolePositionOffsets[i] = amplitude;
                polePosNumber[i] = poleInformation.PoleNumber;
                relAngles[i] = poleInformation.RelativeConfigurationAngle;
                i = (i + 1);
            }
            float minimumGapValue;
            float minimumGapAngle;
            int minimumGapPoleNumber;
            float maximumGapValue;
            float maximumGapAngle;
            int maximumGapPoleNumber;
            float averageGapValue;
            float roundnessValue;
            ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue eccentricity;
            ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue ellipticity;
            // The correlation buffer length and index at maximum from the pole lookup, plus the
            // processing block's pole count, are passed through unchanged.
            ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.ExtractRotorSignatureComputedData(amplitudeAndPolePositionOffsets, polePosNumber, relAngles, maxCorBuffLen, indexAtMax, ((ch.AlraBex.Lantaria.Configuration.Hydro.HydroProcessingBlockBase)this.Configuration.ProcessingBlock).PoleCount, out minimumGapValue, out minimumGapAngle, out minimumGapPoleNumber, out maximumGapValue, out maximumGapAngle, out maximumGapPoleNumber, out averageGapValue, out roundnessValue, out eccentricity, out ellipticity);
            // For a flux-probe parent, eccentricity, ellipticity and roundness are set to NaN
            // instead of the computed values. Other parents get the rotor-corrected polar values
            // and the computed roundness.
            if ((this.Configuration?.Parent is ch.AlraBex.Lantaria.Configuration.Hydro.IHydroFluxProbe)) {
                this.Eccentricity = new ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue(float.NaN, float.NaN);
                this.Ellipticity = new ch.AlraBex.Lantaria.Common.Configuration.Items.Data.LantariaPolarValue(float.NaN, float.NaN);
                this.RoundnessValue = float.NaN;
            }
            else {
                this.Eccentricity = ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.CorrectPolarValueForRotor(eccentricity);
                this.Ellipticity = ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.CorrectPolarValueForRotor(ellipticity);
                this.RoundnessValue = roundnessValue;
            }
            // Gap angles are rotor-corrected for every parent type, unlike the polar values above.
            minimumGapAngle = ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.CorrectAngleValueForRotor(minimumGapAngle);
            maximumGapAngle = ch.AlraBex.Lantaria.Configuration.Hydro.HydroMath.CorrectAngleValueForRotor(maximumGapAngle);
            this.MinimumGapValue = minimumGapValue;
            this.MinimumGapAngle = minimumGapAngle;
            this.MinimumGapPoleNumber = minimumGapPoleNumber;
            this.MaximumGapValue = maximumGapValue;
            this.MaximumGapAngle = maximumGapAngle;
            this.MaximumGapPoleNumber = maximumGapPoleNumber;
            this.AverageGapValue = averageGapValue;
        }
        /// <summary>
        /// Assigns each sample the pole number of the entry whose range covers it. It walks the
        /// entries in order and moves to the next once the index passes the current LastDataIndex,
        /// so it expects entries sorted by ascending LastDataIndex. For example, with entries
        /// ending at 99 and 199 over 250 samples, samples 0-99 and 100-199 take their numbers from
        /// the two entries and 200-249 stay 0. No entries give an empty array.
        /// </summary>
        private float[] GetPoleValues() {
            if ((this._poleIndexInformationItems == null)) {
                this.InitializePoleIndexInformationAndDataFlags();
            }
            if ((this._poleIndexInformationItems.Any() == false)) {
                return new float[0];
            }
            using (var enumerator = this._poleIndexInformationItems.GetEnumerator()) {
                if ((enumerator.MoveNext() == false)) {
                    return null;
                }
                var poles = new float[this.AmplitudeValues.Length];
                for (int i = 0; (i < this.AmplitudeValues.Length); i = (i + 1)) {
                    if ((i > enumerator.Current.LastDataIndex)) {
                        if ((enumerator.MoveNext() == false)) {
                            return poles;
                        }
                    }
                    poles[i] = enumerator.Current.GetPoleNumber(i, this.RotationDirection);
                }
                return poles;
            }
        }
        /// <summary>
        /// Elapsed times are available directly in the recorded sampling mode. Asking for the other
        /// mode additionally needs a captured, non-zero speed, and no measurement means false.
        /// </summary>
        public bool CanGetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode samplingMode) {
            if (this.HasMeasurement) {
                if ((this.SamplingSettings.Mode != samplingMode)) {
                    if (this.IsSpeedAvailable) {
                        return (this.Speed.Equals(0F) == false);
                    }
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The helper's values are treated as seconds: scaled by 10^7 to 100 ns ticks and added to
        /// TimeStamp. For example, 0.25 becomes 2,500,000 ticks, a quarter second after TimeStamp.
        /// The scaling is done in float, which carries about seven significant digits.
        /// </summary>
        public System.DateTime[] GetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode samplingMode) {
            if ((this.AmplitudeValues == null)) {
                return null;
            }
            return ch.AlraBex.Lantaria.Common.Configuration.Helpers.LantariaMath.CalculateWaveformTimeValues(samplingMode, this.AmplitudeValues.Length, this.SamplingSettings, this.SynchronizationIndex, this.StartDeltaTime, this.EndDeltaTime, (this.IsSpeedAvailable ? this.Speed : default(System.Nullable<float>))).Select(o => ((long)((o * 10000000F)))).ToArray().Select(o => this.TimeStamp.AddTicks(o)).ToArray();
        }
        /// <summary>
        /// Time values have the same prerequisites as elapsed times.
        /// </summary>
        public bool CanGetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode samplingMode) {
            return this.CanGetElapsedTimeValues(samplingMode);
        }
        public DataFlags GetRawFlags() {
            return base.Flags;
        }
        /// <summary>
        /// Returns null when the stored entity is not a T.
        /// </summary>
        protected override T GetConfiguration<T>() {
            return (this._configuration as T);
        }
        protected override void SetConfiguration<T>(T configuration) {
            this._configuration = (configuration as ch.AlraBex.Lantaria.Configuration.Hydro.HydroWaveformDataEntity);
        }
    }
}
