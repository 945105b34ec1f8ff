/*
 * Joins two scalar gap data entities, X and Y, into one cartesian pair for a shaft centerline, and
 * registers the bearing clearance, both gap references and their inversion flags for persistence
 * on top of the cartesian pair base definition. Both constructors build two scalar components that
 * look up the X and Y output numbers through the entity owner. In the hardware view the parent is
 * the dual shaft relative processing block, whose X and Y input channels supply the sensor
 * orientations that GetCalculatedCartesianValue uses to rotate offset-corrected readings. Physical
 * quantity, rectifiers and display ranges come from the gaps, with X read first. RemoveReference,
 * CopyFrom and GetLinkedDataEntities keep the gap references in step when nodes are removed,
 * cloned or searched for alarms.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    using Common.Configuration;
    using Common.Configuration.Helpers;
    using Common.Configuration.Serialization.Xml;
    using Common.Configuration.Validation;
    using Common.Configuration.Validation.Attributes;
    using Common.Configuration.Validation.Validators;
    using Common.Configuration.Items;
    using Common.Configuration.Items.Data;
    using Common.Configuration.DataEntities;
    using Common.Configuration.CloneManager;
    using ObjectDefinition.PropertyDefinition;

    public class DmsXtranShaftCenterlineDataEntity : DmsXtranCartesianPairDataEntity, IShaftCenterlineDataEntity, IDmsXtranDualShaftRelativeDataEntity
    {
        #region Persistance

        /// <summary>
        /// Stored under "DmsXtranShaftCenterline" with five properties; the factory calls the
        /// private id constructor, so reloaded instances get their scalar components too, and the
        /// base definition passed last supplies the inherited properties.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranShaftCenterlineDataEntity> PersistanceDefinition = new PersistedElementDefinition<DmsXtranShaftCenterlineDataEntity>(
            "DmsXtranShaftCenterline",
            new IPropertyDefinition<DmsXtranShaftCenterlineDataEntity>[]
            {
                new ObjectDefinition<DmsXtranShaftCenterlineDataEntity, PhysicalValue>(
                    "BearingClearance",
                    de => de.BearingClearance,
                    (de, bc) => de.BearingClearance = bc,
                    true),

                new ObjectDefinition<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(
                    "XGapDataEntity",
                    de => de.XGap,
                    (de, xGapDataEntity) => de.XGap = xGapDataEntity,
                    false),

                new ObjectDefinition<DmsXtranShaftCenterlineDataEntity, DmsXtranScalarDataEntity>(
                    "YGapDataEntity",
                    de => de.YGap,
                    (de, yGapDataEntity) => de.YGap = yGapDataEntity,
                    false),

                new ObjectDefinition<DmsXtranShaftCenterlineDataEntity, bool>(
                    "XGapInverted",
                    de => de.XGapInverted,
                    (de, xGapInverted) => de.XGapInverted = xGapInverted,
                    true),

                new ObjectDefinition<DmsXtranShaftCenterlineDataEntity, bool>(
                    "YGapInverted",
                    de => de.YGapInverted,
                    (de, yGapInverted) => de.YGapInverted = yGapInverted,
                    true)
            },
            id => new DmsXtranShaftCenterlineDataEntity(id),
            DmsXtranCartesianPairDataEntity.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Fields

        /// <summary>
        /// Both Guids are static, so every instance hands the same two values to its X and Y scalar
        /// components.
        /// </summary>
        private static readonly Guid _xScalarGuid = new Guid("6E49B4C0-733F-1E19-FCA5-E8DD30507A58");
        private static readonly Guid _yScalarGuid = new Guid("D50DE9E9-CD9A-41CF-994C-CC8ECF3FB0C1");

        private IDmsScalarComponent _xScalarComponent;
        private IDmsScalarComponent _yScalarComponent;
        /// <summary>
        /// Holds the clearance exactly as it was set; the BearingClearance getter reconciles it
        /// with XGap on each read.
        /// </summary>
        private PhysicalValue _bearingClearance = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Both the public constructor and the id constructor, which persistence uses, build the
        /// scalar components.
        /// </summary>
        public DmsXtranShaftCenterlineDataEntity()
        {
            InitializeScalarComponents();
        }

        private DmsXtranShaftCenterlineDataEntity(Guid id)
                  : base(id)
        {
            InitializeScalarComponents();
        }

        #endregion

        #region ActiveConfigurationNode implementation

        protected override ConfigurationNodeType NodeType
        {
            get { return DmsConfigurationNodeTypeProvider.DmsXtranShaftCenterlineDataEntity; }
        }

        public override ActivationState ActivationState
        {
            // Activation depends on the disabled flag, the parent and both gap references, so an
            // unset gap affects the result.
            get {return ConfigurationNode.DetermineActivationState(IsDisabled, Parent, XGap, YGap);}
        }

        [DependsOnProperty("Parent")]
        public DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock
        {
            // Typed view of the "Parent" value; the attribute marks this property as derived from
            // Parent.
            get { return GetValue<DmsXtranDualShaftRelativeProcessingBlock>("Parent"); }
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view reports the processing block as parent; every other view uses
            // the base parent.
            if (view.Equals(ConfigurationView.Hardware))
            {
                return DualShaftRelativeProcessingBlock;
            }
            else
            {
                return base.GetParent(view);
            }
        }

        public override DataType DataType
        {
            get { return DataType.Cartesian; }
        }

        protected override Int32 PrimaryOutputNumber
        {
            get { return DualShaftRelativeProcessingBlock.XOutputNumber; }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            get
            {
                // Either entry is null when its gap is unset, so callers must allow null elements.
                return new ILantariaEntity[]
                       {
                              XGap,
                              YGap
                       };
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // X wins when it has a quantity; Y is used only if X is null or has none, and the
            // result is null when neither has one.
            get { return XGap?.PhysicalQuantity ?? YGap?.PhysicalQuantity; }
        }

        public override Rectifier PreferredRectifier
        {
            // Chosen by whether XGap exists, not by whether its rectifier is set, so a present
            // XGap with a null rectifier still gives null.
            get { return XGap != null ? XGap.PreferredRectifier : YGap?.PreferredRectifier; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return XGap != null ? XGap.MeasuredDataRectifier : YGap?.MeasuredDataRectifier; }
        }

        public AngleValue XSensorOrientation
        {
            get { return DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation; }
        }

        public AngleValue YSensorOrientation
        {
            get { return DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel.SensorOrientation; }
        }

        public override Int32[] UsedOutputNumbers
        {
            get
            {
                // Read from EntityOwner with no null check, unlike the extractor methods below,
                // which return -1 for a missing owner.
                return new  Int32[]
                           {
                               EntityOwner.XOutputNumber,
                               EntityOwner.YOutputNumber
                           };
            }
        }
        #endregion

        #region ScalarComponent implementation

        public override IEnumerable<IDmsScalarComponent> ScalarComponents
        {
            // X comes first and Y second, matching indices 0 and 1 given in
            // InitializeScalarComponents.
            get { return new IDmsScalarComponent[] { _xScalarComponent, _yScalarComponent }; }
        }

        public override IDmsScalarComponent AmplitudeScalarComponent
        {
            // The pair has no amplitude component, so callers get null here.
            get { return null; }
        }

        #endregion

        #region IShaftCenterlineDataEntity implementation

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public override PhysicalValue XMaxFullDisplayValue
        {
            // The four X/Y range properties read straight through the gaps and are null when a gap
            // is unset, which the attribute reports as an activation error.
            get { return XGap?.MaxFullDisplayValue; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public override PhysicalValue XMinFullDisplayValue
        {
            get { return XGap?.MinFullDisplayValue; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public override PhysicalValue YMaxFullDisplayValue
        {
            get { return YGap?.MaxFullDisplayValue; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public override PhysicalValue YMinFullDisplayValue
        {
            get { return YGap?.MinFullDisplayValue; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        [UnitsGroupComparisonWithValidation(LogicalOperation.Equal, "XGap", ValidationResultLevel.ActivationError)]
        public PhysicalValue BearingClearance
        {
            get
            {
                // Resolved against XGap on every read, so changing XGap can change the unit or
                // value returned without a new set.
                return GetGapValue(_bearingClearance, XGap);
            }
            set
            {
                _bearingClearance = value;
            }
        }

        /// <summary>
        /// Returns null when the entity or its quantity is missing; a null stored value becomes 0
        /// in the entity's default unit; a value whose units group differs keeps its number but
        /// takes the default unit, e.g. 50 in a foreign unit becomes 50 in the entity's default
        /// unit; a matching value is returned unchanged.
        /// </summary>
        private static PhysicalValue GetGapValue(PhysicalValue value, IDataEntity entity)
        {
            PhysicalValue result;
            if (entity?.PhysicalQuantity is null) result = null;
            else if (value == null)
            {
                result = new PhysicalValue(0.0f, entity.DefaultUnit);
            }
            else if (!entity.PhysicalQuantity.UnitsGroup.Equals(value.Unit.UnitsGroup))
            {
                result = new PhysicalValue(value.Value, entity.DefaultUnit);
            }
            else
            {
                result = value;
            }
            return result;
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public DmsXtranScalarDataEntity XGap
        {
            get { return GetValue<DmsXtranScalarDataEntity>("XGap"); }
            set
            {
                SetValue(value, "XGap");
            }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        public DmsXtranScalarDataEntity YGap
        {
            get { return GetValue<DmsXtranScalarDataEntity>("YGap"); }
            set
            {
                SetValue(value, "YGap");
            }
        }

        public IDataEntity XDataEntity
        {
            get { return XGap; }
        }

        public IDataEntity YDataEntity
        {
            get { return YGap; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        IStaticDataEntity IShaftCenterlineDataEntity.XGap
        {
            get { return XGap; }
        }

        [Lantaria.Common.Configuration.Validation.Attributes.NotNullValidation(ValidationResultLevel.ActivationError)]
        [UnitsGroupComparisonWithValidation(LogicalOperation.Equal, "XGap", ValidationResultLevel.ActivationError)]
        IStaticDataEntity IShaftCenterlineDataEntity.YGap
        {
            get { return YGap; }
        }

        public Boolean XGapInverted
        {
            get { return GetValue<Boolean>("XGapInverted"); }
            set { SetValue(value, "XGapInverted"); }
        }

        public Boolean YGapInverted
        {
            get { return GetValue<Boolean>("YGapInverted"); }
            set { SetValue(value, "YGapInverted"); }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            // Both overall display limits are computed by the wrapper methods at the end of the
            // class.
            get { return GetMinFullDisplayValue(); }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            get { return GetMaxFullDisplayValue(); }
        }
        #endregion

        #region Static Methods

        private static Int32 ExtractXOutputNumber(DmsXtranStaticDataEntity e)
        {
            // Returns -1 when the entity has no owner; the method is handed to the scalar
            // component so it can find its output number from the entity it is given.
            return e.EntityOwner.DoIfNotNull(ex => ex.XOutputNumber, -1);
        }

        private static Int32 ExtractYOutputNumber(DmsXtranStaticDataEntity e)
        {
            return e.EntityOwner.DoIfNotNull(ex => ex.YOutputNumber, -1);
        }

        #endregion

        #region Methods

        private void InitializeScalarComponents()
        {
            // Called from both constructors, so every instance has its components before any
            // property uses them; each gets an index, an output-number extractor, a fixed Guid and
            // a dimension.
            _xScalarComponent = new DmsXtranScalarComponent(this, 0, ExtractXOutputNumber,
                _xScalarGuid, ScalarComponentDimension.X);
            _yScalarComponent = new DmsXtranScalarComponent(this, 1, ExtractYOutputNumber,
                _yScalarGuid, ScalarComponentDimension.Y);
        }

        /// <summary>
        /// Adds nothing to the list, so this node contributes no boolean entities.
        /// </summary>
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
        }

        public override LantariaCartesianValue GetCalculatedCartesianValue(Single x, Single y,
            Single xOffset, Single yOffset)
        {
            // Offsets are subtracted before inversion, so a flag flips the offset-corrected
            // reading: x=120, y=80, offsets 100 and 100 give 20 and -20, and with XGapInverted set
            // this becomes -20 and -20.
            Single xOffsetProd = x;
            Single yOffsetProd = y;
            xOffsetProd -= xOffset;
            yOffsetProd -= yOffset;

            if (XGapInverted)
            {
                xOffsetProd *= -1;
            }
            if (YGapInverted)
            {
                yOffsetProd *= -1;
            }
            // Both orientations are read again here through the processing block, in the same way
            // as XSensorOrientation and YSensorOrientation.
            AngleValue xSensorOrientation = DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation;
            AngleValue ySensorOrientation = DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel.SensorOrientation;

            // Rotates the corrected probe-axis pair into horizontal/vertical coordinates using the
            // two sensor orientations; the out values form the returned cartesian value.
            LantariaMath.ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(
                xSensorOrientation, ySensorOrientation,
                xOffsetProd, yOffsetProd,
                out Single transXVal, out Single transYVal);
            return new LantariaCartesianValue(transXVal, transYVal);
        }

        public override void RemoveReference(ConfigurationNode objToRemove,
            List<ConfigurationNode> modifiedObjects)
        {
            var hasBeenModified = false;
            // Only scalar data entities are matched; each gap is checked on its own, so one entity
            // used as both X and Y clears both references.
            var dmsXtranScalarDataEntity = objToRemove as DmsXtranScalarDataEntity;
            if (dmsXtranScalarDataEntity != null)
            {
                if (XGap != null && XGap == dmsXtranScalarDataEntity)
                {
                    XGap = null;
                    hasBeenModified = true;
                }
                if (YGap != null && YGap == dmsXtranScalarDataEntity)
                {
                    YGap = null;
                    hasBeenModified = true;
                }
            }
            // The Contains check keeps this node from being listed twice when other steps already
            // added it.
            if (hasBeenModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #region Validation

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            // Base parents come first, followed by the processing block.
            parents.Add(DualShaftRelativeProcessingBlock);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Both validators attach to the XGap property path: the full display range check runs
            // first, then the measured rectifier check.
            this.ValidateProperty<IShaftCenterlineDataEntity, IStaticDataEntity>(d => d.XGap,
                                ValidationResultLevel.ActivationError,
                                "XGap",
                                new ShaftCenterlineFullDisplayRangeValidator(),
                                results);

            this.ValidateProperty<IShaftCenterlineDataEntity, IStaticDataEntity>(d => d.XGap,
                                ValidationResultLevel.ActivationError,
                                "XGap",
                                new ShaftCenterlineMeasuredRectifierValidator(),
                                results);
        }
        #endregion

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranShaftCenterlineDataEntity src)
            {
                // SortIndex is copied whenever the source has this type, whatever the clone
                // origin.
                SortIndex = src.SortIndex;

                // Gaps are cloned only when the clone did not start from a cartesian data entity
                // or a dual shaft relative processing block; otherwise this method leaves XGap and
                // YGap alone.
                if (!cloneManager.Origin.Is(AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider.CartesianDataEntity) &&
                    !cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXtranDualShaftRelativeProcessingBlock))
                {
                    // A null source gap is skipped, so the target keeps its current reference
                    // rather than being cleared.
                    if (src.XGap != null)
                    {
                        XGap = cloneManager.GetClone(src.XGap);
                    }

                    if (src.YGap != null)
                    {
                        YGap = cloneManager.GetClone(src.YGap);
                    }
                }
            }
        }

        protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter,
            List<T> entities)
        {
            // For AnyAlarm each gap is added only if it is of type T and passes the filter, X
            // before Y; every other link goes to the base.
            if (link == DataEntityLink.AnyAlarm)
            {
                if (XGap is T alarm1 &&
                    filter(alarm1))
                {
                    entities.Add(alarm1);
                }
                if (YGap is T alarm2 &&
                    filter(alarm2))
                {
                    entities.Add(alarm2);
                }
            }
            else
            {
                base.GetLinkedDataEntities(link, filter, entities);
            }
        }

        #endregion

        #region Wrapers

        private PhysicalValue GetMaxFullDisplayValue()
        {
            // A combined range only makes sense when both gaps have quantities in the same units
            // group; otherwise the result is null.
            if (XGap?.PhysicalQuantity == null ||
                YGap?.PhysicalQuantity == null)
            {
                return null;
            }
            if (!XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup))
            {
                return null;
            }

            // All four limits are converted to the reference unit so that gaps set in different
            // units can be compared.
            var xMaxValue = XGap.MaxFullDisplayValue.ConvertToReference().Value;
            var xMinValue = XGap.MinFullDisplayValue.ConvertToReference().Value;

            var yMaxValue = YGap.MaxFullDisplayValue.ConvertToReference().Value;
            var yMinValue = YGap.MinFullDisplayValue.ConvertToReference().Value;

            // Takes the largest magnitude per axis and then the vector length: X from -200 to 150
            // gives 200, Y from -100 to 120 gives 120, and sqrt(200²+120²) is about 233.24,
            // rounded to significant digits in X's reference unit.
            var maxX = Math.Max(Math.Abs(xMaxValue), Math.Abs(xMinValue));
            var maxY = Math.Max(Math.Abs(yMaxValue), Math.Abs(yMinValue));
            var maxNorm = Math.Sqrt(Math.Pow(maxX, 2) + Math.Pow(maxY, 2));
            return new PhysicalValue((Single)maxNorm, XGap.PhysicalQuantity.ReferenceUnit).RoundSignificantDigits();
        }

        private PhysicalValue GetMinFullDisplayValue()
        {
            if (XGap?.PhysicalQuantity == null ||
                YGap?.PhysicalQuantity == null)
            {
                return null;
            }
            // A vector length cannot be negative, so the minimum is zero in the reference unit
            // whenever the units groups match.
            return
                !XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup) ?
                    null :
                    new PhysicalValue(0.0f, XGap.PhysicalQuantity.ReferenceUnit);
        }

        #endregion
    }
}
