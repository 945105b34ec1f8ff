using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600;

/// <summary>
/// Represent a card configuration that can be plugged in a VM600 rack
/// </summary>
public abstract class Vm600RackCompatibleCard : ConfigurationNode, IDevice, IVm600RackCompatibleCard
{
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    protected Vm600RackCompatibleCard()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    protected Vm600RackCompatibleCard(Guid id)
        : base(id)
    {
    }

    #endregion

    #region Persistence

    public static readonly PersistedElementDefinition<Vm600RackCompatibleCard> PersistanceDefinition;

    #region ReadOnly Property

    #region public

    /// <summary>
    /// Gets the type of the device.
    /// </summary>
    public abstract DeviceType DeviceType { get; }

    /// <summary>
    /// Gets the device current consumption
    /// </summary>
    public abstract CurrentConsumption DeviceCurrentConsumption { get; }

    /// <summary>
    /// Gets the number of dynamic input
    /// </summary>
    public abstract int NumberOfDynamicInput { get; }

    /// <summary>
    /// Gets the number of powered dynamic input
    /// </summary>
    public abstract int NumberOfPoweredDynamicInput { get; }

    /// <summary>
    /// Gets the consumption of a dynamic input
    /// </summary>
    public abstract CurrentConsumption ConsumptionPerDynamicInput { get; }

    /// <summary>
    /// Gets the number of DC input
    /// </summary>
    public abstract int NumberOfDcInput { get; }

    /// <summary>
    /// Gets the number of powered DC input
    /// </summary>
    public abstract int NumberOfPoweredDcInput { get; }

    /// <summary>
    /// Gets the consumption of a DC input
    /// </summary>
    public abstract CurrentConsumption ConsumptionPerDcInput { get; }

    /// <summary>
    /// Gets the number of Tacho input
    /// </summary>
    public abstract int NumberOfTachoInput { get; }

    /// <summary>
    /// Gets the number of powered tacho input
    /// </summary>
    public abstract int NumberOfPoweredTachoInput { get; }

    /// <summary>
    /// Gets the consumption of a tacho input
    /// </summary>
    public abstract CurrentConsumption ConsumptionPerTacho { get; }

    /// <summary>
    /// Gets the number of Relays
    /// </summary>
    public abstract int NumberOfRelays { get; }

    /// <summary>
    /// Gets the consumption of a relay
    /// </summary>
    public abstract CurrentConsumption ConsumptionPerRelay { get;}

    /// <summary>
    /// Gets the number of DC output
    /// </summary>
    public abstract int NumberOfDcOutputs { get; }

    /// <summary>
    /// Gets the consumption of a DC output
    /// </summary>
    public abstract CurrentConsumption ConsumptionPerDcOutput { get; }
    #endregion public




    #endregion ReadOnly Property



    #region Overrides of ConfigurationNode

    /// <summary>
    /// Gets the element definition
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion
    #endregion Persistence








    #region IDevice

    /// <summary>
    /// Gets all input channels in this device
    /// </summary>
    public abstract IEnumerable<TInputChannel> GetInputChannels<TInputChannel>()
        where TInputChannel : IInputChannel;

    /// <summary>
    /// Gets all processing blocks contained in this device (not including processing blocks contained in child nodes)
    /// </summary>
    public abstract void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        where TProcessingBlock : ProcessingBlock;

    /// <summary>
    /// Gets all processing blocks contained in this device (including processing blocks contained in child nodes)
    /// </summary>
    public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>()
        where TProcessingBlock : ProcessingBlock
    {
        // A null filter is passed through to the abstract collector, so overrides must treat null
        // as "no filtering".
        return GetProcessingBlocks<TProcessingBlock>(null);
    }

    /// <summary>
    /// Gets all processing blocks contained in this device (including processing blocks contained in child nodes)
    /// </summary>
    public IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
        where TProcessingBlock : ProcessingBlock
    {
        // A fresh list is filled by the derived class, so each call returns its own collection.
        var list = new List<TProcessingBlock>();
        GetProcessingBlocks(list, filter);
        return list;
    }

    /// <summary>
    /// Gets a list of entities
    /// </summary>
    /// <typeparam name="TEntity">The expected type of the entities</typeparam>
    /// <returns>A dictionnary of entities with the guid as key</returns>
    public Dictionary<Guid, TEntity> GetEntities<TEntity>()
        where TEntity : class, Common.Configuration.DataEntities.IDataEntity
    {
        // Derived classes add entities keyed by their Guid. Adding the same Guid twice through
        // Dictionary.Add throws.
        var dict = new Dictionary<Guid, TEntity>();
        GetEntities(dict);
        return dict;
    }

