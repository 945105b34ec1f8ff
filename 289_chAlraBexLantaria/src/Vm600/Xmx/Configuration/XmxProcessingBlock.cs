// File: XmxProcessingBlock.cs
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using System.Collections.Generic;
using System.Linq;
using CommonConfiguration = ch.AlraBex.Lantaria.Common.Configuration;
using System.ComponentModel;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Configuration;
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Depicts a configuration node for a VM600-XMx input processing on a <see cref="XmxInputChannel" />.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.Hardware.ProcessingBlock" />
    /// <seealso cref="ch.AlraBex.Lantaria.Vm600.Configuration.IVm600ProcessingBlock" />
    /// <seealso cref="IXmxProcessingBlock" />
    public abstract partial class XmxProcessingBlock : ProcessingBlock, IXmxProcessingBlock
    {
        /// <summary>
        ///     A persisted element definition that preserves <see cref="XmxProcessingBlock" /> objects.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Gets the persistance information.
        /// </summary>
        /// <value>The persisted element definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #region Properties

        /// <summary>
        /// Gets the <see cref="IXmxInputChannel" /> this processing block belongs to.
        /// </summary>
        /// <value>The configuration node for the channel.</value>
        public abstract IXmxInputChannel InputChannel { get; }

        /// <summary>
        /// Gets the channel this processing block belongs to.
        /// </summary>
        /// <value>The Xmx channel.</value>
        [DependsOnProperty(nameof(Parent))]
        public virtual XmxChannel Channel => GetValue<XmxChannel>();

        /// <summary>
        /// The IVm600Card view of this block returns the same XmxDevice as Device.
        /// </summary>
        IVm600Card IVm600ProcessingBlock.Device => Device;

        /// <summary>
        /// Gets the device this processing block belongs to.
        /// </summary>
        /// <value>The Xmx device.</value>
        public virtual XmxDevice Device => Channel?.Device;
        IXmxDevice IXmxProcessingBlock.Device => Device;

        /// <summary>
        /// Gets the sensor position options.
        /// </summary>
        /// <value>The sensor position options.</value>
        public abstract SensorPositionOption PossibleSensorPositionOptions { get; }

        /// <summary>
        /// Gets the type of point.
        /// </summary>
        /// <value>
        /// The type of point.
        /// </value>
        public abstract PointType PointType { get; }

        /// <summary>
        /// The VM600 interface sees the same XMx input channel under its general input channel
        /// type.
        /// </summary>
        ch.AlraBex.Lantaria.Common.Configuration.InputChannels.IInputChannel IVm600ProcessingBlock.InputChannel => InputChannel;

        /// <summary>
        /// Gets the activation state.
        /// </summary>
        /// <value>The state of the activation.</value>
        public override ActivationState ActivationState => DetermineActivationState(IsDisabled, InputChannel, Parent);

        /// <summary>
        /// Gets or sets the name of this configuration node.
        /// </summary>
        /// <value>The name.</value>
        public override string Name
        {
            // The name always follows the channel, and the setter discards any value, so renaming
            // happens on the channel. A block without a channel has a null name.
            get { return Channel?.Name; }
            set
            {
            }
        }

        /// <summary>
        /// Gets the name of the point, which is the name of this configuration node.
        /// </summary>
        /// <value>The name of the point.</value>
        /// <exception cref="System.NotSupportedException">Always thrown when setting the value.</exception>
        public string PointName
        {
            get { return Name; }
            // PointName mirrors Name and cannot be set.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets or sets the machinery node this processing block is associated with.
        /// </summary>
        /// <value>The associated machinery node.</value>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get => GetValue<MachineryConfigurationNode>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets the monitoring section of this processing block.
        /// </summary>
        /// <value>The monitoring section.</value>
        public XmxMonitoringConfigurationSection Monitoring
        {
            get => GetValue<XmxMonitoringConfigurationSection>();
            set => SetValue(value);
        }
        #endregion

        #region Protected Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxProcessingBlock"/> class.
        /// </summary>
        protected XmxProcessingBlock()
        {
            // Only the parameterless constructor turns on auto-naming and creates the alarm state
            // entity. The Guid constructor does neither.
            IsAutoNaming = true;
            CreateStateEntities();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.XmxProcessingBlock"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected XmxProcessingBlock(Guid id) : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Gets the monitoring section of the specific XMx <see cref="XmxProcessingBlock"/>.
        /// </summary>
        /// <returns>IXmxMonitoringConfigurationSection.</returns>
        public virtual IXmxMonitoringConfigurationSection GetMonitoringSection() => null;

        /// <summary>
        /// Adds the entities contained within the monitoring section of the <see cref="XmxProcessingBlock"/>.
        /// </summary>
        /// <typeparam name="TEntity">The type of the t entity.</typeparam>
        /// <param name="entities">The entities.</param>
        public void GetMonitoringEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
        {
            ((IXmxDataEntityOwner)GetMonitoringSection())?.GetEntities(entities);
        }

        /// <summary>
        /// Gets all the entities of specified type that this observable object may own.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="entities">An empty dictionary to be filled with the found entities.</param>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) => GetMonitoringEntities(entities);

        /// <summary>
        /// Invoked whenever the <see cref="CommonConfiguration.ConfigurationNodeChild.Parent" /> property or any of its parents has changed.
        /// Overrides <see cref="CommonConfiguration.ConfigurationNodeChild.HandleParentChainChanged" />.
        /// </summary>
        public override void HandleParentChainChanged()
        {
            // The node only refreshes when its descriptor is not a single-block family, or when
            // that family equals the sensor family of the input channel's sensor chain. If the
            // families differ, both the transmission-mode refresh and the base parent-chain
            // handling are skipped.
            if (!(ProcessingBlockDescriptor?.Family is SingleProcessingBlockFamily family) || family.Family.Equals(InputChannel?.SensorChain?.SensorFamily))
            {
                // This runs before the base handler, so DC domain parameters already reflect the
                // channel's transmission mode when the base reacts to the new parent chain.
                HandleSignalTransmissionModeChanged();
                base.HandleParentChainChanged();
            }
        }

        /// <summary>
        /// Specifies whether the configuration node can be associated with the machinery node.
        /// </summary>
        /// <param name="configurationNode">The associated configuration node.</param>
        /// <returns><C>true</C> if it is feasible. Otherwise, <C>false</C>.</returns>
        public bool CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            // Any machinery node is accepted here. Compatibility is checked by the validation
            // rules instead.
            return true;
        }

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>All validation rules as a collection of <see cref="ValidationRuleSet" />.</returns>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRuleSet = base.GetValidationRules();

            // Both rules run only when a machinery node is associated and no multi-point that
            // holds this block points at the same node. That guard protects the casts of the node
            // and its parent below. The second rule also requires the first check to pass, so an
            // incompatible processing reports only ProcessingNotCompatible and not
            // InvalidProcessingLocation as well.
            IEnumerable<IValidationRule> validationRules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<XmxProcessingBlock>(
                    ValidationResultLevel.ActivationError,
                    pb => MachineComponentProcessingBlockCompatibilityManager.Instance.IsCompatible(pb, (DescribedMachineComponent)pb.AssociatedMachineryNode.Parent),
                    _ => true,
                    ValueComparisonType.Equals,
                    _ => Connect.ProcessingNotCompatible,
                    pb => pb.AssociatedMachineryNode != null && !pb.HasMultiProcessingConnectedToSameMachineryNode(),
                    pb => pb.AssociatedMachineryNode.Parent),
                new AllowedValuesValidationRule<XmxProcessingBlock, MachineComponentPointLocationDescriptor>(
                    ValidationResultLevel.ActivationError,
                    pb => ((MachineComponentPointLocation)pb.AssociatedMachineryNode).Descriptor,
                    pb => MachineComponentProcessingBlockCompatibilityManager.Instance.GetCompatiblePointLocations(pb, (DescribedMachineComponent)pb.AssociatedMachineryNode.Parent),
                    _ => Connect.InvalidProcessingLocation,
                    pb => pb.AssociatedMachineryNode != null && !pb.HasMultiProcessingConnectedToSameMachineryNode() && MachineComponentProcessingBlockCompatibilityManager.Instance.IsCompatible(pb, (DescribedMachineComponent)pb.AssociatedMachineryNode.Parent),
                    pb => pb.AssociatedMachineryNode),
            };

            // The rule set chains the base rules, so the rules of ProcessingBlock are checked too.
            // GetType() keys the set to the concrete subclass, not to this abstract type.
            return new ValidationRuleSet(GetType(), validationRules, baseRuleSet);
        }

        /// <summary>
        /// Checks it there is more then one processing block of an <see cref="XmxMultiProcessingBlock"/> connected to the same <see cref="MachineryConfigurationNode"/>
        /// </summary>
        /// <returns><c>true</c> if there is more than one with the same machinery node; otherwise, <c>false</c></returns>
        public bool HasMultiProcessingConnectedToSameMachineryNode()
        {
            if(Device == null)
            {
                return false;
            }
            
            // Only multi-points on the same device are searched. A multi-point matches when its
            // single points include this block and it shares this block's machinery node. A null
            // device yields false, so the validation rules still run.
            return Device.GetProcessingBlocks<XmxProcessingBlock>()
                .OfType<IMultiPoint>()
                .Where(mp => mp.SinglePoints.OfType<XmxProcessingBlock>()
                    .Contains(this))
                .Any(mp => mp.AssociatedMachineryNode == AssociatedMachineryNode);
        }

        /// <summary>
        /// Returns the configuration node that acts as the parent for the current node (the data context).
        /// </summary>
        /// <param name="view">The configuration view.</param>
        /// <returns>The configuration node that is acting as the parent for the current node.</returns>
        public override CommonConfiguration.IConfigurationNode GetParent(CommonConfiguration.ConfigurationView view) =>
            Equals(view, CommonConfiguration.ConfigurationView.Machinery) ? AssociatedMachineryNode : base.GetParent(view);

        /// <summary>
        /// Gets the source alarm entities.
        /// </summary>
        /// <returns>IEnumerable&lt;IStateEntity&gt;.</returns>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities() =>
            GetEntities<IStaticDataEntity>().Values.Select(e => e.GetStateEntity(Common.Configuration.StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();

        /// <summary>
        /// Gets the source alarms.
        /// </summary>
        /// <returns>IEnumerable&lt;IAlarm&gt;.</returns>
        public IEnumerable<IAlarm> GetSourceAlarms() =>
            GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();

        /// <summary>
        /// Gets the default name of the associated channel.
        /// </summary>
        /// <returns>System.String.</returns>
        public virtual string GetChannelDefaultName() => Channel?.Slot?.Name;

        /// <summary>
        /// Specifies whether this configuration node, or in case of a recursive node, any of its child node, is involved in any of the given devices.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public override bool IsInvolvedInDevice(params DeviceType[] devices) =>
            devices.Intersect(GlobalProvider.XmxDeviceTypes).Any();

        #region Overrides of ConfigurationNodeChild

        /// <summary>
        /// Called when a new property value is set and before it has been set.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="newValue">The new value.</param>
        /// <remarks>
        /// <para>
        /// Note, that for new properties (i.e. with previously not set value) under normal circumstances
        /// the method is not called. Override <see cref="ObservableObject.HandleInitializingPropertyValue{T}" /> instead.
        /// </para>
        /// </remarks>
        protected override void HandleBeforeNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleBeforeNewValueSet(propertyName, previousValue, newValue);

            // The handler is detached from the channel that is about to be replaced. Otherwise the
            // old channel would keep raising IsDisabled changes on this block.
            if (propertyName == nameof(XmxProcessingBlock.Channel))
                if (Channel != null)
                    Channel.PropertyChanged -= OnChannelPropertyChanged;
        }

        /// <summary>
        /// Called when a new property value has been set.
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="newValue">The new value.</param>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // The machinery membership is updated only after the new value is stored, so
            // AssociatedMachineryNode and the node's Points list agree once both handlers have
            // run.
            if (propertyName == nameof(AssociatedMachineryNode))
                HandleMachineryNodeChanged(previousValue as MachineryConfigurationNode, newValue as MachineryConfigurationNode);
            else if (propertyName == nameof(Channel))
                if (Channel != null)
                    Channel.PropertyChanged += OnChannelPropertyChanged;
        }

        private void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsDisabled on this block follows the channel, so a change on the channel is
            // forwarded as a change on this block.
            if (e.PropertyName == nameof(Channel.IsDisabled))
                RaisePropertyChanged(nameof(IsDisabled));
        }
        #endregion

        #region Private Methods
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        /// <summary>
        /// The block is removed before it is added, so when the node is cleared or replaced it
        /// never sits in two Points lists. Either argument may be null.
        /// </summary>
        private void HandleMachineryNodeChanged(MachineryConfigurationNode previousMachineryConfigurationNode, MachineryConfigurationNode newMachineryConfigurationNode)
        {
            RemovePoints(previousMachineryConfigurationNode);
            AddPoints(newMachineryConfigurationNode);
        }

        private void RemovePoints(MachineryConfigurationNode previousMachineryConfigurationNode)
        {
            // The Contains checks make the removal and addition idempotent, so setting the same
            // node twice never adds a duplicate entry.
            if (previousMachineryConfigurationNode != null && previousMachineryConfigurationNode.Points.Contains(this))
                previousMachineryConfigurationNode.Points.Remove(this);
        }

        private void AddPoints(MachineryConfigurationNode newMachineryConfigurationNode)
        {
            if (newMachineryConfigurationNode != null && !newMachineryConfigurationNode.Points.Contains(this))
                newMachineryConfigurationNode.Points.Add(this);
        }
        private void HandleSignalTransmissionModeChanged()
        {
            var monitoring = GetMonitoringSection();
            if (InputChannel != null)
            {
                // A monitoring section that is null or does not own static data entities is
                // skipped.
                if (monitoring is IXmxStaticDataEntityOwner)
                {
                    // Only DC domain parameters are told about the mode, and only when the mode is
                    // not SingleEnded. A switch back to SingleEnded reaches no parameters from
                    // here.
                    if (InputChannel.SignalTransmissionMode != SignalTransmissionMode.SingleEnded)
                    {
                        foreach (var dcDomain in ((IXmxStaticDataEntityOwner)monitoring).XmxStaticDataEntities.OfType<IDomainStaticDataEntity>().Select(d => d.DomainParameters).OfType<DcDomainParameters>())
                        {
                            dcDomain.HandleSignalTransmissionModeChanged(InputChannel.SignalTransmissionMode);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The explicit IPoint implementation goes to the base GetEntities and bypasses the
        /// override below, which only gathers monitoring entities.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            return base.GetEntities<TEntity>();
        }

        static XmxProcessingBlock()
        {
            // Monitoring is passed true and AssociatedMachineryNode false. The flag is the only
            // thing that differs between how the two properties are stored.
            var persistExtendedDefs = new IPropertyDefinition<XmxProcessingBlock>[]{
                new ObjectDefinition<XmxProcessingBlock, XmxMonitoringConfigurationSection>(
                    nameof(Monitoring),
                    processingBlock => processingBlock.Monitoring,
                    (processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
                    true),
                new ObjectDefinition<XmxProcessingBlock,MachineryConfigurationNode>(
                    nameof(AssociatedMachineryNode),
                    n => n.AssociatedMachineryNode,
                    (n, v) => n.AssociatedMachineryNode = v,
                    false),
            };
            // Persisted under the name XmxProcessingBlock and extends the ProcessingBlock
            // definition, so the base properties are stored along with Monitoring and
            // AssociatedMachineryNode.
            PersistanceDefinition = new PersistedElementDefinition<XmxProcessingBlock>(
                nameof(XmxProcessingBlock),
                persistExtendedDefs,
                ProcessingBlock.PersistanceDefinition,
                new[] { @"أ­Ä¶â€¦Ã‘Ë†Ã•â€Ã¿Ã±Âªâ€¹Ã­â€™â€¦Ã¥Â­Ä¹Ä¾Ã¸ÃŸÅ£Ä«ÅÃ˜Ë†ÃÅ¸Ã˜Â¨Â¤ÄºÂ¾â„¢ÄÄ¿Äµâ€¢Ä¦Ä…Â°Â³Ä‹Ã¦Â¾Ã½â€“ÄŒâ€”Ã’Â¼â€°Å‚Å‡ÃÄ¶â‚¬Ì´Ì·Ì´Ì´Ï´ï»¿
Å…Ä¨ÎÅ©ÄŒâ€”Ã’Â¼â€°Å‚Å‡ÃÄ¶â‚¬Ì´Ì·Ì´Ì´Ï´CÌµoÌ¸Ì·mÌ¸Ì·mÌ¸Ì·mÌ¶Ì¼eÌ¸ÌŸnÌ¸Ì£tÌ¶ÌÌ‚Ì<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌ›Ì¹pÌ¸Ì›Ì¬...Å‡Å€ÎÅ‰Ñ†Ì´Ì·Ì´Ì¸Ì¸Ì´Ì›Ì¹Ì©ÌªÌ©yÌ´Ì¶Ì´Ì´Ì¸Ì´Ì¸Ì¸Ì´Ì´Ì·Ì¶Ì¸Ì¨Ì—Ì©Ì²Ì¯Ì Ì¼Ì¼Î±Ì¸Ì´Ì·Ì´Ì´Ì·Ì·Ì·Ì¸Ì¸Ì¸Ì·Ì· Ì¶ÌÌ‚Ì<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌ›Ì¹pÌ¸Ì›Ì¬...MÌ´Ì·Ì´Ì´Ì·Ì·Ì´Ì´Ì·Ì¶Ì·Ì·Ì·Ì´Ì·Ì¶Ì´ÌŸÌ«Ì˜Ì±Ì¦ÌœÌ¯Ì¯ÌªyÌ´Ì·Ì·Ì´Ì´Ì¶Ì·Ì´Ì´Ì¸Ì¶Ì¸Ì¨Ì—Ì©Ì²Ì¯Ì Ì¼Ì¼ Ì¶ÌÌ‚Ì<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌ›Ì¹pÌ¸Ì›Ì¬...IÌµÌ¨ÌªÌ Ì–Ì¥nÌ¸Ì¡ÌªÌ¬Ì™Ì£Ì¹Ì˜Ì³Ì³Ì¬Ì–Ì°Ì¯cÌ¶Ì¢Ì˜Ì£hÌ´Ì¨ÌÌ‹<Ì¸ÌŒ//Ì¶Ì›CÌµoÌ¨WÌ¶nÌÌ‹<Ì¸ÌŒ//CÌµoÌ·Ì¡nÌ¸Ì›nÌ¸Ì›eÌ´Ì¢ÌŸcÌ¶ÌÌ‚Ì<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌ›Ì¹p...È‰â‚¬ Ì¶ÌÌ‚È‰Ã°Ì¶Ì´Ì·ÅŸÌ•Ì¨Ì¦Ì£Ì¯Ì³Ì¹ÌºÌ¹Ì™Ì¦Ì•Ì¦Ì˜ÃµÅ¥Ì›ÌÌÌŒ<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌŒ//Ì´Ì›WÌ¶Ì³Ì¦sÌ¸ÌÌ›eÌ¸ÄÌ¨Ì‡ÌŒrÌ´ÌÌ§Ì¦Ì¨Ì¡Ì¶Ì§cÌ¶ÌÌ‚Ì<Ì¸Ì‰Ì“Ì›/Ì¸ÌÌ›Ì¹pÌ¸Ì›Ì¬...ÌœÌ€Ì–Å©ÄŒâ€”Ã’Â¼â€°Å‚Å‡ÃÄ¶â‚¬Ì´Ì·Ì´Ì´€Ì€Ì€Ì€Ì€ÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌ€Ì€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€ÌÌ€Ì€ÌÌ€ÌÌ€ÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌÌState.ManagerÌÈ‰â‚¬ Ì·ÈˆÈˆ999Ì¸ÈˆÈ‰â‚¬ Ì·È„Ï‚Ì¶Ì´Ì¶Ú¯Ì·Ì·Ì¶Ì´Ì·Ì´Ì¶Ì·Ì¶ÍÍ’ÌšÌ•Í…Í‰Ì˜OKÈ‰â‚¬ Ì·ÈˆÈˆ000Ì¸ÈˆÈ‰â‚¬ Ì·È„Ï‚Ă•ڃژ" });
        }
    }
}
