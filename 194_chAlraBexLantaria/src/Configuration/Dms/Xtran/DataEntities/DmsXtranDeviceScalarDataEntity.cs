using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Implementation from device scalar data entity.
/// </summary>
public class DmsXtranDeviceScalarDataEntity : DmsXtranScalarDataEntity
{
    #region Private fields

    /// <summary>
    /// Backing field of the same name is not read in this class; the parent is resolved through
    /// GetValue instead.
    /// </summary>
    private DmsXtranDeviceProcessingBlock _deviceProcessingBlock;
    /// <summary>
    /// Caches the resolved resource name; the setter below ignores assignments, so the name cannot
    /// be changed by users.
    /// </summary>
    private string _name;

    #endregion Private fields

    #region Persistance

    /// <summary>
    /// The persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranDeviceScalarDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranDeviceScalarDataEntity>(
            StringTable.Get(18168),
            id => new DmsXtranDeviceScalarDataEntity(id),
            DmsXtranScalarDataEntity.PersistanceDefinition);

    #endregion Persistance

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDeviceScalarDataEntity"/> class.
    /// </summary>
    public DmsXtranDeviceScalarDataEntity()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDeviceScalarDataEntity"/> class.
    /// Only used for persisting.
    /// </summary>
    /// <param name="id">The identifier.</param>
    internal DmsXtranDeviceScalarDataEntity(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Gets the type of the configuration node.
    /// Overrides the node type to prevent a generation of new styled (Sub Id based) parented property values.
    /// This requires an existing Id and is thus not supported for device owned data entities (maybe redesign data entity/tree/property definition concept).
    /// </summary>
    /// <value>
    /// The type of the node.
    /// </value>
    protected override ConfigurationNodeType NodeType
    {
        get
        {
            return DmsConfigurationNodeTypeProvider.DmsXtranDeviceScalarDataEntity;
        }
    }

    #endregion Construction

    /// <summary>
    /// Gets a value indicating whether [real time network broadcast enabled].
    /// </summary>
    /// <value>
    /// <c>true</c> if [real time network broadcast enabled]; otherwise, <c>false</c>.
    /// </value>
    public override bool RealTimeNetworkBroadcastEnabled
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>
    /// The element definition.
    /// </value>
    public override IElementDefinition ElementDefinition
    {
        get
        {
            return PersistanceDefinition;
        }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public override string Name
    {
        get
        {
            // Resolved lazily and cached only once a device processing block is present; while
            // there is none, null is returned and the lookup is retried on the next read.
            if (string.IsNullOrEmpty(_name) && DeviceProcessingBlock != null)
            {
                // The name comes from a system resource keyed by the device block's resource id
                // for this entity, so it follows the UI language in use when first read.
                _name = GetSystemNodeResourceString(DeviceProcessingBlock.GetDataEntityResourceId(this), StringTable.Get(18718));
            }

            return _name;
        }

        // Ignored on purpose: device owned entities take their name from resources only.
        set
        {
        }
    }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
    {
        get
        {
            // Without a device processing block there is no resource id to look up, so the
            // description is null.
            if (DeviceProcessingBlock == null)
            {
                return null;
            }

            // Unlike the name, the description is not cached and is looked up again on each read.
            return GetSystemNodeResourceString(DeviceProcessingBlock.GetDataEntityResourceId(this), StringTable.Get(18164));
        }

        // Assignments are ignored; the description always comes from the resources.
        set
        {
        }
    }

    /// <summary>
    /// Gets or sets the default minimum value of the displayed value range.
    /// </summary>
    /// <value>
    /// The default minimum full display value.
    /// </value>
    public override PhysicalValue DefaultMinFullDisplayValue
    {
        get
        {
            // A null quantity means there is no meaningful range, so null is returned before the
            // device block is asked.
            if (PhysicalQuantity == null)
            {
                return null;
            }

            // PhysicalQuantity is null without a device block, so reaching this line implies a
            // device block is present.
            return DeviceProcessingBlock.GetMinFullDisplayValue(this);
        }
    }

    /// <summary>
    /// Gets or sets the default maximum value of the displayed value range.
    /// </summary>
    /// <value>
    /// The default maximum full display value.
    /// </value>
    public override PhysicalValue DefaultMaxFullDisplayValue
    {
        get
        {
            // Same guard as the minimum: no quantity means no range.
            if (PhysicalQuantity == null)
            {
                return null;
            }

            // The range is defined by the device block per entity, not stored on this entity.
            return DeviceProcessingBlock.GetMaxFullDisplayValue(this);
        }
    }

    /// <summary>
    /// Gets the type of the data.
    /// </summary>
    /// <value>
    /// The type of the data.
    /// </value>
    public override DataType DataType
    {
        get { return DataType.Scalar; }
    }

    /// <summary>
    /// Gets the primary output number.
    /// </summary>
    /// <value>
    /// The primary output number.
    /// </value>
    protected override int PrimaryOutputNumber
    {
        // Device scalars always use output zero; this agrees with UsedOutputNumbers.
        get { return 0; }
    }

    /// <summary>
    /// Gets the physical quantity of this LANTARIA server data entity.
    /// </summary>
    /// <value>
    /// The physical quantity.
    /// </value>
    public override PhysicalQuantity PhysicalQuantity
    {
        // The quantity is determined by the device block for this entity; it is null while no
        // block is set.
        get { return DeviceProcessingBlock?.GetDataEntityPhysicalQuantity(this); }
    }

    /// <summary>
    /// Gets the rectifier used for the measured data entity.
    /// X Tran devices do only provide a default scalar value which is ready for display and has no rectification applied.
    /// </summary>
    /// <value>
    /// Rectifier, null.
    /// </value>
    public override Rectifier MeasuredDataRectifier
    {
        // Null because the device delivers a display ready value with no rectification applied.
        get { return null; }
    }

    /// <summary>
    /// Gets the data domain.
    /// X Tran always returns time domain, since the X Tran does not support frequency domain calculations.
    /// </summary>
    /// <value>
    /// The data domain.
    /// </value>
    public override DataDomain DataDomain
    {
        get { return DataDomain.Device; }
    }

    /// <summary>
    /// Gets the array of input or output numbers which are used for the calculation of this data entity.
    /// </summary>
    /// <value>
    /// The used input output numbers.
    /// </value>
    public override int[] UsedOutputNumbers
    {
        // A new array is returned on each call, so callers may modify it without side effects on
        // this entity.
        get { return new[] { 0 }; }
    }

    /// <summary>
    /// Gets the parent <see cref="DmsXtranDeviceProcessingBlock" />.
    /// </summary>
    /// <value>
    /// The parent hardware processing block.
    /// </value>
    [DependsOnProperty("Parent")]
    public DmsXtranDeviceProcessingBlock DeviceProcessingBlock
    {
        // Resolved from the parent; the DependsOnProperty attribute ties change notifications of
        // this property to Parent.
        get { return GetValue<DmsXtranDeviceProcessingBlock>(StringTable.Get(18161)); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is disabled.
    /// Note: not supported for scalar device data entities (data entities which are owned by a device).
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is disabled; otherwise, <c>false</c>.
    /// </value>
    public override bool IsDisabled
    {
        // Device owned scalars cannot be disabled; the setter discards any value.
        get { return false; }
        set { }
    }

    /// <summary>
    /// Determines whether the supplied other <see cref="IDataEntity" /> is synchronized with this data entity.
    /// </summary>
    /// <param name="other">The other data entity.</param>
    /// <returns>
    ///   <c>true</c> if the supplied other <see cref="IDataEntity" /> is synchronized otherwise <c>false</c>.
    /// </returns>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        // Server side entities decide synchronization themselves, so the check is delegated to
        // avoid duplicating their rules.
        if (other != null && other.DeviceType.Equals(DeviceType.Server))
        {
            return other.IsSynchronizedWith(this);
        }

        var otherCommonDataEntity = other as DmsXtranDeviceScalarDataEntity;
        // Otherwise only another device scalar on the very same processing block instance counts
        // as synchronized.
        return otherCommonDataEntity != null && otherCommonDataEntity.ProcessingBlock == ProcessingBlock;
    }

    /// <summary>
    /// Gets all boolean data entities.
    /// </summary>
    /// <typeparam name="TBooleanEntity">The type of the boolean entity.</typeparam>
    /// <param name="list">The list.</param>
    /// <param name="filter">The filter.</param>
    public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
    {
    }

    /// <summary>
    /// Gets the processing block, <c>null</c> if not existing.
    /// </summary>
    /// <typeparam name="T">The type of the processing block.</typeparam>
    /// <returns>The processing block.</returns>
    protected override T GetProcessingBlock<T>()
    {
        // Returns null when the device block is absent or is not of the requested type.
        return DeviceProcessingBlock as T;
    }

    /// <summary>
    /// Gets the parents.
    /// </summary>
    /// <param name="parents">The parents.</param>
    protected override void GetParents(List<IConfigurationNode> parents)
    {
        // The device block is appended after the base parents, so it comes last in the list. It is
        // added even when null.
        base.GetParents(parents);
        parents.Add(DeviceProcessingBlock);
    }

    /// <summary>
    /// Gets the scalar components of this data entity.
    /// X Tran does not have any scalar components, therefore the enumerator is always empty.
    /// </summary>
    /// <value>
    /// The scalar components.
    /// </value>
    public override IEnumerable<IDmsScalarComponent> ScalarComponents
    {
        // A new empty array on each call, never null, so callers can enumerate without checks.
        get { return new IDmsScalarComponent[0]; }
    }

    /// <summary>
    /// Gets the amplitude scalar component.
    /// X Tran does not have any scalar components, therefore null is returned.
    /// </summary>
    /// <value>
    /// The amplitude scalar component.
    /// </value>
    public override IDmsScalarComponent AmplitudeScalarComponent
    {
        get { return null; }
    }

    /// <summary>
    /// Gets the parent of the specified view.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <returns>
    /// The parent for the specified view.
    /// </returns>
    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // Only the hardware view places this entity directly under its device block; other views
        // keep the base placement.
        if (!view.Equals(ConfigurationView.Hardware))
        {
            return base.GetParent(view);
        }

        // Returned through the interface type; this is null if the entity has no device block.
        return DeviceProcessingBlock;
    }

    /// <summary>
    /// Gets the speed reference of this data entity.
    /// </summary>
    /// <returns>
    /// The speed reference of this data entity.
    /// </returns>
    protected override IScalarDataEntity GetSpeedReference()
    {
        // device scalars never have a speed reference
        return null;
    }
}
