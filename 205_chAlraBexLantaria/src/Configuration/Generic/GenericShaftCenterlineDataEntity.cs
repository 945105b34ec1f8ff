namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;


    /// <summary>
    /// Represents a shaft centerline data entity.
    /// </summary>
    /// <seealso cref="GenericCartesianPairDataEntity" />
    public class GenericShaftCenterlineDataEntity : GenericCartesianPairDataEntity, IShaftCenterlineDataEntity, IDualChannelDataEntity, IGenericShaftRelativeDataEntity
    {
        #region private fields
        /// <summary>
        /// Holds the value exactly as assigned; the getter may return a substituted or re-united
        /// value instead, so read the property rather than this field when the gap unit matters.
        /// </summary>
        private PhysicalValue _bearingClearance;
        #endregion

        #region persistence definition
        /// <summary>
        /// Gets the persistence definition of this class.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericShaftCenterlineDataEntity> PersistanceDefinition;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericShaftCenterlineDataEntity"/> class.
        /// </summary>
        public GenericShaftCenterlineDataEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericShaftCenterlineDataEntity"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public GenericShaftCenterlineDataEntity(Guid id)
            : base(id)
        {
        }

        #region initialization
        /// <summary>
        /// Runs once per type and fills PersistanceDefinition before ElementDefinition can be read
        /// on any instance.
        /// </summary>
        static GenericShaftCenterlineDataEntity()
        {
            string definitionGuid = StringTable.Get(9530);

            // Array size must match the number of property definitions assigned below; adding a
            // persisted property means growing it.
            var properties =
                new IPropertyDefinition<GenericShaftCenterlineDataEntity>[3];

            properties[0] = new ObjectDefinition<GenericShaftCenterlineDataEntity, GenericStaticDataEntity>(StringTable.Get(15741),
                n => n.XGap,
                (n, v) => n.XGap = v,
                false);

            properties[1] = new ObjectDefinition<GenericShaftCenterlineDataEntity, GenericStaticDataEntity>(StringTable.Get(16003),
                n => n.YGap,
                (n, v) => n.YGap = v,
                false);

            // Unlike the two gap references, this definition passes true, so the clearance is
            // handled as a value rather than as a reference to another node.
            properties[2] = new ObjectDefinition<GenericShaftCenterlineDataEntity, PhysicalValue>(StringTable.Get(15918),
                n => n.BearingClearance,
                (n, v) => n.BearingClearance = v,
                true);

            // Chaining to the cartesian-pair definition keeps the inherited properties persisted
            // alongside the two gaps and the clearance.
            PersistanceDefinition =
                new PersistedElementDefinition<GenericShaftCenterlineDataEntity>(definitionGuid,
                    properties,
                    id => new GenericShaftCenterlineDataEntity(id),
                    GenericCartesianPairDataEntity.PersistanceDefinition);
        }
        #endregion
        #endregion

        #region properties

        /// <summary>
        /// Gets the type of this node.
        /// </summary>
        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericShaftCenterlineDataEntity;

        /// <summary>
        /// The persisted element definition for type <see cref="GenericShaftCenterlineDataEntity"/>.
        /// </summary>
        /// <remarks>
        /// This property is required because it is declared in the interface <see cref="IPersistenceCapableConfigurationNode"/>.
        /// </remarks>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the generic processing block this instance belongs to.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public GenericShaftRelativeProcessingBlock GenericShaftRelativeProcessingBlock => GetValue<GenericShaftRelativeProcessingBlock>();

        /// <summary>
        /// Gets the point.
        /// </summary>
        public override IPoint Point => GenericShaftRelativeProcessingBlock;

        /// <summary>
        /// Gets or sets the bearing clearance.
        /// </summary>
        /// <remarks>
        /// The bearing clearance must be set according to the considered <see cref="Machine"/> (journal or thrust bearing).
        /// </remarks>
        /// <value>
        /// The bearing clearance.
        /// </value>
        public PhysicalValue BearingClearance
        {
            // Reads go through GetGapValue, so a missing clearance becomes zero in the gap's
            // default unit, and a mismatched unit group keeps the number but takes the gap's
            // default unit.
            get => GetGapValue(_bearingClearance);
            set => _bearingClearance = value;
        }

        /// <summary>
        /// Gets or sets the data entity related to the shaft center line's X axis.
        /// </summary>
        /// <value>
        /// The x gap.
        /// </value>
        public GenericStaticDataEntity XGap { get; set; }

        /// <summary>
        /// Gets or sets the data entity related to the shaft center line's Y axis.
        /// </summary>
        /// <value>
        /// The y gap.
        /// </value>
        public GenericStaticDataEntity YGap { get; set; }

        /// <summary>
        /// Explicit interface members expose the typed gaps through the narrower interface types
        /// without a second set of properties.
        /// </summary>
        IStaticDataEntity IShaftCenterlineDataEntity.XGap => XGap;

        IStaticDataEntity IShaftCenterlineDataEntity.YGap => YGap;

        /// <summary>
        /// For the dual-channel view, X and Y data entities are simply the two gap entities.
        /// </summary>
        IDataEntity IDualChannelDataEntity.XDataEntity => XGap;

        IDataEntity IDualChannelDataEntity.YDataEntity => YGap;

        /// <summary>
        /// Gets the physical quantity.
        /// </summary>
        public override Lantaria.PhysicalQuantity PhysicalQuantity => XGap?.PhysicalQuantity ?? YGap?.PhysicalQuantity;

        /// <summary>
        /// Gets the measured data rectifier.
        /// </summary>
        /// <value>
        /// The measured data rectifier.
        /// </value>
        public override Lantaria.Rectifier MeasuredDataRectifier => XGap != null ? XGap.MeasuredDataRectifier : YGap?.MeasuredDataRectifier;

        /// <summary>
        /// Gets the maximum full display value of the X value.
        /// </summary>
        public override PhysicalValue XMaxFullDisplayValue => XGap?.MaxFullDisplayValue;

        /// <summary>
        /// Gets the minimum full display value of the X value.
        /// </summary>
        public override PhysicalValue XMinFullDisplayValue => XGap?.MinFullDisplayValue;

        /// <summary>
        /// Gets the maximum full display value of the Y value.
        /// </summary>
        public override PhysicalValue YMaxFullDisplayValue => YGap?.MaxFullDisplayValue;

        /// <summary>
        /// Gets the minimum full display value of the Y value.
        /// </summary>
        public override PhysicalValue YMinFullDisplayValue => YGap?.MinFullDisplayValue;

        #endregion

        /// <summary>
        /// Gets the cartesian value representing the calculated location of the shaft centerline.
        /// </summary>
        /// <param name="x">The x value from the probe.</param>
        /// <param name="y">The y value from the probe.</param>
        /// <param name="xOffset">The X axis offset.</param>
        /// <param name="yOffset">The Y axis offset.</param>
        /// <returns>The <see cref="LantariaCartesianValue"/> of the shaft center line calculated location.</returns>
        public LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
        {
            // Offsets are subtracted before rotation so the result is relative to the reference
            // position; for x = 12.5, xOffset = 10 the raw X is 2.5.
            float rawX = (x - xOffset);
            float rawY = (y - yOffset);

            // Fixed angles of 0 and 90 degrees place the probes on orthogonal axes; the conversion
            // always uses these values and never any probe mounting angle.
            AngleValue hvAngle = new AngleValue(0, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, true);
            AngleValue pAngle = new AngleValue(90, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention, true);

            Common.Configuration.Helpers.LantariaMath.ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(hvAngle, pAngle, rawX, rawY, out float xValue, out float yValue);

            return new LantariaCartesianValue(xValue, yValue);
        }

        /// <summary>
        /// Validates this node.
        /// </summary>
        /// <param name="results">The results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base validation runs first so its results come before the shaft-centerline checks in
            // the collection.
            base.ValidateNode(results);

            this.ValidateProperty(e => e.XGap, ValidationResultLevel.ActivationError, StringTable.Get(9428), Singleton<NotNullValidator<GenericShaftCenterlineDataEntity, GenericStaticDataEntity>>.Instance, results);
            this.ValidateProperty(e => e.YGap, ValidationResultLevel.ActivationError, StringTable.Get(9422), Singleton<NotNullValidator<GenericShaftCenterlineDataEntity, GenericStaticDataEntity>>.Instance, results);

            this.ValidateProperty(e => e.BearingClearance, ValidationResultLevel.ActivationError, StringTable.Get(9417), Singleton<NotNullValidator<GenericShaftCenterlineDataEntity, PhysicalValue>>.Instance, results);

            // The unit-group comparison dereferences both gaps, so it only runs when both are set;
            // a missing gap is already reported by the not-null checks above.
            if (XGap != null && YGap != null)
            {
                this.ValidateProperty(e => e.XGap.PhysicalQuantity.UnitsGroup, ValidationResultLevel.ActivationError, GenericValidationResultMessageProvider.NotSameXGapAndYGapUnitGroups, StringTable.Get(9428), new EquatableWithValidator<GenericShaftCenterlineDataEntity, Lantaria.UnitsGroup>(e => e.YGap.PhysicalQuantity.UnitsGroup, StringTable.Get(9422), true), results);
            }

            // BearingClearance is read through its getter, which returns null when neither gap has
            // a physical quantity, so this check is skipped in that case.
            if (XGap != null && BearingClearance != null)
            {
                this.ValidateProperty(e => e.XGap.PhysicalQuantity.UnitsGroup, ValidationResultLevel.ActivationError, GenericValidationResultMessageProvider.NotSameXGapAndBearingClearanceUnitGroups, StringTable.Get(9428), new EquatableWithValidator<GenericShaftCenterlineDataEntity, Lantaria.UnitsGroup>(e => e.BearingClearance.Unit.UnitsGroup, StringTable.Get(9417), true), results);
            }
        }

        /// <summary>
        /// Safe casts the node's processing block.
        /// </summary>
        /// <returns>
        /// The node's processing block.
        /// </returns>
        protected override T GetProcessingBlock<T>() => GenericShaftRelativeProcessingBlock as T;


        /// <summary>
        /// Gets the gap value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The gap value to return.</returns>
        private PhysicalValue GetGapValue(PhysicalValue value)
        {
            // The X gap decides the unit; the Y gap is consulted only when X is null.
            IDataEntity dataEntity = XGap ?? YGap as IDataEntity;

            // Without a gap quantity there is no unit to compare against, so null is returned even
            // if a clearance was stored.
            if (dataEntity?.PhysicalQuantity != null)
            {
                if (value == null)
                {
                    // A missing clearance reads as zero, so callers get a usable value in the
                    // gap's default unit instead of null.
                    return new PhysicalValue(0, dataEntity.PhysicalQuantity.DefaultUnit, true);
                }

                if (!dataEntity.PhysicalQuantity.UnitsGroup.Equals(value.Unit.UnitsGroup))
                {
                    // Only the unit is replaced, never the number: 0.2 stored in a unit from
                    // another group reads as 0.2 in the gap's default unit, without conversion.
                    return new PhysicalValue(value.Value, dataEntity.PhysicalQuantity.DefaultUnit, true);
                }

                return value;
            }

            return null;
        }
    }
}
