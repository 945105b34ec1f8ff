/*
 * Abstract base for Mpc4g2 processing blocks that sit under a channel of a device and can be
 * linked to a machinery node as a point. Name, channel and device all come from the parent chain,
 * and only the associated machinery node is persisted on top of the base definition. Setting that
 * node moves the block between the nodes' Points lists and clears Monitoring when the link is
 * removed. Data entities are gathered from the protection and monitoring sections, and these feed
 * the alarm queries. Two warning rules check the linked node against the compatibility manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using IPoint = ch.AlraBex.Lantaria.Common.Configuration.Machinery.IPoint;
using MachineComponentProcessingBlockCompatibility = ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract partial class Mpc4g2ProcessingBlock : ProcessingBlock, Lantaria.Vm600.Configuration.IVm600ProcessingBlock, IPointProcessingBlock, IPoint, IAlarmStateEntityOwner
{
    #region Static           

    /// <summary>
    /// The definition adds a single persisted property, AssociatedMachineryNode, and extends the
    /// base ProcessingBlock definition rather than replacing it.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2ProcessingBlock> PersistanceDefinition = new(
        nameof(Mpc4g2ProcessingBlock),
        new IPropertyDefinition<Mpc4g2ProcessingBlock>[]
        {
            new ObjectDefinition<Mpc4g2ProcessingBlock, MachineryConfigurationNode>(nameof(AssociatedMachineryNode), n => n.AssociatedMachineryNode, (n, v) => n.AssociatedMachineryNode = v, false)
        },
        ProcessingBlock.PersistanceDefinition,
        new[] { nameof(Device), nameof(ProcessingBlockDescriptor) });

    #endregion

    #region Constructors

    /// <summary>
    /// Enables auto-naming and adds the alarm state entity. The Guid overload only forwards the id
    /// to the base.
    /// </summary>
    protected Mpc4g2ProcessingBlock()
    {
        IsAutoNaming = true;
        CreateStateEntities();
    }
    protected Mpc4g2ProcessingBlock(Guid id) : base(id) { }

    #endregion

    #region Events

    public event EventHandler ChannelDefaultNameChanged;

    #endregion

    #region IVm600ProcessingBlock

    public abstract IMpc4g2InputChannel InputChannel { get; }
    #endregion

    #region Properties

    public abstract SensorPositionOption PossibleSensorPositionOptions { get; }

    public abstract PointType PointType { get; }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Falls back to the generic Mpc4g2 node type when there is no descriptor or the descriptor
    /// gives no node type.
    /// </summary>
    protected override ConfigurationNodeType NodeType => ProcessingBlockDescriptor?.ProcessingBlockNodeType ?? Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ProcessingBlock;

    /// <summary>
    /// Marked as depending on Parent, so the value follows moves in the tree. Device and Name are
    /// both derived from it.
    /// </summary>
    [DependsOnProperty(nameof(Parent))]
    public virtual Mpc4g2Channel Channel => GetValue<Mpc4g2Channel>(nameof(Channel));

    Lantaria.Vm600.Configuration.IVm600Card Lantaria.Vm600.Configuration.IVm600ProcessingBlock.Device => Device;

    public virtual Mpc4g2Device Device => Channel?.Device;

    ch.AlraBex.Lantaria.Common.Configuration.InputChannels.IInputChannel Lantaria.Vm600.Configuration.IVm600ProcessingBlock.InputChannel => InputChannel;

    public override ActivationState ActivationState => ConfigurationNode.DetermineActivationState(IsDisabled, InputChannel, Parent);

    /// <summary>
    /// The name always mirrors the channel's name, and is null without a channel. Assignments are
    /// silently ignored so the two cannot diverge.
    /// </summary>
    public override string Name
    {
        get => Channel?.Name;
        set { }
    }

    public string PointName
    {
        get => Name;
        // Unlike Name, writing PointName throws instead of being ignored.
        set => throw new NotSupportedException();
    }

    public MachineryConfigurationNode AssociatedMachineryNode
    {
        get => GetValue<MachineryConfigurationNode>(nameof(AssociatedMachineryNode));
        set => SetValue(value, nameof(AssociatedMachineryNode));
    }

    public IMpc4g2MonitoringConfigurationSection Monitoring
    {
        get => GetValue<IMpc4g2MonitoringConfigurationSection>(nameof(Monitoring));
        set => SetValue(value, nameof(Monitoring));
    }

    #endregion

    #region Methods          

    public abstract IMpc4g2ProtectionConfigurationSection GetProtectionSection();

    public abstract void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection);

    /// <summary>
    /// Returning null here means GetMonitoringEntities adds nothing unless a subclass overrides
    /// this.
    /// </summary>
    public virtual IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
    {
        return null;
    }

    /// <summary>
    /// The 'as' cast with '?.' makes a null section, or one that is not an
    /// IMpc4g2StaticDataEntityOwner, contribute no entities.
    /// </summary>
    public void GetProtectionEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
    {
        (GetProtectionSection() as IMpc4g2StaticDataEntityOwner)?.GetEntities(entities);
    }

    public void GetMonitoringEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
    {
        (GetMonitoringSection() as IMpc4g2StaticDataEntityOwner)?.GetEntities(entities);
    }

    /// <summary>
    /// Protection entities are added first, then monitoring entities, into the same caller-supplied
    /// dictionary keyed by Guid.
    /// </summary>
    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        GetProtectionEntities(entities);
        GetMonitoringEntities(entities);
    }

    /// <summary>
    /// The explicit IPoint form returns the dictionary produced by the base class's parameterless
    /// GetEntities.
    /// </summary>
    Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
    {
        return base.GetEntities<TEntity>();
    }

    public override void HandleParentChainChanged()
    {
        // The update runs when the descriptor has no SingleProcessingBlockFamily, or when that
        // family equals the sensor family of the input channel's sensor chain. On a mismatch,
        // neither the transmission-mode update nor the base handling happens.
        if (ProcessingBlockDescriptor?.Family is not SingleProcessingBlockFamily family || family.Family.Equals(InputChannel?.SensorChain?.SensorFamily))
        {
            HandleSignalTransmissionModeChanged();
            base.HandleParentChainChanged();
        }
    }

    public bool CanBeAssociated(MachineryConfigurationNode configurationNode)
    {
        return true;
    }

    #region Validation

    /// <summary>
    /// The new rules are combined with the base rule set, so inherited checks still apply.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        var baseRules = base.GetValidationRules();
        var list = new List<IValidationRule>();
        // Warns when the compatibility manager rejects the block for the machine component that
        // owns the linked node. The rule is only evaluated when a node is linked and no
        // multi-point on the device already shares that node. The warning is reported against the
        // node's parent.
        list.Add(new ValueComparisonValidationRule<Mpc4g2ProcessingBlock>(
            ValidationResultLevel.Warning,
            _ => MachineComponentProcessingBlockCompatibility.MachineComponentProcessingBlockCompatibilityManager.Instance.IsCompatible(_, _.AssociatedMachineryNode.Parent as DescribedMachineComponent),
            _ => true,
            ValueComparisonType.Equals,
            _ => Connect.ProcessingNotCompatible,
            pb =>
                pb.AssociatedMachineryNode != null &&
                !pb.HasMultiProcessingConnectedToSameMachineryNode(),
            _ => _.AssociatedMachineryNode.Parent));
        // Warns when the linked location's descriptor is not among the compatible point locations.
        // Its condition also requires IsCompatible to be true, so a block gets at most one of the
        // two warnings.
        list.Add(new AllowedValuesValidationRule<Mpc4g2ProcessingBlock, MachineComponentPointLocationDescriptor>(
            ValidationResultLevel.Warning,
            _ => ((MachineComponentPointLocation)_.AssociatedMachineryNode).Descriptor,
            pb => MachineComponentProcessingBlockCompatibility.MachineComponentProcessingBlockCompatibilityManager.Instance.GetCompatiblePointLocations(pb, pb.AssociatedMachineryNode.Parent as DescribedMachineComponent),
            _ => Connect.InvalidProcessingLocation,
            pb =>
                pb.AssociatedMachineryNode != null &&
                !pb.HasMultiProcessingConnectedToSameMachineryNode() &&
                MachineComponentProcessingBlockCompatibility.MachineComponentProcessingBlockCompatibilityManager.Instance.IsCompatible(pb, pb.AssociatedMachineryNode.Parent as DescribedMachineComponent),
            _ => _.AssociatedMachineryNode));
        return new ValidationRuleSet(GetType(), list, baseRules);
    }

    /// <summary>
    /// Without a device there is nothing to compare, so the result is false. Example: multi-point M
    /// holds single points A and B, and both M and A are linked to node N. For A this returns true,
    /// so A's compatibility rules are skipped.
    /// </summary>
    public bool HasMultiProcessingConnectedToSameMachineryNode()
    {
        if (Device == null)
        {
            return false;
        }

        var multiPoints = Device.GetProcessingBlocks<Mpc4g2ProcessingBlock>().OfType<IMultiPoint>().Where(mp => mp.SinglePoints.OfType<Mpc4g2ProcessingBlock>().Contains(this));
        // ReferenceEquals requires the very same node instance, not merely an equal one.
        return multiPoints.Any(mp => ReferenceEquals(mp.AssociatedMachineryNode, AssociatedMachineryNode));
    }
    #endregion

    #region ILantariaAlarmStateEntityOwner

    /// <summary>
    /// In the machinery view the parent is the linked machinery node, which may be null. Every
    /// other view uses the base hierarchy.
    /// </summary>
    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        if (!view.Equals(ConfigurationView.Machinery))
        {
            return base.GetParent(view);
        }

        return AssociatedMachineryNode;
    }

    /// <summary>
    /// Collects one alarm state entity per static data entity. ToList fixes the result at the time
    /// of the call.
    /// </summary>
    public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
    {
        return GetEntities<IStaticDataEntity>().Values.Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList<ILantariaEntity>();
    }

    public IEnumerable<Common.Configuration.Alarms.IAlarm> GetSourceAlarms()
    {
        // Flattens the alarms of every static data entity into a single list.
        return GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();
    }

    #endregion

    #region IConfigurationNode

    /// <summary>
    /// Returns the slot name, or null when the channel or its slot is missing.
    /// </summary>
    public virtual string GetChannelDefaultName()
    {
        return Channel?.Slot?.Name;
    }

    /// <summary>
    /// True when any requested device type is one of the Mpc4G2 device types. Calling it with no
    /// arguments gives false.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        return devices.Intersect(GlobalProvider.Mpc4G2DeviceTypes).Any();
    }

    #endregion

    #region Utils

    /// <summary>
    /// Base handling runs first. A change of AssociatedMachineryNode then unlinks the block from
    /// the old node before linking it to the new one.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(AssociatedMachineryNode))
        {
            RemovePoints(previousValue as MachineryConfigurationNode);
            AddPoints(newValue as MachineryConfigurationNode);
            // Clearing the machinery link also drops the monitoring section.
            if (AssociatedMachineryNode == null)
            {
                Monitoring = null;
            }
        }
    }
    #endregion

    /// <summary>
    /// The '?.' makes this a no-op when there are no subscribers.
    /// </summary>
    protected void NotifyChannelDefaultNameChanged()
    {
        ChannelDefaultNameChanged?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    #region Private methods

    private void CreateStateEntities()
    {
        StateEntities.Add(new LantariaAlarmStateEntity());
    }
    /// <summary>
    /// The Contains checks here and in AddPoints keep a node's Points list free of duplicates and
    /// make repeated calls harmless.
    /// </summary>
    private void RemovePoints(MachineryConfigurationNode previousMachineryConfigurationNode)
    {
        if (previousMachineryConfigurationNode != null && previousMachineryConfigurationNode.Points.Contains(this))
        {
            previousMachineryConfigurationNode.Points.Remove(this);
        }
    }

    private void AddPoints(MachineryConfigurationNode newMachineryConfigurationNode)
    {
        if (newMachineryConfigurationNode != null && !newMachineryConfigurationNode.Points.Contains(this))
        {
            newMachineryConfigurationNode.Points.Add(this);
        }
    }

    /// <summary>
    /// Acts only when an input channel and a protection section exist and the mode is known. It
    /// passes the mode to every DcDomainParameters found on the protection section's domain
    /// entities.
    /// </summary>
    private void HandleSignalTransmissionModeChanged()
    {
        var protectionConfigurationSection = GetProtectionSection();
        if (InputChannel != null && protectionConfigurationSection != null && InputChannel.SignalTransmissionMode != SignalTransmissionMode.Unknown)
        {
            foreach (var domainParam in protectionConfigurationSection.Mpc4g2StaticDataEntities.OfType<IDomainStaticDataEntity>().Select(d => d.DomainParameters).OfType<DcDomainParameters>())
            {
                domainParam.HandleSignalTransmissionModeChanged(InputChannel.SignalTransmissionMode);
            }
        }
    }

    #endregion
}
