/*
 * Combines two static gap entities, XGap and YGap, into one cartesian pair entity and takes its
 * physical quantity, rectifier and display limits from them. In the hardware view its parent is
 * the dual shaft relative processing block, and the sensor orientations of that block's X and Y
 * input channels are used to turn raw gap pairs into horizontal/vertical coordinates. Both
 * constructors run Initialize, so the two scalar components exist before any caller reads
 * ScalarComponents. Property values are persisted through PersistanceDefinition. RemoveReference
 * and CopyFrom keep the gap references in step when nodes are deleted or cloned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;

public class XmcShaftCenterlineDataEntity : XmcMachineCartesianPairDataEntity, IXmcDualShaftRelativeDataEntity, IXmcRelativeShaftSortedDataEntity,
    IShaftCenterlineDataEntity
{
    /// <summary>
    /// The value as set, before any unit check; the BearingClearance getter runs it through
    /// GetGapValue on every read.
    /// </summary>
    private PhysicalValue _bearingClearance;
    /// <summary>
    /// Made by Initialize and handed out through ScalarComponents together with _yScalarComponent.
    /// </summary>
    private XmcShaftCenterlineXScalarComponent _xScalarComponent;
    private XmcShaftCenterlineYScalarComponent _yScalarComponent;

    /// <summary>
    ///     Persistance definition of XmcShaftCenterlineDataEntity
    /// </summary>
    public static readonly PersistedElementDefinition<XmcShaftCenterlineDataEntity> PersistanceDefinition =
        new("Xmc_S",
            new List<IPropertyDefinition<XmcShaftCenterlineDataEntity>>
            {
                new ObjectDefinition<XmcShaftCenterlineDataEntity, int>(
                    nameof(SortIndex),
                    o => o.SortIndex,
                    (o, v) => o.SortIndex = v,
                    true),

                new ObjectDefinition<XmcShaftCenterlineDataEntity, XmcMachineStaticDataEntity>(
                    nameof(XGap),
                    o => o.XGap,
                    (o, v) => o.XGap = v),

                new ObjectDefinition<XmcShaftCenterlineDataEntity, XmcMachineStaticDataEntity>(
                    nameof(YGap),
                    o => o.YGap,
                    (o, v) => o.YGap = v),

                new ObjectDefinition<XmcShaftCenterlineDataEntity, bool>(nameof(XGapInverted),
                    o => o.XGapInverted,
                    (o, v) => o.XGapInverted = v,
                    true),

                new ObjectDefinition<XmcShaftCenterlineDataEntity, bool>(nameof(YGapInverted),
                    o => o.YGapInverted,
                    (o, v) => o.YGapInverted = v,
                    true),

                new ObjectDefinition<XmcShaftCenterlineDataEntity, PhysicalValue>(nameof(BearingClearance),
                    o => o.BearingClearance,
                    (o, v) => o.BearingClearance = v,
                    true)
            },
            id => new XmcShaftCenterlineDataEntity(id),
            XmcMachineCartesianPairDataEntity.PersistanceDefinition);

    #region parent and overridden device

    /// <summary>
    /// Lists the base parents first, then the dual shaft block, so the block is always the last
    /// entry added here.
    /// </summary>
    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        parents.Add(DualShaftRelativeProcessingBlock);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // Only the hardware view uses the dual shaft block as parent; every other view takes the
        // parent chosen by the base class.
        if (view.Equals(ConfigurationView.Hardware)) return DualShaftRelativeProcessingBlock;
        return base.GetParent(view);
    }

    #endregion

    #region implementation of LantariaNode

    protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcShaftCenterlineDataEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Persisted and copied by CopyFrom; AutoUserId sorts sibling entities by this value to number
    /// this one.
    /// </summary>
    public int SortIndex { get; set; }

    #endregion

    #region public overrides

    /// <inheritdoc />
    public override IEnumerable<IScalarComponent> ScalarComponents => new IScalarComponent[]
        { _xScalarComponent, _yScalarComponent };

    /// <inheritdoc />
    [DependsOnProperty(nameof(Parent))] public XmcDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock =>
        GetValue<XmcDualShaftRelativeProcessingBlock>(nameof(DualShaftRelativeProcessingBlock));

    /// <inheritdoc />
    public override ActivationState ActivationState =>
        DetermineActivationState(IsDisabled, Parent, XGap, YGap);

    /// <inheritdoc />
    public override PhysicalQuantity PhysicalQuantity => XGap?.PhysicalQuantity != null
        ? XGap.PhysicalQuantity
        : YGap?.PhysicalQuantity;

    /// <inheritdoc />
    public override Rectifier MeasuredDataRectifier => XGap != null
        ? XGap.MeasuredDataRectifier
        : YGap?.MeasuredDataRectifier;

    /// <inheritdoc />
    public override PhysicalValue XMaxFullDisplayValue => XGap?.MaxFullDisplayValue;

    /// <inheritdoc />
    public override PhysicalValue XMinFullDisplayValue => XGap?.MinFullDisplayValue;

    /// <inheritdoc />
    public override PhysicalValue YMaxFullDisplayValue => YGap?.MaxFullDisplayValue;

    /// <inheritdoc />
    public override PhysicalValue YMinFullDisplayValue => YGap?.MinFullDisplayValue;

    /// <summary>
    ///     Shaft center GAP X
    /// </summary>
    [NotNullValidation]
    [RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
    public XmcMachineStaticDataEntity XGap { get; set; }

    /// <summary>
    ///     Shaft center GAP Y
    /// </summary>
    [NotNullValidation]
    [RelativeShaftDataEntityProcessingBlockValidation("742A9593-136E-4282-BDBB-210AC520607C")]
    [UnitsGroupComparisonWithValidation(LogicalOperation.Equal, nameof(XGap), ValidationResultLevel.ActivationError)]
    public XmcMachineStaticDataEntity YGap { get; set; }

    /// <inheritdoc />
    IStaticDataEntity IShaftCenterlineDataEntity.XGap => XGap;

    /// <inheritdoc />
    IStaticDataEntity IShaftCenterlineDataEntity.YGap => YGap;

    /// <summary>
    /// Maps the dual channel X/Y slots to the two gap entities, so generic channel code reads the
    /// same objects as XGap and YGap.
    /// </summary>
    IDataEntity IDualChannelDataEntity.XDataEntity => XGap;
    IDataEntity IDualChannelDataEntity.YDataEntity => YGap;

    /// <summary>
    ///     Is X GAP inverted?
    /// </summary>
    /// <remarks>
    ///     Inverted gap means the opposite of channel orientation which is usually vertical probe positioning on horizontal
    ///     axis (0 degrees)
    /// </remarks>
    public bool XGapInverted { get; set; }

    /// <summary>
    ///     Is Y GAP inverted?
    /// </summary>
    /// <remarks>
    ///     Inverted gap means the opposite of channel orientation which is usually vertical probe on 90 degrees
    /// </remarks>
    public bool YGapInverted { get; set; }

    /// <summary>
    ///     Shaft journal bearing clearance (actually it is diameter).
    /// </summary>
    [NotNullValidation]
    [UnitsGroupComparisonWithValidation(LogicalOperation.Equal, nameof(XGap), ValidationResultLevel.ActivationError)]
    public PhysicalValue BearingClearance
    {
        // Returns null when XGap is null or has no quantity, and zero in XGap's default unit when
        // nothing is stored. If the stored unit is in another units group, the number is kept and
        // only the unit is swapped; for example, a stored 0.2 becomes 0.2 in XGap's default unit.
        get => GetGapValue(_bearingClearance, XGap);
        set => _bearingClearance = value;
    }

    /// <summary>
    ///     Orientation sensor X X
    /// </summary>
    public AngleValue SensorOrientationX => DualShaftRelativeProcessingBlock?.XProcessingBlock?.InputChannel
        ?.SensorOrientation;

    /// <summary>
    ///     Orientation sensor Y Y
    /// </summary>
    public AngleValue SensorOrientationY => DualShaftRelativeProcessingBlock?.YProcessingBlock?.InputChannel
        ?.SensorOrientation;

    /// <inheritdoc />
    public override string AutoUserId
    {
        get
        {
            // Builds "SCL" followed by a three-digit, 1-based position, so the third entity
            // becomes "SCL003". Without a processing block it stays "SCL".
            var nameBuilder = new System.Text.StringBuilder(@"SCL");
            if (ProcessingBlock != null)
            {
                // Collects the sorted sibling entities of the dual shaft block, keyed by Guid, and
                // then removes the orbit, filtered orbit and full spectrum entities so that only
                // entities of the remaining kinds share the numbering.
                var entities = new Dictionary<Guid, IXmcRelativeShaftSortedDataEntity>();
                DualShaftRelativeProcessingBlock.GetEntities<IXmcRelativeShaftSortedDataEntity>(entities);
                var entitiesList = entities.Values.ToList();
                entitiesList.RemoveAll(e => e is XmcFilteredOrbitDataEntity);
                entitiesList.RemoveAll(e => e is XmcFullSpectrumDataEntity);
                entitiesList.RemoveAll(e => e is XmcOrbitDataEntity);
                // Orders the remaining entities by SortIndex. If this entity is not in the list,
                // IndexOf gives -1, the index becomes 0 and the name ends in "000".
                var index = entitiesList.OrderBy(e => e.SortIndex).ToList().IndexOf(this) + 1;
                nameBuilder.Append(index.ToString("000"));
            }

            return nameBuilder.ToString();
        }
    }

    /// <inheritdoc />
    public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { XGap, YGap };

    #endregion public overrides

    #region constructors

    public XmcShaftCenterlineDataEntity()
    {
        Initialize();
    }

    /// <summary>
    /// Used by the persistence factory, which passes the stored id. Like the public constructor, it
    /// creates the scalar components.
    /// </summary>
    private XmcShaftCenterlineDataEntity(Guid id)
        : base(id)
    {
        Initialize();
    }

    #endregion constructors

    /// <summary>
    /// Subtracts the offsets, negates an axis when it is inverted, then converts from probe
    /// coordinates using the orientations of both input channels. For example, x=5, y=3 with
    /// offsets 1 and 1 and only X inverted gives -4 and 2 before the conversion. The block, both
    /// processing blocks and their input channels must be set.
    /// </summary>
    public LantariaCartesianValue GetCalculatedCartesianValue(float x, float y, float xOffset, float yOffset)
    {
        var calculatedX = x;
        var calculatedY = y;
        calculatedX -= xOffset;
        calculatedY -= yOffset;
        if (XGapInverted) calculatedX *= -1f;
        if (YGapInverted) calculatedY *= -1f;
        var AngleX = DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel.SensorOrientation;
        var AngleY = DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel.SensorOrientation;
        LantariaMath.ConvertPointFromProbeCoordSystemToHorizontalVerticalCoordSystemTo(AngleX, AngleY, calculatedX,
            calculatedY, out var modifiedX, out var modifiedY);
        return new LantariaCartesianValue(modifiedX, modifiedY);
    }

    #region RemoveReference Impl.

    /// <inheritdoc />
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Each gap that is the removed node is cleared. This entity is added to modifiedObjects at
        // most once, and the base removal always runs afterwards.
        var isModified = false;

        if (objToRemove is XmcMachineStaticDataEntity && XGap != null && XGap == objToRemove)
        {
            XGap = null;
            isModified = true;
        }

        if (objToRemove is XmcMachineStaticDataEntity && YGap != null && YGap == objToRemove)
        {
            YGap = null;
            isModified = true;
        }

        if (isModified && !modifiedObjects.Contains(this))
            modifiedObjects.Add(this);

        base.RemoveReference(objToRemove, modifiedObjects);
    }

    #endregion RemoveReference Impl.

    #region validation impl.

    protected override void ValidateNode(ValidationResultCollection results)
    {
        // Runs the base checks first; the two added validators both read XGap and report their
        // results against MaxFullDisplayValue at activation-error level.
        base.ValidateNode(results);

        this.ValidateProperty<IShaftCenterlineDataEntity, IStaticDataEntity>(de => de.XGap, ValidationResultLevel.ActivationError, nameof(MaxFullDisplayValue),
            new ShaftCenterlineFullDisplayRangeValidator(), results);
        this.ValidateProperty<IShaftCenterlineDataEntity, IStaticDataEntity>(de => de.XGap, ValidationResultLevel.ActivationError, nameof(MaxFullDisplayValue),
            new ShaftCenterlineMeasuredRectifierValidator(), results);
    }

    #endregion validation impl.

    #region CopyFrom

    /// <inheritdoc />
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        // Only copies from another shaft centerline entity are handled here; other source types
        // get only the base copy.
        if (sourceNode is XmcShaftCenterlineDataEntity parameter)
        {
            SortIndex = parameter.SortIndex;
            // When the clone starts from a cartesian data entity or a dual shaft block, the gaps
            // are not reassigned here. Otherwise each non-null source gap is replaced with the
            // clone manager's copy of it.
            if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.CartesianDataEntity)
                && !cloneManager.Origin.Is(XmcConfigurationNodeTypeProvider.XmcDualShaftRelativeProcessingBlock))
            {
                if (parameter.XGap != null)
                    XGap = cloneManager.GetClone(parameter.XGap);
                if (parameter.YGap != null)
                    YGap = cloneManager.GetClone(parameter.YGap);
            }
        }
    }

    #endregion CopyFrom

    #region Private methods impl.

    /// <inheritdoc />
    protected override T GetProcessingBlock<T>()
    {
        // Every processing block request resolves to the dual shaft block and is cast to T, so a
        // block of another type gives null.
        return DualShaftRelativeProcessingBlock as T;
    }

    /// <inheritdoc />
    protected override PhysicalValue GetMaxFullDisplayValue()
    {
        // Returns no limit if either gap lacks a quantity or the two gaps use different units
        // groups.
        if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null) return null;

        if (!XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup)) return null;

        var xMax = XGap.MaxFullDisplayValue.ConvertToReference().Value;
        var xMin = XGap.MinFullDisplayValue.ConvertToReference().Value;
        var yMax = YGap.MaxFullDisplayValue.ConvertToReference().Value;
        var yMin = YGap.MinFullDisplayValue.ConvertToReference().Value;

        // Takes the largest magnitude on each axis in reference units and returns their
        // hypotenuse. For X limits -30..50 and Y limits -40..20, that is sqrt(50²+40²)≈64.03,
        // which is then rounded to significant digits.
        var maxGap = Math.Max(Math.Abs(xMax), Math.Abs(xMin));
        var maxGapInvert = Math.Max(Math.Abs(yMax), Math.Abs(yMin));

        return new PhysicalValue((float)Math.Sqrt(Math.Pow(maxGap, 2) + Math.Pow(maxGapInvert, 2)),
            XGap.PhysicalQuantity.ReferenceUnit).RoundSignificantDigits();
    }

    /// <inheritdoc />
    protected override PhysicalValue GetMinFullDisplayValue()
    {
        if (XGap?.PhysicalQuantity == null || YGap?.PhysicalQuantity == null) return null;

        // The lower limit is zero in XGap's reference unit whenever the two units groups match.
        return XGap.PhysicalQuantity.UnitsGroup.Equals(YGap.PhysicalQuantity.UnitsGroup)
            ? new PhysicalValue(0, XGap.PhysicalQuantity.ReferenceUnit)
            : null;
    }

    /// <inheritdoc />
    protected override void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
    {
        // For the extraction source link, each gap that is non-null, is of type T and passes the
        // filter is added, X before Y; every other link goes to the base class.
        if (link == DataEntityLink.ExtractionSource)
        {
            if ((XGap as T) is { } gapX && filter(gapX)) entities.Add(gapX);

            if ((YGap as T) is { } gapY && filter(gapY)) entities.Add(gapY);
        }
        else
        {
            base.GetLinkedDataEntities(link, filter, entities);
        }
    }

    private void Initialize()
    {
        _xScalarComponent = new XmcShaftCenterlineXScalarComponent(this);
        _yScalarComponent = new XmcShaftCenterlineYScalarComponent(this);
    }

    /// <summary>
    /// Returns null when the entity or its quantity is missing. A null value becomes zero in the
    /// entity's default unit, and a value in another units group keeps its number but takes the
    /// default unit.
    /// </summary>
    private static PhysicalValue GetGapValue(PhysicalValue value, IDataEntity entity)
    {
        if (entity?.PhysicalQuantity != null)
        {
            if (value == null)
                return new PhysicalValue(0, entity.DefaultUnit);
            if (!entity.PhysicalQuantity.UnitsGroup.Equals(value.Unit.UnitsGroup))
                return new PhysicalValue(value.Value, entity.DefaultUnit);

            return value;
        }

        return null;
    }

    #endregion Private methods impl.
}