    /// <summary>
    /// Gets a list of entities
    /// </summary>
    /// <typeparam name="TEntity">The expected type of the entities</typeparam>
    /// <param name="entities">The dictionnary in which entities should be added</param>
    public abstract void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        where TEntity : class, Common.Configuration.DataEntities.IDataEntity;

    /// <summary>
    /// Gets the usable slot numbers for the given rack
    /// </summary>
    protected abstract int[] GetUsableSlotNumbers(Vm600RackType rackType, int[] rackUsableSlotNumbers);
    #endregion IDevice

    #region IVm600RackCompatibleCard

    /// <summary>
    /// Gets the usable slot numbers for the parent rack
    /// </summary>
    public int[] GetUsableSlotNumbers()
    {
        // A card with no parent rack has no usable slots. It returns an empty array rather than
        // null, so callers can iterate without a check.
        if (Rack == null)
        {
            return new int[0];
        }

        // The rack type's own slot list is passed in so that each card type can narrow it. For
        // example, a card may keep only a subset of the slots the rack type offers.
        return GetUsableSlotNumbers(Rack.RackType, Rack.RackType.GetUsableSlotNumbers());
    }

    /// <summary>
    /// Gets the parent rack ( for this type of node  the parent will always be the rack)
    /// </summary>
    [DependsOnProperty("Parent")]
    public Vm600Rack Rack => GetValue<Vm600Rack>();

    /// <summary>
    /// Gets or sets the slot number in the rack
    /// </summary>
    [UniqueValidation("Rack", "189BF0E3-040E-4877-A8A0-E20E8F9FC7BB", Level = ValidationResultLevel.ActivationError)]
    [Vm600SlotNumberValidation]
    public virtual int SlotNumber
    {
        get => _slotNumber;
        // The setter does no range check. Allowed slots are enforced by the validation attributes
        // above, and uniqueness within the same Rack is reported as an activation error.
        set => _slotNumber = value;
    }

    /// <summary>
    /// gets the slot number
    /// </summary>
    int? IDevice.SlotNumber => SlotNumber;

    /// <summary>
    /// Gets or sets the serial Number of the device
    /// </summary>
    public virtual string SerialNumber
    {
        get
        {
            // Reads return the stored value trimmed, and an empty string when nothing is stored,
            // so callers never get null or surrounding spaces. The raw untrimmed value is what
            // gets stored and copied.
            return _serialNumber?.Trim() ?? string.Empty;
        }
        set => _serialNumber = value;
    }

    
    /// <summary>
    /// Gets the hardware user id of this node
    /// </summary>
    protected override string HardwareUserId
    {
        get
        {
            // The hardware user id is the slot number as text, e.g. slot 5 gives "5". Changing the
            // slot therefore changes this id.
            return _slotNumber.ToString();
        }
    }
    #endregion IVm600RackCompatibleCard


    private int _slotNumber;

    /// <summary>
    /// Gets all input channels in this device
    /// </summary>
    IEnumerable<IInputChannel> IDevice.InputChannels => GetInputChannels<IInputChannel>();
    private string _serialNumber = string.Empty;

    #region Copy

    /// <summary>
    /// Copies the content of the given configuration item to this item
    /// </summary>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // Base state is copied first, then the card-specific fields. Copying the slot number makes
        // a clone collide with its source under the per-rack uniqueness validation if both sit in
        // the same rack.
        base.CopyFrom(sourceNode, cloneManager);
        if (sourceNode is Vm600RackCompatibleCard vm600Default)
        {
            _slotNumber = vm600Default._slotNumber;
            IsDisabled = vm600Default.IsDisabled;
            // The raw backing field is copied, not the trimmed property value, so the clone keeps
            // the source's exact stored text.
            _serialNumber = vm600Default._serialNumber;
        }
    }

    #endregion

    public override void GetViews(List<ConfigurationView> views)
    {
        // The Hardware view is added only once, even if other nodes have already contributed it to
        // the shared list.
        if (!views.Contains(ConfigurationView.Hardware))
        {
            views.Add(ConfigurationView.Hardware);
        }
    }

    #region ConfigurationNode

    protected override bool IsInView(ConfigurationView view)
    {
        // Cards appear only in the Hardware view, matching what GetViews reports.
        return Equals(view, ConfigurationView.Hardware);
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
        // The rack is the only parent of a card.
        parents.Add(Rack);
    }
    #endregion ConfigurationNode
}
