/*
 * Models a VM600 rack as a hardware device that owns a collection of compatible cards and rolls up
 * their inputs, outputs, processing blocks and entities. A static element definition persists
 * Cards, UserId, PhysicalLocation and RackType, builds instances through the protected id
 * constructor, and chains to the base hardware definition. Both constructors call Initialize, so
 * Cards exists before any use. Cloning, child listing and reference removal all work on that same
 * Cards collection.
 */
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;

public partial class Vm600Rack : HardwareDevice
{
    #region Private Members

    private void Initialize()
    {
        // Nearly every member below reads Cards, so both constructors call this to register an
        // empty collection first.
        Cards = new ItemCollection<Vm600RackCompatibleCard>();
    }

    #endregion Private Members

    #region Public Static Fields

    /// <summary>
    /// On load, the factory creates the rack with its stored id and cards come back through the add
    /// delegate. The last argument brings in the inherited device properties.
    /// </summary>
    public static readonly PersistedElementDefinition<Vm600Rack> PersistanceDefinition = new PersistedElementDefinition<Vm600Rack>(
        nameof(Vm600Rack),
        new IPropertyDefinition<Vm600Rack>[]
        {
            new CollectionDefinition<Vm600Rack, Vm600RackCompatibleCard>(nameof(Cards), n => n.Cards, (n, v) => n.Cards.Add(v), (n, v) => n.Cards.Remove(v)),
            new ObjectDefinition<Vm600Rack, string>(nameof(UserId), n => n.UserId, (n, v) => n.UserId = v),
            new ObjectDefinition<Vm600Rack, string>(nameof(PhysicalLocation), n => n.PhysicalLocation, (n, v) => n.PhysicalLocation = v),
            new ObjectDefinition<Vm600Rack, Vm600RackType>(nameof(RackType), n => n.RackType, (n, v) => n.RackType = v)
        },
        id => new Vm600Rack(id),
        HardwareDevice.PersistanceDefinition);

    #endregion Public Static Fields

    #region Protected Properties

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.Rack;

    #endregion Protected Properties

    #region Protected Methods

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Base children come first, then the cards in collection order.
        base.GetChildren(children);

        foreach (var card in Cards)
        {
            children.Add(card);
        }
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);

        // A source of another type copies only base state. The raw m_userId is copied so untrimmed
        // text survives, since reading UserId would trim it.
        if (sourceNode is Vm600Rack source)
        {
            PhysicalLocation = source.PhysicalLocation;
            RackType = source.RackType;
            m_userId = source.m_userId;

            foreach (var card in source.Cards)
            {
                // Each card goes through the clone manager, so the copy holds card clones rather
                // than the source's cards. Cards is not cleared first.
                Cards.Add(cloneManager.GetClone(card));
            }
        }
    }

    protected override string HardwareUserId => UserId;

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);
        // A missing or invalid user id gives a warning, not an error.
        this.ValidateProperty(de => de.UserId, ValidationResultLevel.Warning, Resources.UserId_Devices_IsNotSet, new UserIdValidator<Vm600Rack>(ConfigurationView.Hardware), results);
    }

    #endregion Protected Methods

    #region Public Properties

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override IEnumerable<IDevice> Devices => Cards;

    [Vm600CardCountValidation]
    public ItemCollection<Vm600RackCompatibleCard> Cards { get => GetValue<ItemCollection<Vm600RackCompatibleCard>>(nameof(Cards)); set => SetValue(value, nameof(Cards)); }

    /// <summary>
    /// The getter trims on each read and returns null when nothing is set. The setter stores the
    /// text unchanged.
    /// </summary>
    public string UserId { get { return m_userId?.Trim(); } set { m_userId = value; } }

    /// <summary>
    /// Defines the actual physical rack type. Check this value when you want to know if the rack is a VM600 (old type) rack or a VM600 Slim one.
    /// </summary>
    public Vm600RackType RackType { get; set; }

    /// <summary>
    /// The totals sum over all cards, so an empty rack reports 0. For example, cards with 4 and 2
    /// dynamic inputs give 6.
    /// </summary>
    public override int TotalNumberOfDynamicInput => Cards.Sum(c => c.NumberOfDynamicInput);

    public override int TotalNumberOfPoweredDynamicInput => Cards.Sum(c => c.NumberOfPoweredDynamicInput);

    public override int TotalNumberOfDcInput => Cards.Sum(c => c.NumberOfDcInput);

    public override int TotalNumberOfPoweredDcInput => Cards.Sum(c => c.NumberOfPoweredDcInput);

    public override int TotalNumberOfTachoInput => Cards.Sum(c => c.NumberOfTachoInput);

    public override int TotalNumberOfPoweredTachoInput => Cards.Sum(c => c.NumberOfPoweredTachoInput);

    public override int TotalNumberOfRelays => Cards.Sum(c => c.NumberOfRelays);

    public override int TotalNumberOfDcOutputs => Cards.Sum(c => c.NumberOfDcOutputs);

    public string PhysicalLocation { get; set; } = string.Empty;

    /// <summary>
    /// The rack itself reports an empty generation value and no efficiency entries for PSUs.
    /// </summary>
    public override CurrentConsumption CurrentGenerationPerPsu { get; } = new CurrentConsumption();

    public override float[] PowerEfficiencyPerPsu { get; } = [];

    /// <summary>
    /// This is a fixed consumption for the rack alone, separate from its cards.
    /// </summary>
    public override CurrentConsumption CurrentDeviceConsumption { get; } = new CurrentConsumption(1.06f, 0, 0);
    public override SystemType SystemIdentifier { get; } = new SystemType(new Guid("5A10BF0C-C428-4A21-B13E-069681D3B743"));

    /// <summary>
    /// Slot indexes are listed from highest to lowest: 5 slots here and 9 in the slim list.
    /// </summary>
    public static readonly int[] SystemUsableSlots = [4, 3, 2, 1, 0];
    public static readonly int[] SlimLineUsableSlots = [8, 7, 6, 5, 4, 3, 2, 1, 0];
    #endregion Public Properties
    #region Public Methods

    public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
    {
        // All cards append to the one shared list, each applying the same filter.
        Cards.ForEach(c => c.GetProcessingBlocks(list, filter));
    }

    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        foreach (var card in Cards)
        {
            // The cards fill one shared dictionary keyed by Guid.
            card.GetEntities(entities);
        }
    }

    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        bool modified = false;
        // Membership is checked by id before removal. The rack is added to modifiedObjects at most
        // once, and the base removal always runs afterward.
        if (objToRemove is Vm600RackCompatibleCard card && Cards.Contains(objToRemove.Id))
        {
            _ = Cards.Remove(card);
            modified = true;
        }

        if (modified && !modifiedObjects.Contains(this))
        {
            modifiedObjects.Add(this);
        }

        base.RemoveReference(objToRemove, modifiedObjects);
    }

    public Vm600Rack()
    {
        Initialize();
    }

    /// <summary>
    /// The persistence factory uses this constructor to keep a stored id.
    /// </summary>
    protected Vm600Rack(Guid id) : base(id)
    {
        Initialize();
    }
    
    #endregion Public Methods

    #region Private Members

    /// <summary>
    /// Holds the untrimmed user id.
    /// </summary>
    private string m_userId;

    #endregion Private Members
}
