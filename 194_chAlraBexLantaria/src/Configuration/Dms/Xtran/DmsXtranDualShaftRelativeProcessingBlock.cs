/*
 * Models a processing block that pairs two source processing blocks, X and Y, and exposes their
 * combined result as one multi-point with amplitude, angle, X and Y outputs. Derived data entities
 * live in five typed collections that DataEntities unions into one sequence; child enumeration,
 * entity lookup and the count checks in ValidateNode all read that sequence. Per-output queries
 * (physical quantity, rectifiers, display limits) go to the first non-disabled SElteTo entity for
 * amplitude and angle, and to the first non-disabled shaft centerline entity for X and Y.
 * Validation requires both source blocks and, when both are set, compares their module, sampling,
 * waveform size, tacho channel, physical quantity, angle and filters. The static constructor
 * registers the persistence layout, and cloning copies the collections and, depending on where
 * cloning started, the X and Y references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranDualShaftRelativeProcessingBlock: DmsXtranDualProcessingBlock, IMultiPoint, IDmsXtranDataEntityOwner
    {
        #region Private Fields

        /// <summary>
        /// Backing field for AssociatedMachineryNode; its setter keeps this field and the node's
        /// Points list in step.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;
        /// <summary>
        /// Backing field for PointName; an empty or null value makes the getter fall back to Name.
        /// </summary>
        private string _pointName;
        /// <summary>
        /// Upper bound used in ValidateNode on the number of active SElteTo entities in
        /// DataEntities.
        /// </summary>
        private const int MAX_SMAX_DATA_ENTITIES = 1;
        /// <summary>
        /// Upper bound used in ValidateNode on the number of active shaft centerline entities.
        /// </summary>
        private const int MAX_SHAFT_CENTERLINE_DATA_ENTITIES = 1;
        /// <summary>
        /// Upper bound used in ValidateNode on the number of active full spectrum entities.
        /// </summary>
        private const int MAX_FULL_SPECTRUM_DATA_ENTITIES = 1;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// Assigned once in the static constructor, which runs before any instance is built, so
        /// ElementDefinition always sees it set.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranDualShaftRelativeProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// The output numbers are 0, 1, 3 and 4; 2 has no constant, so every switch below sends it
        /// to its default branch.
        /// </summary>
        public const int ANGLE_OUTPUT_NUMBER = 1;
        public const int AMPLITUDE_OUTPUT_NUMBER = 0;
        public const int X_OUTPUT_NUMBER = 3;
        public const int Y_OUTPUT_NUMBER = 4;
        #endregion Public Fields

        #region Constructors
        /// <summary>
        /// Both constructors call Initialize, so the five entity collections exist before AddChild,
        /// CopyFrom or persistence add to them.
        /// </summary>
        public DmsXtranDualShaftRelativeProcessingBlock()
        {
            Initialize();
        }

        /// <summary>
        /// Used by the persistence factory in the static constructor to rebuild a block with its
        /// stored id.
        /// </summary>
        public DmsXtranDualShaftRelativeProcessingBlock(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Raised from HandleAfterNewValueSet when XProcessingBlock or YProcessingBlock receives a
        /// new value, since SinglePoints is built from those two blocks.
        /// </summary>
        public event EventHandler SinglePointsChanged;

        #endregion Events

        #region Properties
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranDualShaftRelativeProcessingBlock;
        /// <summary>
        /// Order is SElteTo, orbit, filtered orbit, shaft centerline, full spectrum; Union drops
        /// repeated references. The Cast gives the chain the interface element type so the other
        /// collections can join it.
        /// </summary>
        public IEnumerable<IDmsXtranDualShaftRelativeDataEntity> DataEntities => SElteToEntities.Union((OrbitDataEntities.Cast<IDmsXtranDualShaftRelativeDataEntity>())).Union(FilteredOrbitDataEntities).Union(ShaftCenterlineDataEntities).Union(FullSpectrumDataEntities);        

        /// <summary>
        /// Through the IDmsXtranDataEntityOwner interface only the SElteTo entities are seen, not
        /// the orbit, centerline or spectrum ones.
        /// </summary>
        IEnumerable<DmsXtranStaticDataEntity> IDmsXtranDataEntityOwner.DataEntities => SElteToEntities;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Data Entities

        /// <summary>
        /// Stored through GetValue and SetValue under the property name; Initialize gives it an
        /// empty collection.
        /// </summary>
        public ItemCollection<DmsXtranOrbitDataEntity> OrbitDataEntities
        {

            get => GetValue<ItemCollection<DmsXtranOrbitDataEntity>>(nameof(OrbitDataEntities));

            set => SetValue(value, nameof(OrbitDataEntities));
        }

        public ItemCollection<DmsXtranFilteredOrbitDataEntity> FilteredOrbitDataEntities
        {

            get => GetValue<ItemCollection<DmsXtranFilteredOrbitDataEntity>>(nameof(FilteredOrbitDataEntities));

            set => SetValue(value, nameof(FilteredOrbitDataEntities));
        }

        public ItemCollection<DmsXtranSElteToEntity> SElteToEntities
        {

            get => GetValue<ItemCollection<DmsXtranSElteToEntity>>(nameof(SElteToEntities));

            set => SetValue(value, nameof(SElteToEntities));
        }

        public ItemCollection<DmsXtranShaftCenterlineDataEntity> ShaftCenterlineDataEntities
        {

            get => GetValue<ItemCollection<DmsXtranShaftCenterlineDataEntity>>(nameof(ShaftCenterlineDataEntities));

            set => SetValue(value, nameof(ShaftCenterlineDataEntities));
        }

        public ItemCollection<DmsXtranFullSpectrumDataEntity> FullSpectrumDataEntities
        {

            get => GetValue<ItemCollection<DmsXtranFullSpectrumDataEntity>>(nameof(FullSpectrumDataEntities));

            set => SetValue(value, nameof(FullSpectrumDataEntities));
        }

        #endregion Data Entities

        /// <summary>
        /// Holds no NotNullValidation attribute, unlike YProcessingBlock, but ValidateNode checks
        /// both for null explicitly.
        /// </summary>
        public DmsXtranProcessingBlock XProcessingBlock
        {

            get => GetValue<DmsXtranProcessingBlock>(nameof(XProcessingBlock));

            set => SetValue(value, nameof(XProcessingBlock));
        }

        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public DmsXtranProcessingBlock YProcessingBlock
        {
            get => GetValue<DmsXtranProcessingBlock>(nameof(YProcessingBlock));

            set => SetValue(value, nameof(YProcessingBlock));
        }

        /// <summary>
        /// Computed on every read from the disabled flag, both source blocks and Parent, so it
        /// changes as soon as X or Y is cleared.
        /// </summary>
        public override ActivationState ActivationState => DetermineActivationState(IsDisabled, XProcessingBlock, YProcessingBlock, Parent);

        public DmsXtranWaveformDataEntity XSourceWaveformDataEntity
        {
            // Null when XProcessingBlock is null or does not implement
            // IDmsXtranDualShaftRelativeCompatibleProcessingBlock.
            get => (XProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock)?.Waveform;
        }

        public DmsXtranWaveformDataEntity YSourceWaveformDataEntity
        {
            get => (YProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock)?.Waveform;
        }

        public int AmplitudeOutputNumber => AMPLITUDE_OUTPUT_NUMBER;

        /// <summary>
        /// -1 matches no output constant, so GetOutputNumberText returns an empty string for it and
        /// the other per-output lookups return null.
        /// </summary>
        public int FrequencyOutputNumber => -1;

        public int PhaseOutputNumber => -1;


        public int XOutputNumber => X_OUTPUT_NUMBER;

        public int YOutputNumber => Y_OUTPUT_NUMBER;

        public int AngleOutputNumber => ANGLE_OUTPUT_NUMBER;

        /// <summary>
        /// The block acts as its own processing block in its point role.
        /// </summary>
        public DmsXtranProcessingBlock ProcessingBlock => this;

        /// <summary>
        /// Null when GetSpeedReference returns null or an entity that is not a
        /// DmsXtranScalarDataEntity.
        /// </summary>
        public DmsXtranScalarDataEntity SpeedReference => GetSpeedReference() as DmsXtranScalarDataEntity;

        PointType IPoint.PointType => PointType.MultiPoint;

        /// <summary>
        /// Reading the property caches Name into _pointName when it is empty, so later changes to
        /// Name no longer show; setting it to null or empty makes the next read pick up Name again.
        /// Example: Name "A" and _pointName null gives "A", and renaming to "B" still yields "A".
        /// </summary>
        public string PointName
        {
            get
            {
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = Name;
                }
                return _pointName;
            }
            set => _pointName = value;
        }

        /// <summary>
        /// Builds a new list on each read with up to two entries, X's input channel then Y's,
        /// skipping a block or channel that is null.
        /// </summary>
        IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
        {
            get
            {
                var singlePoints = new List<ISinglePoint>();

                if (XProcessingBlock?.InputChannel is not null)
                {
                    singlePoints.Add(XProcessingBlock.InputChannel);
                }
                if (YProcessingBlock?.InputChannel is not null)
                {
                    singlePoints.Add(YProcessingBlock.InputChannel);
                }

                return singlePoints;
            }
        }

        /// <summary>
        /// Keeps a two-way link with the machinery node: leaving a node removes this point from its
        /// Points, and joining one adds it once.
        /// </summary>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get => _associatedMachineryNode;

            set
            {
                // Assigning the current node again does nothing, which also stops any call back
                // into this setter from looping.
                if (_associatedMachineryNode != value)
                {
                    if (_associatedMachineryNode is not null && _associatedMachineryNode.Points.Contains(this))
                    {
                        _associatedMachineryNode.Points.Remove(this);
                    }

                    // The field is updated before Add, so a call back into this setter with the
                    // same node finds no change.
                    _associatedMachineryNode = value;

                    if (value is not null && !value.Points.Contains(this))
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Every view except Hardware shows the point name; the Hardware view shows the node name.
        /// </summary>
        public override string GetName(ConfigurationView configurationView)
        {
            if (!configurationView.Equals(ConfigurationView.Hardware))
            {
                return PointName;
            }
            else
            {
                return Name;
            }
        }

        /// <summary>
        /// X wins whenever it is set, even if its own lookup returns null; Y is asked only when X
        /// is null, and null comes back when both are missing.
        /// </summary>
        public override IScalarDataEntity GetSpeedReference()
        {
            if (XProcessingBlock != null)
            {
                return XProcessingBlock.GetSpeedReference();
            }

            if (YProcessingBlock != null)
            {
                return YProcessingBlock.GetSpeedReference();
            }


            return null;
        }

        /// <summary>
        /// Maps an output number to its resource text; 2, -1 and any other unknown number give an
        /// empty string.
        /// </summary>
        public string GetOutputNumberText(int outputNumberGetter)
        {
            switch (outputNumberGetter)
            {
                case AMPLITUDE_OUTPUT_NUMBER:
                    return Properties.Resources.DmsXtranDualShaftRelativeProcessingBlock_Smax;

                case ANGLE_OUTPUT_NUMBER:
                    return Properties.Resources.DmsXtranDualShaftRelativeProcessingBlock_Smax_Orientation;
                case X_OUTPUT_NUMBER:
                    return Properties.Resources.DmsXtranDualShaftRelativeProcessingBlock_X;
                case Y_OUTPUT_NUMBER:
                    return Properties.Resources.DmsXtranDualShaftRelativeProcessingBlock_Y;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The physical quantity comes from the X block when it is a compatible block, otherwise
        /// from Y; once X qualifies, Y is never consulted, even when the result is null.
        /// </summary>
        public PhysicalQuantity GetPhysicalQuantity(int outputNumber)
        {
            if (XProcessingBlock is IDmsXtranDualShaftRelativeCompatibleProcessingBlock xProcessingBlock)
            {
                switch (outputNumber)
                {
                    // Amplitude and the X and Y outputs share the source block's quantity.
                    case AMPLITUDE_OUTPUT_NUMBER or X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:
                        return xProcessingBlock.PhysicalQuantity;

                    // The angle output uses the orientation quantity of the first non-disabled
                    // SElteTo entity, so it is null when no such entity exists.
                    case ANGLE_OUTPUT_NUMBER:
                        if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntityX))
                        {
                            return dmsXtranSElteToEntityX.OrientationPhysicalQuantity;
                        }
                        break;
                }
                return null;
            }

            if (YProcessingBlock is IDmsXtranDualShaftRelativeCompatibleProcessingBlock yProcessingBlock)
            {
                switch (outputNumber)
                {
                    case AMPLITUDE_OUTPUT_NUMBER or X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:
                        return yProcessingBlock.PhysicalQuantity;
                    case ANGLE_OUTPUT_NUMBER:
                        if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntityY))
                        {
                            return dmsXtranSElteToEntityY.OrientationPhysicalQuantity;
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Amplitude and angle read the first non-disabled SElteTo entity, X and Y the first
        /// non-disabled shaft centerline entity; null comes back when that entity is missing or the
        /// number is unknown.
        /// </summary>
        public Rectifier GetMeasuredDataRectifier(int outputNumber)
        {
            switch (outputNumber)
            {
                case AMPLITUDE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity))
                    {
                        return dmsXtranSElteToEntity.MeasuredDataRectifier;
                    }
                    break;

                case ANGLE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntitySmaxOrientation))
                    {
                        return dmsXtranSElteToEntitySmaxOrientation.OrientationPreferredRectifier;
                    }
                    break;
                case X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:
                    // Both X and Y outputs take their rectifier from one shared centerline entity.
                    var shaftCenterlineDataEntity = ShaftCenterlineDataEntities.FirstOrDefault(d => !d.IsDisabled);
                    if(shaftCenterlineDataEntity is not null)
                    {
                        return shaftCenterlineDataEntity.MeasuredDataRectifier;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Same lookup scheme as GetMeasuredDataRectifier, returning the preferred rectifiers
        /// instead.
        /// </summary>
        public Rectifier GetPreferredDataRectifier(int outputNumber)
        {
            switch (outputNumber)
            {
                case AMPLITUDE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity))
                    {
                        return dmsXtranSElteToEntity.PreferredRectifier;
                    }
                    break;

                case ANGLE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntitySmaxOrientation))
                    {
                        return dmsXtranSElteToEntitySmaxOrientation.OrientationPreferredRectifier;
                    }
                    break;
                case X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:
                    var shaftCenterlineDataEntity = ShaftCenterlineDataEntities.FirstOrDefault(d => !d.IsDisabled);
                    if (shaftCenterlineDataEntity is not null)
                    {
                        return shaftCenterlineDataEntity.PreferredRectifier;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Extracts the number for one output from a static data item, choosing by item type first
        /// and then by output number.
        /// </summary>
        public float GetValue(ILantariaStaticDataItem item, int outputNumber)
        {
            switch (item)
            {
                // A cartesian pair only serves the X and Y outputs; any other output number throws
                // NotSupportedException.
                case DmsCartesianPairDataItem cartesianPairDataItem:

                    switch (outputNumber) 
                    {
                        case X_OUTPUT_NUMBER:
                            return cartesianPairDataItem.Value.X;

                        case Y_OUTPUT_NUMBER:
                            return cartesianPairDataItem.Value.Y;
                        default:
                            throw new NotSupportedException(string.Format(nameof(outputNumber)));

                    }

                // A vector item serves amplitude through its Amplitude and the angle output
                // through its Phase; any other output number throws.
                case ILantariaVectorDataItem vectorDataItem:
                    switch (outputNumber)
                    {
                        case AMPLITUDE_OUTPUT_NUMBER:
                            return vectorDataItem.Value.Amplitude;

                        case ANGLE_OUTPUT_NUMBER:
                            return vectorDataItem.Value.Phase;
                        default:
                             throw new NotSupportedException(string.Format(nameof(outputNumber)));

                    }
                // A scalar item returns its value for every output number.
                case ILantariaScalarDataItem scalarDataItem:
                    return scalarDataItem.Value;

                // Any other item type is rejected with NotSupportedException.
                default:
                    throw new NotSupportedException(nameof(item));
            }
        }

        /// <summary>
        /// Display minimum per output: amplitude from the SElteTo default, angle from its phase
        /// minimum, X and Y from the centerline entity; null when the entity is missing or the
        /// number is unknown.
        /// </summary>
        public PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber)
        {
            switch (outputNumber)
            {
                case AMPLITUDE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity))
                    {
                        return dmsXtranSElteToEntity.DefaultMinFullDisplayValue;
                    }
                    break;

                case ANGLE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity1))
                    {
                        return dmsXtranSElteToEntity1.PhaseMinFullDisplayValue;
                    }
                    break;
                case X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:

                    var shaftCenterlineDataEntity = ShaftCenterlineDataEntities.FirstOrDefault(d => !d.IsDisabled);
                    if (shaftCenterlineDataEntity is not null)
                    {
                        return shaftCenterlineDataEntity.DefaultMinFullDisplayValue;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetDefaultMinFullDisplayValue with the maximum values.
        /// </summary>
        public PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber)
        {
            switch (outputNumber)
            {
                case AMPLITUDE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity))
                    {
                        return dmsXtranSElteToEntity.DefaultMaxFullDisplayValue;
                    }
                    break;

                case ANGLE_OUTPUT_NUMBER:
                    if (TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity1))
                    {
                        return dmsXtranSElteToEntity1.PhaseMaxFullDisplayValue;
                    }
                    break;
                case X_OUTPUT_NUMBER or Y_OUTPUT_NUMBER:
                    var shaftCenterlineDataEntity = ShaftCenterlineDataEntities.FirstOrDefault(d => !d.IsDisabled);
                    if (shaftCenterlineDataEntity is not null)
                    {
                        return shaftCenterlineDataEntity.DefaultMaxFullDisplayValue;
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns the InputChannel property inherited from the base class.
        /// </summary>
        public IPoint GetPoint()
        {
            return InputChannel;
        }

        /// <summary>
        /// Only amplitude (0) and angle (1) count as available; X (3) and Y (4) are reported false
        /// here even though the lookups above handle them.
        /// </summary>
        public bool IsCurrentlyAvailableOutputNumber(int outputNumber)
        {
            return outputNumber == AmplitudeOutputNumber || outputNumber == AngleOutputNumber;
        }

        /// <summary>
        /// Same two numbers that IsCurrentlyAvailableOutputNumber accepts, amplitude first.
        /// </summary>
        public int[] GetCurrentlyAvailableOutputNumbers()
        {
            return new[] { AmplitudeOutputNumber, AngleOutputNumber};
        }

        /// <summary>
        /// Returns the angle from the X sensor to the Y sensor in degrees, or null when either
        /// block or its input channel is missing.
        /// </summary>
        public AngleValue ComputeXyAngle()
        {
            if (XProcessingBlock is null || YProcessingBlock is null ||
                XProcessingBlock.InputChannel is null || YProcessingBlock.InputChannel is null)
            {
                return null;
            }

            // Both orientations are moved to the reference convention and to degrees before
            // subtracting, so the difference is taken in one frame and unit.
            var xSensorOrientation = XProcessingBlock.InputChannel.SensorOrientation.ConvertTo(AngleConvention.ReferenceConvention)
                .ConvertTo(SystemUnitsProvider.Units.Degree).Value;

            var ySensorOrientation = YProcessingBlock.InputChannel.SensorOrientation.ConvertTo(AngleConvention.ReferenceConvention)
                .ConvertTo(SystemUnitsProvider.Units.Degree).Value;

            // Negative differences are raised by whole turns until they are not negative; positive
            // ones stay as they are. Example: X at 350 and Y at 80 gives -270, then 90.
            var computedAngle = ySensorOrientation - xSensorOrientation;
            while (computedAngle < 0.0F)
            {
                computedAngle += 360.0F;
            }

            return new AngleValue((float)computedAngle, SystemUnitsProvider.Units.Degree, AngleConvention.ReferenceConvention, true);
        }

        /// <summary>
        /// Only SElteTo entities add boolean entities, each with the caller's list and filter; the
        /// null-conditional skips the call when the collection is null.
        /// </summary>
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, 
            Predicate<TBooleanEntity> filter)
        {
            SElteToEntities?.ForEach(s =>
            {
                s.GetBooleanEntities(list, filter);
            });
        }

        /// <summary>
        /// Places a child into the collection that matches its type and reports true; unmatched
        /// types go to the base implementation.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            switch (childObj)
            {
                case DmsXtranOrbitDataEntity orbitDataEntity:
                    OrbitDataEntities.Add(orbitDataEntity);
                    return true;

                case DmsXtranSElteToEntity selteToEntity:
                    SElteToEntities.Add(selteToEntity);
                    return true;

                case DmsXtranShaftCenterlineDataEntity shaftCenterlineDataEntity:
                    ShaftCenterlineDataEntities.Add(shaftCenterlineDataEntity);
                    return true;

                case DmsXtranFullSpectrumDataEntity fullSpectrumDataEntity:
                    FullSpectrumDataEntities.Add(fullSpectrumDataEntity);
                    return true;

                default:
                    return base.AddChild(childObj);
            }
        }

        /// <summary>
        /// Adds each data entity of type TEntity under its Id; Dictionary.Add throws when the
        /// caller's dictionary already holds that Id.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            foreach (var dataEntity in DataEntities)
            {
                if (dataEntity is TEntity entity)
                {
                    entities.Add(entity.Id, entity);
                }
            }
        }

        /// <summary>
        /// Adds only the orbit entities of type T to the list; the other collections are not
        /// consulted.
        /// </summary>
        public virtual void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity
        {
            entities.AddRange(OrbitDataEntities.OfType<T>());
        }

        /// <summary>
        /// Drops every reference this block holds to objToRemove and records the block in
        /// modifiedObjects when something changed.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var propertyChanged = false;

            // Entity removal is an else-if chain matched by type and Id, so at most one collection
            // is changed per call.
            if (objToRemove is DmsXtranOrbitDataEntity orbitDataEntity && OrbitDataEntities is not null
                && OrbitDataEntities.Contains(orbitDataEntity.Id))
            {
                OrbitDataEntities.Remove(orbitDataEntity);
                propertyChanged = true;
            }
            else if (objToRemove is DmsXtranFilteredOrbitDataEntity filteredOrbitDataEntity && FilteredOrbitDataEntities is not null
                && FilteredOrbitDataEntities.Contains(filteredOrbitDataEntity.Id))
            {
                FilteredOrbitDataEntities.Remove(filteredOrbitDataEntity);
                propertyChanged = true;
            }
            else if (objToRemove is DmsXtranSElteToEntity sElteToEntity && SElteToEntities is not null
                && SElteToEntities.Contains(sElteToEntity.Id))
            {
                SElteToEntities.Remove(sElteToEntity);
                propertyChanged = true;
            }
            else if (objToRemove is DmsXtranShaftCenterlineDataEntity shaftCenterlineDataEntity && ShaftCenterlineDataEntities is not null
                && ShaftCenterlineDataEntities.Contains(shaftCenterlineDataEntity.Id))
            {
                ShaftCenterlineDataEntities.Remove(shaftCenterlineDataEntity);
                propertyChanged = true;
            }
            else if (objToRemove is DmsXtranFullSpectrumDataEntity fullSpectrumDataEntity && FullSpectrumDataEntities is not null
                && FullSpectrumDataEntities.Contains(fullSpectrumDataEntity.Id))
            {
                FullSpectrumDataEntities.Remove(fullSpectrumDataEntity);
                propertyChanged = true;
            }

            // The X and Y checks are independent, so a block used as both X and Y is cleared from
            // both.
            if (objToRemove is DmsXtranProcessingBlock && XProcessingBlock is not null
                && XProcessingBlock == objToRemove)
            {
                XProcessingBlock = null;
                propertyChanged = true;
            }

            if (objToRemove is DmsXtranProcessingBlock && YProcessingBlock is not null
                && YProcessingBlock == objToRemove)
            {
                YProcessingBlock = null;
                propertyChanged = true;
            }

            // The machinery node is matched by Id, not by reference.
            if (objToRemove is MachineryConfigurationNode && AssociatedMachineryNode is not null)
            {
                if (objToRemove.Id.Equals(AssociatedMachineryNode.Id))
                {
                    AssociatedMachineryNode = null;
                    propertyChanged = true;
                }
            }

            // The Contains check keeps this block from being listed twice when several removals
            // touch it.
            if (propertyChanged && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // The base class removes its own references after this class's, whether or not
            // anything changed here.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return new Dictionary<ContextualPointName, ISinglePoint>
            {
                { DmsConfigurationNodeTypeProvider.DualShaftRelativeXContextualPointName, XProcessingBlock.InputChannel },
                { DmsConfigurationNodeTypeProvider.DualShaftRelativeYContextualPointName, YProcessingBlock.InputChannel }
            };
        }

        /// <summary>
        /// Yields one state entity per SElteTo entity, the one for the alarm state definition;
        /// ToList fixes the result at call time.
        /// </summary>
        public override IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            return SElteToEntities.Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id))
                .ToList();
        }

        /// <summary>
        /// Flattens the alarms of all SElteTo entities into one list taken at call time.
        /// </summary>
        public override IEnumerable<IAlarm> GetSourceAlarms()
        {
            return SElteToEntities.SelectMany(e => e.Alarms).ToList();
        }

        /// <summary>
        /// This block has no input channel of its own; its measured points come from the X and Y
        /// blocks.
        /// </summary>
        protected override IDmsInputChannel GetInputChannel()
        {
            return null;
        }

        /// <summary>
        /// Produces no processed waveforms of its own, so an empty list is returned.
        /// </summary>
        protected override IEnumerable<IDmsXtranProcessedWaveform> BuildProcessedWaveforms()
        {
            return new List<IDmsXtranProcessedWaveform>();
        }

        /// <summary>
        /// Each failure is reported at ActivationError level, and checks add their results to the
        /// same collection in order.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            PointValidationHelper.Validate(this, results);
            // X and Y are each checked for null here.
            ConfigurationValidable.ValidateProperty(this, v => v.XProcessingBlock, ValidationResultLevel.ActivationError, this, "XProcessingBlock",
                Singleton<NotNullValidator<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, v => v.YProcessingBlock, ValidationResultLevel.ActivationError, this, "YProcessingBlock",
                Singleton<NotNullValidator<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock>>.Instance, results);
            // The pairwise comparisons run only when both blocks are set; they cast both blocks to
            // IDmsXtranDualShaftRelativeCompatibleProcessingBlock directly and so rely on both
            // implementing it.
            if (XProcessingBlock is not null && YProcessingBlock is not null)
            {
                // Both source blocks must sit on the same module, compared by module Id.
                this.ValidateProperty(p => p.XProcessingBlock.Module.Id, validationLevel: ValidationResultLevel.ActivationError,
                        propertyName: "XProcessingBlock", errorMessageId: DmsValidationResultMessageProvider.ModuleMustBeSame,
                        validator: new EquatableWithValidator<DmsXtranDualShaftRelativeProcessingBlock, Guid>
                                    (p => p.YProcessingBlock.Module.Id, "YProcessingBlock", true), results: results);

                this.ValidateProperty(p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.XProcessingBlock).SamplingSettings, validationLevel: ValidationResultLevel.ActivationError,
                    propertyName: "XProcessingBlock",
                    errorMessageId: DmsValidationResultMessageProvider.SamplingSettingsMustBeSame,
                    validator: new EquatableWithValidator<DmsXtranDualShaftRelativeProcessingBlock, ISamplingSettings>
                                    (p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.YProcessingBlock).SamplingSettings, "YProcessingBlock", true), results: results);

                // Both waveforms must hold the same number of points.
                this.ValidateProperty(p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.XProcessingBlock).Waveform.PointCount, validationLevel: ValidationResultLevel.ActivationError,
                            propertyName: "XProcessingBlock",
                            errorMessageId: DmsValidationResultMessageProvider.WaveformSizeMustBeSame,
                            validator: new EquatableWithValidator<DmsXtranDualShaftRelativeProcessingBlock, int>
                                        (p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.YProcessingBlock).Waveform.PointCount, "YProcessingBlock", true), results: results);

                // A missing tacho channel counts as Guid.Empty, so two blocks without one compare
                // equal, while one with and one without differ.
                this.ValidateProperty(p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.XProcessingBlock).TachoInputChannel?.Id?? Guid.Empty, validationLevel: ValidationResultLevel.ActivationError,
                    propertyName: "XProcessingBlock",
                    errorMessageId: DmsValidationResultMessageProvider.TachoReferenceSettingsMustBeSame,
                    validator: new EquatableWithValidator<DmsXtranDualShaftRelativeProcessingBlock, Guid>
                                (p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.YProcessingBlock).TachoInputChannel?.Id??Guid.Empty, "YProcessingBlock", true), results: results);

                this.ValidateProperty(p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.XProcessingBlock).PhysicalQuantity, validationLevel: ValidationResultLevel.ActivationError,
                    propertyName: "XProcessingBlock",
                    errorMessageId: DmsValidationResultMessageProvider.PhysicalQuantityMustBeSame,
                    validator: new EquatableWithValidator<DmsXtranDualShaftRelativeProcessingBlock, PhysicalQuantity>
                                (p => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)p.YProcessingBlock).PhysicalQuantity, "YProcessingBlock", true), results: results);

                // DualShaftAngleValidator receives the X block together with an angle of 15
                // degrees in the reference convention.
                this.ValidateProperty(p => p.XProcessingBlock, validationLevel: ValidationResultLevel.ActivationError,
                    propertyName: "XProcessingBlock",
                    validator: new DualShaftAngleValidator(new AngleValue(15.0F, SystemUnitsProvider.Units.Degree, AngleConvention.ReferenceConvention, true)), results: results);

                // Compares filters through IsFilterEquals and requires the result to be true.
                this.ValidateProperty(r => ((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)r.XProcessingBlock).IsFilterEquals((IDmsXtranDualShaftRelativeCompatibleProcessingBlock)r.YProcessingBlock), validationLevel: ValidationResultLevel.ActivationError,
                    errorMessageId: DmsValidationResultMessageProvider.FilterAreNotEquals,
                    propertyName: "XProcessingBlock",
                    validator: new EquatableValidator<DmsXtranDualShaftRelativeProcessingBlock, bool>(true), results: results);
            }

            // The count checks include only entities whose IsActive is true, while the output
            // lookups above pick entities by !IsDisabled.
            this.ValidateProperty(m => m.DataEntities, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.MaxOneSelteToEntity, "DataEntities",
                new CountValidator<DmsXtranDualShaftRelativeProcessingBlock, IDmsXtranDualShaftRelativeDataEntity>(ComparisonOperator.LessOrEqual, DmsXtranDualShaftRelativeProcessingBlock.MAX_SMAX_DATA_ENTITIES, de => de is DmsXtranSElteToEntity && de.IsActive), results);

            this.ValidateProperty(m => m.DataEntities, ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.MaxOneShaftCenterlineDataEntity, "DataEntities",
                new CountValidator<DmsXtranDualShaftRelativeProcessingBlock, IDmsXtranDualShaftRelativeDataEntity>(ComparisonOperator.LessOrEqual, MAX_SHAFT_CENTERLINE_DATA_ENTITIES, de => de is DmsXtranShaftCenterlineDataEntity && de.IsActive), results);

            this.ValidateProperty(m => m.DataEntities, ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.MaxOneFUllSpectrumDataEntity, "DataEntities", new CountValidator<DmsXtranDualShaftRelativeProcessingBlock, IDmsXtranDualShaftRelativeDataEntity>(ComparisonOperator.LessOrEqual,
                MAX_FULL_SPECTRUM_DATA_ENTITIES, de => de is DmsXtranFullSpectrumDataEntity && de.IsActive), results);
        }

        /// <summary>
        /// Copies this class's state after the base copy, cloning every entity through the clone
        /// manager so shared clones resolve to one instance.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is DmsXtranDualShaftRelativeProcessingBlock processingBlock)
            {
                // Reading PointName on the source fills its cache from its Name when empty, so the
                // copy always receives a name.
                PointName = processingBlock.PointName;
                foreach (var selteToEntity in processingBlock.SElteToEntities)
                {
                    SElteToEntities.Add(cloneManager.GetClone(selteToEntity));
                }
                foreach (var shaftCenterlineDataEntity in processingBlock.ShaftCenterlineDataEntities)
                {
                    ShaftCenterlineDataEntities.Add(cloneManager.GetClone(shaftCenterlineDataEntity));
                }
                foreach (var fullSpectrumDataEntity in processingBlock.FullSpectrumDataEntities)
                {
                    FullSpectrumDataEntities.Add(cloneManager.GetClone(fullSpectrumDataEntity));
                }
                foreach (var orbitDataEntity in processingBlock.OrbitDataEntities)
                {
                    OrbitDataEntities.Add(cloneManager.GetClone(orbitDataEntity));
                }
                foreach (var filteredOrbitDataEntity in processingBlock.FilteredOrbitDataEntities)
                {
                    FilteredOrbitDataEntities.Add(cloneManager.GetClone(filteredOrbitDataEntity));
                }

                // When cloning started from a processing block, X and Y are not assigned here;
                // otherwise each set source block is replaced by its clone.
                if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
                {
                    if (processingBlock.XProcessingBlock is not null)
                    {
                        XProcessingBlock =
                            cloneManager.GetClone(processingBlock.XProcessingBlock);
                    }

                    if (processingBlock.YProcessingBlock is not null)
                    {
                        YProcessingBlock =
                            cloneManager.GetClone(processingBlock.YProcessingBlock);
                    }
                }
            }
        }

        /// <summary>
        /// Child nodes are the base children followed by DataEntities in its union order.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);

            children.AddRange(DataEntities);
        }

        /// <summary>
        /// The base handler runs first; then a change to X or Y raises SinglePointsChanged, because
        /// SinglePoints reads their input channels.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName is nameof(XProcessingBlock) or nameof(YProcessingBlock))
            {
                SinglePointsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gives each of the five collections an empty instance, so the Add calls in AddChild,
        /// CopyFrom and the persistence definitions find a collection.
        /// </summary>
        private void Initialize()
        {
            OrbitDataEntities = new ItemCollection<DmsXtranOrbitDataEntity>();
            SElteToEntities = new ItemCollection<DmsXtranSElteToEntity>();
            FilteredOrbitDataEntities = new ItemCollection<DmsXtranFilteredOrbitDataEntity>();
            ShaftCenterlineDataEntities = new ItemCollection<DmsXtranShaftCenterlineDataEntity>();
            FullSpectrumDataEntities = new ItemCollection<DmsXtranFullSpectrumDataEntity>();
        }

        /// <summary>
        /// Only a BearingPlane can be associated with this point.
        /// </summary>
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return configurationNode is BearingPlane;
        }

        /// <summary>
        /// Picks the first non-disabled SElteTo entity; amplitude and angle queries use it.
        /// </summary>
        private bool TryGetSmaxDatEntity(out DmsXtranSElteToEntity dmsXtranSElteToEntity)
        {
            dmsXtranSElteToEntity = SElteToEntities.FirstOrDefault(d => !d.IsDisabled);
            return dmsXtranSElteToEntity is not null;
        }

        #endregion Methods

        /// <summary>
        /// Builds the persistence layout: five collection definitions for the entity collections
        /// and three object definitions for X, Y and PointName. The factory calls the Guid
        /// constructor, so Initialize runs for loaded blocks, and the base block's definition is
        /// passed last.
        /// </summary>
        static DmsXtranDualShaftRelativeProcessingBlock()
        {
            // This name string is what the PersistedElementDefinition receives as its name.
            string name = "DmsXtranDualProcessingBlock";
            IPropertyDefinition<DmsXtranDualShaftRelativeProcessingBlock>[] properties =
             {
                new CollectionDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranOrbitDataEntity>
                (nameof(OrbitDataEntities), n => n.OrbitDataEntities,
                (n, v) => n.OrbitDataEntities.Add(v),
                (n, v) => n.OrbitDataEntities.Remove(v), true),

                new CollectionDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranFilteredOrbitDataEntity>
                (nameof(FilteredOrbitDataEntities), n => n.FilteredOrbitDataEntities,
                (n, v) => n.FilteredOrbitDataEntities.Add(v),
                (n, v) => n.FilteredOrbitDataEntities.Remove(v), true),

                new CollectionDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranSElteToEntity>
                (nameof(SElteToEntities), n => n.SElteToEntities,
                (n, v) => n.SElteToEntities.Add(v),
                (n, v) => n.SElteToEntities.Remove(v), true),

                new CollectionDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranShaftCenterlineDataEntity>
                (nameof(ShaftCenterlineDataEntities), n => n.ShaftCenterlineDataEntities,
                (n, v) => n.ShaftCenterlineDataEntities.Add(v),
                (n, v) => n.ShaftCenterlineDataEntities.Remove(v), true),

                new CollectionDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranFullSpectrumDataEntity>
                (nameof(FullSpectrumDataEntities), n => n.FullSpectrumDataEntities,
                (n, v) => n.FullSpectrumDataEntities.Add(v),
                (n, v) => n.FullSpectrumDataEntities.Remove(v), true),

                 new ObjectDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock>
                (nameof(XProcessingBlock), processingBlock => processingBlock.XProcessingBlock,
                (processingBlock, xProcessingBlock) => processingBlock.XProcessingBlock = xProcessingBlock, false),

                 new ObjectDefinition<DmsXtranDualShaftRelativeProcessingBlock, DmsXtranProcessingBlock>
                (nameof(YProcessingBlock), processingBlock => processingBlock.YProcessingBlock,
                (processingBlock, yProcessingBlock) => processingBlock.YProcessingBlock = yProcessingBlock, false),

                new ObjectDefinition<DmsXtranDualShaftRelativeProcessingBlock, string>
                (nameof(PointName), processingBlock => processingBlock.PointName,
                (processingBlock, pointName) => processingBlock.PointName = pointName, true)
            };

            // PointName is persisted through its getter, so a block with an empty point name
            // stores its Name.
            PersistanceDefinition =
                new PersistedElementDefinition<DmsXtranDualShaftRelativeProcessingBlock>(name, properties, id => new
                DmsXtranDualShaftRelativeProcessingBlock(id), DmsXtranDualProcessingBlock.PersistanceDefinition);
        }

        /// <summary>
        /// Through the IPoint interface, entity lookup goes to the base class's parameterless
        /// GetEntities overload.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>() where TEntity : class
        {
            return base.GetEntities<TEntity>();
        }
    }
}
