/*
 * Describes an orbit as a pair of X and Y vector data entities under a shaft-relative processing
 * block, which it reads from its parent through GetValue. The persistence definition stores
 * PointCount, XVector and YVector, builds instances through the private Guid constructor and
 * chains to the dynamic base definition. Display limits are derived from each vector's own min and
 * max through GetFullDisplayValue, which gives a range symmetric around zero. Each axis frequency
 * comes from its vector's band through GetVectorFrequency. ValidateNode adds warnings when a
 * vector is missing or when the two vectors disagree with each other or with the parent block.
 */
namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using global::ch.AlraBex.Lantaria.Common.Configuration;
    using global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using global::ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using global::ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using global::ch.AlraBex.Lantaria.Persistance.Definitions;

    /// <summary>The generic filtered orbit data entity.</summary>
    public class GenericFilteredOrbitDataEntity : GenericDynamicDataEntity, IOrbitDataEntity, IGenericShaftRelativeDataEntity
    {
        #region Static Fields

        /// <summary>The persistance description.</summary>
        public static readonly PersistedElementDefinition<GenericFilteredOrbitDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<GenericFilteredOrbitDataEntity>(
                nameof(GenericFilteredOrbitDataEntity),
                new IPropertyDefinition<GenericFilteredOrbitDataEntity>[]
                    {
                        new ObjectDefinition<GenericFilteredOrbitDataEntity, int>(
                            nameof(PointCount),
                            n => n.PointCount,
                            (n, v) => n.PointCount = v),
                        new ObjectDefinition<GenericFilteredOrbitDataEntity, GenericVectorDataEntity>(
                            nameof(XVector),
                            n => n.XVector,
                            (n, v) => n.XVector = v,
                            false),
                        new ObjectDefinition<GenericFilteredOrbitDataEntity, GenericVectorDataEntity>(
                            nameof(YVector),
                            n => n.YVector,
                            (n, v) => n.YVector = v,
                            false)
                    },
                id => new GenericFilteredOrbitDataEntity(id),
                GenericDynamicDataEntity.PersistanceDefinition);

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="GenericFilteredOrbitDataEntity"/> class.</summary>
        public GenericFilteredOrbitDataEntity()
        {
            // Both constructors apply the same defaults, so a newly created entity has a point
            // count before anything else assigns one.
            this.SetDefaultValues();
        }

        /// <summary>Initializes a new instance of the <see cref="GenericFilteredOrbitDataEntity"/> class.</summary>
        /// <param name="id">The id.</param>
        private GenericFilteredOrbitDataEntity(Guid id)
            : base(id)
        {
            // This is the constructor the persistence factory calls with a stored id, so loaded
            // entities also start from the default point count.
            this.SetDefaultValues();
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the element definition.</summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>Gets the data type.</summary>
        public override DataType DataType => DataType.Orbit;

        /// <summary>Gets the generic shaft relative processing block.</summary>
        [DependsOnProperty(nameof(Parent))]
        public GenericShaftRelativeProcessingBlock GenericShaftRelativeProcessingBlock =>
            this.GetValue<GenericShaftRelativeProcessingBlock>();

        /// <summary>
        ///     Gets the point with all sensor and mounting direction information to get measurement location and direction.
        /// </summary>
        public override IPoint Point => this.GenericShaftRelativeProcessingBlock;

        /// <summary>Gets or sets the x vector.</summary>
        public GenericVectorDataEntity XVector { get; set; }

        /// <summary>Gets or sets the y vector.</summary>
        public GenericVectorDataEntity YVector { get; set; }

        /// <summary>Gets or sets the point count.</summary>
        public int PointCount { get; set; }

        /// <summary>The x frequency.</summary>
        public PhysicalValue XFrequency => GetVectorFrequency(this.XVector);

        /// <summary>The y frequency.</summary>
        public PhysicalValue YFrequency => GetVectorFrequency(this.YVector);

        /// <summary>The x max full display value.</summary>
        public PhysicalValue XMaxFullDisplayValue => this.XDefaultMaxFullDisplayValue;

        /// <summary>The x min full display value.</summary>
        public PhysicalValue XMinFullDisplayValue => this.XDefaultMinFullDisplayValue;

        /// <summary>The y max full display value.</summary>
        public PhysicalValue YMaxFullDisplayValue => this.YDefaultMaxFullDisplayValue;

        /// <summary>The y min full display value.</summary>
        public PhysicalValue YMinFullDisplayValue => this.YDefaultMinFullDisplayValue;

        /// <summary>The default min x full display value.</summary>
        public PhysicalValue XDefaultMinFullDisplayValue
        {
            // Used by XMinFullDisplayValue; it gives the lower end of the symmetric X range.
            get
            {
                // Without an X vector there are no limits to derive, so callers receive null
                // rather than a range.
                if (this.XVector == null)
                {
                    return null;
                }

                // invert true gives the negative of the larger magnitude. For example, max 3 and
                // min -5 in reference units give -5.
                return GetFullDisplayValue(
                    this.XVector.MaxFullDisplayValue,
                    this.XVector.MinFullDisplayValue,
                    invert: true);
            }
        }

        /// <summary>
        /// Gets the default max x full display value.
        /// </summary>
        public PhysicalValue XDefaultMaxFullDisplayValue
        {
            // Used by XMaxFullDisplayValue; it is the positive counterpart of
            // XDefaultMinFullDisplayValue.
            get
            {
                if (this.XVector == null)
                {
                    return null;
                }

                // invert false keeps the larger magnitude positive, so max 3 and min -5 give +5.
                // Together with the min getter this yields the range -5 to +5.
                return GetFullDisplayValue(
                    this.XVector.MaxFullDisplayValue,
                    this.XVector.MinFullDisplayValue,
                    invert: false);
            }
        }

        /// <summary>The y default min full display value.</summary>
        public PhysicalValue YDefaultMinFullDisplayValue
        {
            // Same derivation as for X, but built from the Y vector's limits.
            get
            {
                if (this.YVector == null)
                {
                    return null;
                }

                // The positional true is the invert flag, so this returns the negated larger
                // magnitude.
                return GetFullDisplayValue(
                    this.YVector.MaxFullDisplayValue,
                    this.YVector.MinFullDisplayValue,
                    true);
            }
        }

        /// <summary>The y default max full display value.</summary>
        public PhysicalValue YDefaultMaxFullDisplayValue
        {
            // Upper end of the symmetric Y range.
            get
            {
                if (this.YVector == null)
                {
                    return null;
                }

                // The positional false leaves the larger magnitude positive.
                return GetFullDisplayValue(
                    this.YVector.MaxFullDisplayValue,
                    this.YVector.MinFullDisplayValue,
                    false);
            }
        }

        /// <summary>
        /// Gets the x sensor orientation.
        /// </summary>
        public AngleValue XSensorOrientation =>
            this.GenericShaftRelativeProcessingBlock?.XProcessingBlock?.Angle;

        /// <summary>
        /// Gets the y sensor orientation.
        /// </summary>
        public AngleValue YSensorOrientation =>
            this.GenericShaftRelativeProcessingBlock?.YProcessingBlock?.Angle;

        #endregion

        #region Properties

        /// <summary>Gets the node type.</summary>
        protected override ConfigurationNodeType NodeType =>
            GenericConfigurationNodeTypeProvider.GenericFilteredOrbitDataEntity;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the time physical quantity from sampling mode
        /// </summary>
        /// <param name="samplingMode">The sampling mode</param>
        /// <returns>The <see cref="PhysicalQuantity"/>.</returns>
        /// <exception cref="NotSupportedException">The sampling mode is not supported.</exception>
        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // Chooses the time quantity that matches how samples were taken. Fixed-frequency
            // sampling and order-tracked sampling map to different quantities.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;

                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;

                // Any sampling mode other than the two handled above has no time quantity here and
                // throws NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion

        #region Methods

        /// <summary>The gets processing block.</summary>
        /// <typeparam name="T">The T type</typeparam>
        /// <returns> The <see cref="T"/>.</returns>
        protected override T GetProcessingBlock<T>() => this.GenericShaftRelativeProcessingBlock as T;

        /// <summary>The validate node.</summary>
        /// <param name="results">The results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base validation runs first, so its results come before the orbit-specific ones in
            // the collection.
            base.ValidateNode(results);

            // A missing X vector is reported as a warning, and validation then carries on.
            this.ValidateProperty(
                e => e.XVector,
                ValidationResultLevel.Warning,
                nameof(this.XVector),
                NotNullValidator<GenericFilteredOrbitDataEntity, GenericVectorDataEntity>.Instance,
                results);

            this.ValidateProperty(
                e => e.YVector,
                ValidationResultLevel.Warning,
                nameof(this.YVector),
                NotNullValidator<GenericFilteredOrbitDataEntity, GenericVectorDataEntity>.Instance,
                results);

            // The checks below dereference both vectors inside their lambdas, so they run only
            // when both are present.
            if (this.XVector != null && this.YVector != null)
            {
                // The X and Y vectors must measure the same physical quantity for the orbit to be
                // consistent. A mismatch produces the NotXVectorAndYVectorPhysicalQuantity
                // warning.
                this.ValidateProperty(
                    e => e.XVector.PhysicalQuantity,
                    ValidationResultLevel.Warning,
                    GenericValidationResultMessageProvider.NotXVectorAndYVectorPhysicalQuantity,
                    nameof(this.XVector),
                    new EquatableWithValidator<GenericFilteredOrbitDataEntity, PhysicalQuantity>(
                        e => e.YVector.PhysicalQuantity,
                        nameof(this.YVector)),
                    results);

                // The X vector's channel block is compared with the parent shaft-relative block's
                // XProcessingBlock, which ties the vector to the channel it is meant to come from.
                this.ValidateProperty(
                    e => e.XVector.GenericChannelProcessingBlock,
                    ValidationResultLevel.Warning,
                    GenericValidationResultMessageProvider.XVectorPbNotConsistentWithXPb,
                    nameof(this.XVector),
                    new EquatableWithValidator<GenericFilteredOrbitDataEntity, GenericChannelProcessingBlock>(
                        e => e.GenericShaftRelativeProcessingBlock.XProcessingBlock,
                        nameof(this.YVector)),
                    results);

                // This is the same consistency check for Y, comparing the Y vector's channel block
                // with the parent's YProcessingBlock.
                this.ValidateProperty(
                    e => e.YVector.GenericChannelProcessingBlock,
                    ValidationResultLevel.Warning,
                    GenericValidationResultMessageProvider.YVectorPbNotConsistentWithYPb,
                    nameof(this.YVector),
                    new EquatableWithValidator<GenericFilteredOrbitDataEntity, GenericChannelProcessingBlock>(
                        e => e.GenericShaftRelativeProcessingBlock.YProcessingBlock,
                        nameof(this.YVector)),
                    results);
            }
        }

        /// <summary>The set default values.</summary>
        private void SetDefaultValues()
        {
            // 1024 is the point count that every new or loaded instance starts with.
            this.PointCount = 1024;
        }

        /// <summary>Gets the full display value.</summary>
        /// <param name="max">The max.</param>
        /// <param name="min">The min.</param>
        /// <param name="invert">The invert.</param>
        /// <returns>The <see cref="PhysicalValue" />.</returns>
        private static PhysicalValue GetFullDisplayValue(PhysicalValue max, PhysicalValue min, bool invert)
        {
            // With neither limit set there is nothing to derive a range from, so the result is
            // null.
            if (max == null && min == null)
            {
                return null;
            }

            PhysicalValue result;
            // With both limits present, the one with the larger absolute value decides the range.
            if (max != null && min != null)
            {
                // Comparing in reference units keeps the comparison meaningful when max and min
                // carry different units.
                var maxReferenceValue = Math.Abs(max.ConvertToReference().Value);
                var minReferenceValue = Math.Abs(min.ConvertToReference().Value);
                // On equal magnitudes the test fails and the else branch is taken, so the min
                // value's unit is used for a tie.
                if (maxReferenceValue > minReferenceValue)
                {
                    // The magnitude is signed, built in the reference unit and converted back to
                    // max's unit. For example, a reference magnitude of 5 with invert becomes -5
                    // and is then converted to that unit.
                    result = new PhysicalValue(
                        invert ? maxReferenceValue * -1 : maxReferenceValue,
                        max.Unit.ReferenceUnit).ConvertTo(max.Unit);
                }
                else
                {
                    // Here min has the larger magnitude, so the result is expressed in min's unit.
                    result = new PhysicalValue(
                        invert ? minReferenceValue * -1 : minReferenceValue,
                        min.Unit.ReferenceUnit).ConvertTo(min.Unit);
                }
            }
            else if (max != null)
            {
                // Only max is set, so its magnitude alone defines the symmetric range.
                var maxReferenceValue = Math.Abs(max.ConvertToReference().Value);

                result = new PhysicalValue(
                    invert ? maxReferenceValue * -1 : maxReferenceValue,
                    max.Unit.ReferenceUnit).ConvertTo(max.Unit);
            }
            else
            {
                // Only min can be non-null here, because the both-null case returned earlier.
                var minReferenceValue = Math.Abs(min.ConvertToReference().Value);

                result = new PhysicalValue(
                    invert ? minReferenceValue * -1 : minReferenceValue,
                    min.Unit.ReferenceUnit).ConvertTo(min.Unit);
            }

            // Every branch that reaches this point assigns result, so it is never left unassigned.
            return result;
        }

        /// <summary>
        /// The get vector frequency.
        /// </summary>
        /// <param name="entity">
        /// The entity.
        /// </param>
        /// <returns>
        /// The <see cref="PhysicalValue"/>.
        /// </returns>
        private static PhysicalValue GetVectorFrequency(GenericStaticDataEntity entity)
        {
            // A band frequency is used only when the entity exists, both band ends are set and
            // both belong to the same units group. A null entity fails the null-conditional check
            // and falls through to the default.
            if (entity?.BandStart != null && entity.BandStop != null
                                              && entity.BandStart.Unit.UnitsGroup.Equals(entity.BandStop.Unit.UnitsGroup))
            {
                // Both ends are converted to reference values before they are combined.
                var start = entity.BandStart.ConvertToReference().Value;
                var stop = entity.BandStop.ConvertToReference().Value;
                // The result is the band centre in BandStart's reference unit. For example, a band
                // from 10 to 30 gives 20. When start equals stop, start is returned as it is.
                return !start.Equals(stop) ? new PhysicalValue((start + stop) / 2, entity.BandStart.Unit.ReferenceUnit)
                           : new PhysicalValue(start, entity.BandStart.Unit.ReferenceUnit);
            }

            // If no usable band exists, 1 Hz is returned, so XFrequency and YFrequency are never
            // null.
            return new PhysicalValue(1, SystemUnitsProvider.Units.Hertz);
        }

        #endregion
    }
}
