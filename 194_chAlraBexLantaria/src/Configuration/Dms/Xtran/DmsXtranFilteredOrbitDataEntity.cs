using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Represents a configuration entity containing data from Dms filtered orbit dynamic waveform.
    /// </summary>
    public class DmsXtranFilteredOrbitDataEntity : DmsXtranDataEntity, IDmsXtranDualShaftRelativeDataEntity, IDmsFilteredOrbitDataEntity
    {
        #region Fields
        private DmsXtranFrequencyDomainExtraction _xVectorExtraction;
        private DmsXtranFrequencyDomainExtraction _yVectorExtraction;

        #endregion

        #region Properties

        /// <summary>
        /// Gets <see cref="DmsXtranFrequencyDomainExtraction"> belonging to the <see cref="XVector"> property.
        /// </summary>
        private DmsXtranFrequencyDomainExtraction XVectorExtraction
        {
            get
            {
                // The extraction is re-read from XVector on every access, so the backing field is
                // overwritten each time and never serves as a cache. A null XVector, or any other
                // owner, throws rather than returning null.
                if (XVector is DmsXtranStaticDataEntity && ((DmsXtranStaticDataEntity)XVector).EntityOwner is DmsXtranFrequencyDomainExtraction)
                {
                    _xVectorExtraction = (DmsXtranFrequencyDomainExtraction)((DmsXtranStaticDataEntity)XVector).EntityOwner;
                }
                else
                {
                    throw new NotSupportedException();
                }
                return _xVectorExtraction;
            }
        }

        /// <summary>
        /// Gets <see cref="DmsXtranFrequencyDomainExtraction"> belonging to the <see cref="YVector"> property.
        /// </summary>
        private DmsXtranFrequencyDomainExtraction YVectorExtraction
        {
            get
            {
                // Mirrors the X getter: it resolves from YVector every time and throws
                // NotSupportedException on a null vector or any other owner.
                if (YVector is DmsXtranStaticDataEntity && ((DmsXtranStaticDataEntity)YVector).EntityOwner is DmsXtranFrequencyDomainExtraction)
                {
                    _yVectorExtraction = (DmsXtranFrequencyDomainExtraction)((DmsXtranStaticDataEntity)YVector).EntityOwner;
                }
                else
                {
                    throw new NotSupportedException();
                }
                return _yVectorExtraction;
            }
        }
        /// <summary>
        /// Gets a generic instance which describes the current instance.
        /// </summary>
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranFilteredOrbitDataEntity;

        /// <summary>
        /// Gets the element definition for the current instance.
        /// </summary>
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the index which should be used for sorting. This may differ 
        /// from the position in the array and/or tree.
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// Gets the data type of the current Dms Filtered Orbit Dynamic Data Entity which is <see DataType.Orbit />.
        /// </summary>
        public override DataType DataType
        {
            get
            {
                return DataType.Orbit;
            }
        }

        /// <summary>
        /// Gets the PhysicalQuantity for the current instance.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity
        {
            get
            {
                // The quantity comes from X when X is set, otherwise from Y. It is null only when
                // both vectors are missing.
                return XVector?.PhysicalQuantity ?? YVector?.PhysicalQuantity;
            }
        }

        /// <summary>
        /// Gets the force rectifier to be used for orbit Dynamic Data Entity connected to a DMS Xtran device.
        /// For Orbit Dynamic Data Entities no force rectifier as such exists, setting it would be pointless.
        /// This is therefore always null.
        /// </summary>
        public override Lantaria.Rectifier MeasuredDataRectifier
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="DmsXtranDualShaftRelativeProcessingBlock">, the parent processing block.
        /// </summary>
        public DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
        {
            get { return Parent as DmsXtranDualShaftRelativeProcessingBlock; }
        }

        /// <summary>
        /// Gets the derived <see cref="IDmsVectorDataEntity" />, which represents the X Vector.
        /// </summary>
        public IDmsVectorDataEntity XVector { get; set; }

        /// <summary>
        /// Gets the derived <see cref="IDmsVectorDataEntity" />, which represents the Y Vector.
        /// </summary>
        public IDmsVectorDataEntity YVector { get; set; }

        /// <summary>
        /// Gets the derived <see cref="IVectorDataEntity" />, which represents the X Vector.
        /// </summary>
        IVectorDataEntity IFilteredOrbitDataEntity.XVector => XVector;

        /// <summary>
        /// Gets the derived <see cref="IVectorDataEntity" />, which represents the Y Vector.
        /// </summary>
        IVectorDataEntity IFilteredOrbitDataEntity.YVector => YVector;

        /// <summary>
        /// Gets the data entity representing the X sensor.
        /// </summary>
        IDataEntity IDualChannelDataEntity.XDataEntity => XVector;

        /// <summary>
        /// Gets the data entity representing the Y sensor.
        /// </summary>
        IDataEntity IDualChannelDataEntity.YDataEntity => YVector;

        /// <summary>
        /// Gets the <see cref="ActivationState" /> of the current configuration node and its direct channel.
        /// </summary>
        public override ActivationState ActivationState
        {
            get { return ConfigurationNode.DetermineActivationState(IsDisabled, DualShaftRelativeProcessingBlock, XVector, YVector); }
        }

        /// <summary>
        /// Gets the point of the current orbit which is the same as the point of the <see cref="DualShaftRelativeProcessingBlock"/>.
        /// </summary>
        public override Lantaria.Common.Configuration.Machinery.IPoint Point
        {
            get { return DualShaftRelativeProcessingBlock; }
        }

        /// <summary>
        /// Gets the sampling settings.
        /// </summary>
        public ISamplingSettings Sampling { get { return ((IDmsFilteredOrbitDataEntity)this).Sampling; } }

        /// <summary>
        /// Gets the current instance's sampling settings .
        /// </summary>
        DmsSamplingSettings IDmsFilteredOrbitDataEntity.Sampling
        {
            get
            {
                if (DualShaftRelativeProcessingBlock != null)
                {
                    // X's sampling settings win. Y's are used only when X's block is not
                    // dual-shaft compatible or has no settings. The result is null when neither
                    // has settings or there is no parent block.
                    if (DualShaftRelativeProcessingBlock.XProcessingBlock is IDmsXtranDualShaftRelativeCompatibleProcessingBlock && (((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)DualShaftRelativeProcessingBlock.XProcessingBlock)?.SamplingSettings) != null)
                    {
                        return ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)DualShaftRelativeProcessingBlock.XProcessingBlock).SamplingSettings;
                    }
                    else if (DualShaftRelativeProcessingBlock.YProcessingBlock is IDmsXtranDualShaftRelativeCompatibleProcessingBlock && (((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)DualShaftRelativeProcessingBlock.YProcessingBlock)?.SamplingSettings) != null)
                    {
                        return ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)DualShaftRelativeProcessingBlock.YProcessingBlock).SamplingSettings;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the number of points of the associated <see cref="DmsXtranDualShaftRelativeProcessingBlock"/>.
        /// </summary>
        public int PointCount
        {
            get
            {
                if (DualShaftRelativeProcessingBlock != null)
                {
                    // X's waveform point count takes priority, then Y's. The value is 0 when
                    // neither exists or there is no parent. The two counts are expected to be
                    // equal, and validation checks that they are.
                    if (DualShaftRelativeProcessingBlock?.XSourceWaveformDataEntity != null)
                    {
                        return DualShaftRelativeProcessingBlock.XSourceWaveformDataEntity.PointCount;
                    }
                    if (DualShaftRelativeProcessingBlock.YSourceWaveformDataEntity != null)
                    {
                        return DualShaftRelativeProcessingBlock.YSourceWaveformDataEntity.PointCount;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the max full display value of the X-Vector channel.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue
        {
            get
            {
                if (XVector == null) return null;
                return GetFullDisplayValue(XVector.MaxFullDisplayValue, XVector.MinFullDisplayValue, false);
            }
        }

        /// <summary>
        /// Gets the min full display value of the X-Vector channel.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue
        {
            get
            {
                if (XVector == null) return null;
                return GetFullDisplayValue(XVector.MaxFullDisplayValue, XVector.MinFullDisplayValue, true);
            }
        }

        /// <summary>
        /// Gets the max full display value of the Y-Vector channel.
        /// </summary>
        public PhysicalValue YMaxFullDisplayValue
        {
            get
            {
                if (YVector == null) return null;
                return GetFullDisplayValue(YVector.MaxFullDisplayValue, YVector.MinFullDisplayValue, false);
            }
        }

        /// <summary>
        /// Gets the min full display value of the Y-Vector channel.
        /// </summary>
        public PhysicalValue YMinFullDisplayValue
        {
            get
            {
                if (YVector == null) return null;
                return GetFullDisplayValue(YVector.MaxFullDisplayValue, YVector.MinFullDisplayValue, true);
            }
        }

        /// <summary>
        /// Gets the default max full display value of the X-Vector channel.
        /// </summary>
        public PhysicalValue XDefaultMaxFullDisplayValue
        {
            get
            {
                if (XVector == null) return null;
                return GetFullDisplayValue(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue, false);
            }
        }

        /// <summary>
        /// Gets the default min full display value of the X-Vector channel.
        /// </summary>
        public PhysicalValue XDefaultMinFullDisplayValue
        {
            get
            {
                if (XVector == null) return null;
                return GetFullDisplayValue(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue, true);
            }
        }

        /// <summary>
        /// Gets the default max full display value of the Y-Vector channel.
        /// </summary>
        public PhysicalValue YDefaultMaxFullDisplayValue
        {
            get
            {
                if (YVector == null) return null;
                return GetFullDisplayValue(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue, false);
            }
        }

        /// <summary>
        /// Gets the default min full display value of the Y-Vector channel.
        /// </summary>
        public PhysicalValue YDefaultMinFullDisplayValue
        {
            get
            {
                if (YVector == null) return null;
                return GetFullDisplayValue(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue, true);
            }
        }

        /// <summary>
        /// Gets the <see cref="TimeSpan" /> of the quickest update rate.
        /// </summary>
        public override TimeSpan QuickestUpdateRate
        {
            get
            {
                // Starts from the base rate and takes the shorter of it and each present vector's
                // rate. A null vector is ignored.
                TimeSpan quickest = base.QuickestUpdateRate;
                if (XVector != null)
                {
                    if (XVector.QuickestUpdateRate.CompareTo(quickest) < 0)
                    {
                        quickest = XVector.QuickestUpdateRate;
                    }
                }
                if (YVector != null)
                {
                    if (YVector.QuickestUpdateRate.CompareTo(quickest) < 0)
                    {
                        quickest = YVector.QuickestUpdateRate;
                    }
                }

                return quickest;
            }
        }

        /// <summary>
        /// Gets the sensor orientation of X probe.
        /// </summary>
        public AngleValue XSensorOrientation
        {
            // The processing blocks and their InputChannel are null-checked; when either is
            // missing the orientation is null.
            get { return DualShaftRelativeProcessingBlock?.XProcessingBlock?.InputChannel?.SensorOrientation; }
        }

        /// <summary>
        /// Gets the sensor orientation of Y probe.
        /// </summary>
        public AngleValue YSensorOrientation
        {
            get { return DualShaftRelativeProcessingBlock?.YProcessingBlock?.InputChannel?.SensorOrientation; }
        }

        /// <summary>
        /// Gets the SourceEntities of this entity if it has any.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            // The array always has two slots, and either may be null when a vector is unset.
            get { return new ILantariaEntity[] { XVector, YVector }; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the frequency (in Hz) of the X-vector, which is the hamonic specified in the extraction options
        /// if the ExtractionType property is set to Harmonics, otherwise it is the center of the extraction band.
        /// </summary>
        /// <param name="speed">The speed measured by a ProcessData channel.</param>
        /// <returns>The frequency.</returns>
        public PhysicalValue GetXVectorFrequency(float speed)
        {
            // XVectorExtraction throws NotSupportedException unless XVector is a static data
            // entity owned by a frequency-domain extraction. This check therefore needs that shape
            // before the fallback is reached.
            if (XVectorExtraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.Harmonics)
            {
                // For Harmonics, frequency = speed × harmonic number, taken as Hz. Example: a
                // speed of 25 with harmonic 2 gives 50 Hz. HarmonicNumber must hold a value here,
                // or .Value throws.
                return new PhysicalValue(speed * XVectorExtraction.HarmonicNumber.Value, SystemUnitsProvider.Units.Hertz, true);
            }
            return GetVectorFrequency(XVector);
        }

        /// <summary>
        /// Returns the frequency (in Hz) of the Y-vector, which is the hamonic specified in the extraction options
        /// if the ExtractionType property is set to Harmonics, otherwise it is the center of the extraction band.
        /// </summary>
        /// <param name="speed">The speed measured by a ProcessData channel.</param>
        /// <returns>The frequency.</returns>
        public PhysicalValue GetYVectorFrequency(float speed)
        {
            // Same rule as for X: YVectorExtraction throws unless YVector is owned by a
            // frequency-domain extraction.
            if (YVectorExtraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.Harmonics)
            {
                return new PhysicalValue(speed * YVectorExtraction.HarmonicNumber.Value, SystemUnitsProvider.Units.Hertz, true);
            }
            return GetVectorFrequency(YVector);
        }

        /// <summary>
        /// Gets the <see cref="PhysicalQuantity"></see> of the time axis of the Waveform of this instance.
        /// </summary>
        /// <param name="samplingMode">The sampling mode.</param>
        /// <returns>The <see cref="PhysicalQuantity"></see> of the time axis of the Waveform of this instance.</returns>
        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // Only FixedTime and RpmTracked have a time axis. Any other mode throws
            // NotSupportedException.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Removes a given node from this instance, updates any dependencies, and tracks all modified objects.
        /// </summary>
        /// <param name="objToRemove">The node to remove.</param>
        /// <param name="modifiedObjects">The list of modified objects.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            bool hasChanged = false;
            // Both vectors are checked separately, so a node used as both X and Y is cleared from
            // both.
            if (XVector == objToRemove)
            {
                XVector = null;
                hasChanged = true;
            }
            if (YVector == objToRemove)
            {
                YVector = null;
                hasChanged = true;
            }

            // This entity is added at most once to modifiedObjects, even when both vectors were
            // cleared.
            if (hasChanged && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base removal runs after the local vector references have been cleared.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="results">The result collection.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            this.ValidateProperty(
                e => e.XVector,
                ValidationResultLevel.ActivationError,
                "XVector",
                Singleton<NotNullValidator<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>>.Instance,
                results);

            this.ValidateProperty(
                e => e.YVector,
                ValidationResultLevel.ActivationError,
                "YVector",
                Singleton<NotNullValidator<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>>.Instance,
                results);

            // Pairwise checks run only when both vectors exist. A missing vector is already
            // reported by the not-null checks, so comparing against it is skipped.
            if (XVector != null && YVector != null)
            {
                this.ValidateProperty(
                    e => e.XVector.PhysicalQuantity,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorAndYVectorPhysicalQuantityNotEqual,
                    "XVector",
                    new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, PhysicalQuantity>(e => e.YVector.PhysicalQuantity, "YVector", true),
                    results);

                this.ValidateProperty(
                    e => e.XVector.PreferredRectifier,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorAndYVectorPreferredRectifierNotEqual,
                    "XVector",
                    new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, Lantaria.Rectifier>(e => e.YVector.PreferredRectifier, "YVector", true),
                    results);

                // These extraction comparisons go through XVectorExtraction and YVectorExtraction,
                // which throw when a vector is not owned by a frequency-domain extraction. The
                // non-null check above does not guard against that.
                this.ValidateProperty(
                    e => e.XVectorExtraction.BandStart,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorAndYVectorExtractionBandStartNotEqual,
                    "XVector",
                    new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, PhysicalValue>(e => e.YVectorExtraction.BandStart, "YVector", true),
                    results);

                this.ValidateProperty(
                    e => e.XVectorExtraction.BandStop,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorAndYVectorExtractionBandStopNotEqual,
                    "XVector",
                    new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, PhysicalValue>(e => e.YVectorExtraction.BandStop, "YVector", true),
                    results);

                this.ValidateProperty(
                    e => e.XVectorExtraction.Rectifier,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorAndYVectorExtractionRectifierNotEqual,
                    "XVector",
                    new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, Lantaria.Rectifier>(e => e.YVectorExtraction.Rectifier, "YVector", true),
                    results);

                // Both channels must use Harmonics extraction. The band-center path in the
                // frequency getters is therefore reached only by a configuration that fails
                // validation.
                this.ValidateProperty(
                    e => e.XVectorExtraction.ExtractionType,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.XVectorExtractionTypeRectifierNotEqualToHarmonics, "XVector",
                    new EnumerationValidator<DmsXtranFilteredOrbitDataEntity, DmsXtranFrequencyDomainExtractionType>(new[] { DmsXtranFrequencyDomainExtractionType.Harmonics }),
                    results);

                this.ValidateProperty(
                    e => e.YVectorExtraction.ExtractionType,
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.YVectorExtractionTypeRectifierNotEqualToHarmonics,
                    "YVector",
                    new EnumerationValidator<DmsXtranFilteredOrbitDataEntity, DmsXtranFrequencyDomainExtractionType>(new[] { DmsXtranFrequencyDomainExtractionType.Harmonics }),
                    results);

                // Point counts are compared only when both source waveforms exist.
                // DualShaftRelativeProcessingBlock is dereferenced here without a null check, so
                // this line needs the parent block to be present.
                if (DualShaftRelativeProcessingBlock.XSourceWaveformDataEntity != null && DualShaftRelativeProcessingBlock.YSourceWaveformDataEntity != null)
                {
                    this.ValidateProperty(
                        e => e.DualShaftRelativeProcessingBlock.XSourceWaveformDataEntity.PointCount,
                        ValidationResultLevel.ActivationError,
                        DmsValidationResultMessageProvider.XVectorAndYVectorWaveformSizeNotEqual,
                        "XVector",
                        new EquatableWithValidator<DmsXtranFilteredOrbitDataEntity, int>(e => e.DualShaftRelativeProcessingBlock.YSourceWaveformDataEntity.PointCount, "YVector", true),
                        results);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="DmsXtranProcessingBlock">, the parent <see cref="IDmsProcessingBlock">.
        /// </summary>
        /// <typeparam name="T">The parent <see cref="IDmsProcessingBlock">.</typeparam>
        /// <returns></returns>
        protected override T GetProcessingBlock<T>()
        {
            // The result is null when the parent is not a dual-shaft block or is not assignable to
            // T.
            return DualShaftRelativeProcessingBlock as T;
        }

        /// <summary>
        /// Gets the boolean entities.
        /// </summary>
        /// <typeparam name="TBooleanEntity">The type of the boolean entities.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="filter">The filter.</param>
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // do nothing
        }

        /// <summary>
        /// Gets the parents.
        /// </summary>
        /// <param name="parents">The parents.</param>
        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);

            // The processing block is added only when present, so parents never gets a null entry
            // from here.
            if (DualShaftRelativeProcessingBlock != null)
            {
                parents.Add(DualShaftRelativeProcessingBlock);
            }
        }

        /// <summary>
        /// Gets the parents.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns></returns>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // In the hardware view, the parent is the dual-shaft processing block and may be null.
            // Every other view uses the base parent.
            if (view.Equals(ConfigurationView.Hardware))
            {
                IConfigurationNode parent = DualShaftRelativeProcessingBlock;
                return parent;
            }
            return base.GetParent(view);
        }

        /// <summary>
        /// Copies the specified new object.
        /// </summary>
        /// <param name="sourceNode">The object.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranFilteredOrbitDataEntity)
            {
                var newObject = ((DmsXtranFilteredOrbitDataEntity)sourceNode);
                SortIndex = newObject.SortIndex;
                // Vectors are re-pointed to their clones only when the clone did not start from an
                // orbit entity or a dual-shaft processing block. In those two cases the copied
                // references are left as base.CopyFrom set them.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.OrbitDataEntity) && !cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXtranDualShaftRelativeProcessingBlock))
                {
                    // A null vector in the source is not cloned, so the vector on this copy keeps
                    // whatever value it held before.
                    if (newObject.XVector != null)
                    {
                        XVector = cloneManager.GetClone<IDmsVectorDataEntity>(newObject.XVector);
                    }
                    if (newObject.YVector != null)
                    {
                        YVector = cloneManager.GetClone<IDmsVectorDataEntity>(newObject.YVector);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the collection with metadata.
        /// </summary>
        /// <param name="collection">The collection.</param>
        protected override void FillMetaData(MetaDataCollection collection)
        {
            base.FillMetaData(collection);
            // The metadata adds sampling mode, bandwidth and waveform resolution on top of the
            // base set.
            collection.Add(DmsMetaData.SamplingMode);
            collection.Add(DmsMetaData.Bandwidth);
            collection.Add(DmsMetaData.WaveformResolution);
        }

        private static PhysicalValue GetFullDisplayValue(PhysicalValue max, PhysicalValue min, bool invert)
        {
            // Returns null only when both bounds are missing. If one bound is missing, the other
            // alone gives a symmetric range.
            if (max == null && min == null) return null;
            
            PhysicalValue fullDisplayValue;
            if (max != null && min != null)
            {
                // Both bounds are converted to the reference unit before comparing, so bounds
                // given in different units (for example mm and µm) are compared by physical size,
                // not by their raw numbers.
                float maxInReferenceUnit = Math.Abs(max.ConvertToReference().Value);
                float minInReferenceUnit = Math.Abs(min.ConvertToReference().Value);
                // Whichever bound has the larger magnitude sets the range, and the result keeps
                // that bound's unit. The sign comes only from invert, so the range is symmetric
                // about zero. Example: max 5 mm and min -8 mm give 8 mm for the max getter and -8
                // mm for the min getter.
                fullDisplayValue = (maxInReferenceUnit > minInReferenceUnit ? new PhysicalValue(invert ? maxInReferenceUnit * -1 : maxInReferenceUnit, max.Unit.ReferenceUnit, true).ConvertTo(max.Unit) : new PhysicalValue(invert ? minInReferenceUnit * -1 : minInReferenceUnit, min.Unit.ReferenceUnit, true).ConvertTo(min.Unit));
            }
            else if (max != null)
            {
                float maxInReferenceUnit = Math.Abs(max.ConvertToReference().Value);
                fullDisplayValue = new PhysicalValue(invert ? maxInReferenceUnit * -1 : maxInReferenceUnit, max.Unit.ReferenceUnit, true).ConvertTo(max.Unit);
            }
            else
            {
                float minInReferenceUnit = Math.Abs(min.ConvertToReference().Value);
                fullDisplayValue = new PhysicalValue(invert ? minInReferenceUnit * -1 : minInReferenceUnit, min.Unit.ReferenceUnit, true).ConvertTo(min.Unit);
            }
            return fullDisplayValue;
        }

        /// <summary>
        /// Gets the center frequency of the extraction band of the given vector, or 1 Hz if it cannot be determined.
        /// </summary>
        /// <param name="entity">The vector data entity.</param>
        /// <returns>The frequency.</returns>
        private static PhysicalValue GetVectorFrequency(IDmsVectorDataEntity entity)
        {
            var extraction = (entity as DmsXtranStaticDataEntity)?.EntityOwner as DmsXtranFrequencyDomainExtraction;
            if (extraction != null)
            {
                // The band center is used only for BandPeak extraction, with both band limits set
                // and in the same units group. Any other case falls through to the 1 Hz default
                // below.
                if ((extraction.ExtractionType == DmsXtranFrequencyDomainExtractionType.BandPeak) && extraction.BandStart != null && extraction.BandStop != null && extraction.BandStart.Unit.UnitsGroup.Equals(extraction.BandStop.Unit.UnitsGroup))
                {
                    float startInReferenceUnit = extraction.BandStart.ConvertToReference().Value;
                    float stopInReferenceUnit = extraction.BandStop.ConvertToReference().Value;
                    // Equal limits return the start value directly, so a zero-width band yields
                    // that single frequency.
                    if (startInReferenceUnit.Equals(stopInReferenceUnit))
                    {
                        return new PhysicalValue(startInReferenceUnit, extraction.BandStart.Unit.ReferenceUnit, true);
                    }

                    // The center is the arithmetic mean in the reference unit. Example: a start of
                    // 40 Hz and a stop of 60 Hz give 50 Hz. The result stays in the reference unit
                    // and is not converted back to the unit of BandStart.
                    return new PhysicalValue((startInReferenceUnit + stopInReferenceUnit) / 2, extraction.BandStart.Unit.ReferenceUnit, true);
                }
            }

            // The 1 Hz fallback is returned whenever no center can be worked out, so callers
            // always get a non-null value.
            return new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz, true);
        }
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// Default constructor to support generic ctor constraint.
        /// </summary>
        public DmsXtranFilteredOrbitDataEntity()
        { }

        /// <summary>
        /// Initializes this object.
        /// </summary>
        /// <param name="id">The generic id.</param>
        private DmsXtranFilteredOrbitDataEntity(Guid id)
            : base(id)
        { }

        /// <summary>
        /// The definition object.
        /// </summary>
        public new static readonly PersistedElementDefinition<DmsXtranFilteredOrbitDataEntity> PersistanceDefinition;

        /// <summary>
        /// Creates and add the definition object to the static definitionManager.
        /// </summary>
        static DmsXtranFilteredOrbitDataEntity()
        {
            const string guid = "CBB1EAE5-044D-4AA0-8936-22A2820DDAD6";

            // The persisted names must match the property names used to read and write saved
            // configurations. Only SortIndex is passed true in the last argument, and both vectors
            // are passed false.
            IPropertyDefinition<DmsXtranFilteredOrbitDataEntity>[] propertyDefinitions = new IPropertyDefinition<DmsXtranFilteredOrbitDataEntity>[]
            {
                new ObjectDefinition<DmsXtranFilteredOrbitDataEntity, int>(
                    "SortIndex",
                    e => e.SortIndex,
                    (e, v) => e.SortIndex = v,
                    true),
                new ObjectDefinition<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>(
                    "XVector",
                    e => e.XVector,
                    (e, v) => e.XVector = v,
                    false),
                new ObjectDefinition<DmsXtranFilteredOrbitDataEntity, IDmsVectorDataEntity>(
                    "YVector",
                    e => e.YVector,
                    (e, v) => e.YVector = v,
                    false)
            };

            // The id-based constructor is passed so that loading restores the saved Guid. The base
            // definition is chained so that inherited properties are persisted as well.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranFilteredOrbitDataEntity>(
                guid,
                propertyDefinitions,
                id => new DmsXtranFilteredOrbitDataEntity(id),
                DmsXtranDataEntity.PersistanceDefinition,
                null);
        }

        #endregion
    }
}
