/*
 * Configures the SIL variant of the MPC4 device: it fixes the channel and relay slot layouts, the
 * current-consumption figures, the persisted serial number and the validation rules for
 * activation. Two static descriptors define which node type each slot index accepts, and they are
 * re-attached whenever the Channels or Relays collection is replaced. Both constructors call
 * Initialize, which registers status, command and event entities on the instance. The channel
 * counts and the paste checks read the slot contents live. Validation combines the base rules with
 * SIL-specific limits on update rate, speed processing, fault relay, serial number and RLC16 bus
 * usage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Status;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), nameof(Localization.Packages.Vm600.Mpc4g2.Mpc4g2Sil_Name))]
    public class Mpc4g2SilDevice : Mpc4g2Device
    {
        #region private class --------------------------------------------

        /// <summary>
        /// Orders channel slots so that each group slot (6, 7, 8) sorts just ahead of the single
        /// slots it groups. Single slots sort at index times 10, giving 0, 10, 20, 30, 40 and 50. A
        /// group slot takes the sort value of its lowest member minus 5, so 6 gets 0 - 5 = -5, 7
        /// gets 20 - 5 = 15 and 8 gets 40 - 5 = 35.
        /// </summary>
        private class ChannelSlotSorter : ISlotSorter
        {
            private const int INTERVAL_BETWEEN_SINGLE_CHANNELS = 10;

            /// <summary>
            /// The recursion always ends after one step, because the lowest member found is a key
            /// of the map (0 to 5) and no key appears in any value list.
            /// </summary>
            public int GetSortIndex(ISlot slot)
            {
                // Despite the variable name, this collects the dictionary keys (single slot
                // indexes) whose value list contains the given slot, so it is non-empty only for
                // group slots.
                var groupSlotIndexes = _singleSlotToGroupSlotIndexes.Where(p => p.Value.Contains(slot.Index)).Select(p => p.Key);

                if (groupSlotIndexes.Any())
                {
                    var groupSlotIndex = groupSlotIndexes.Min();

                    var dualChannelSlot = slot.OwningCollection.GetElementAt(groupSlotIndex);

                    var indexOfDualChannelSortValue = GetSortIndex(dualChannelSlot);

                    // The subtracted offset is 1 + 4 = 5. Because it is less than the spacing of
                    // 10, the group slot lands between its first member and the single slot before
                    // that member.
                    return indexOfDualChannelSortValue - (NUMBER_OF_AUXILIARY_DUAL_CHANNEL + NUMBER_OF_DYNAMIC_CHANNEL);
                }
                else
                {
                    return slot.Index * INTERVAL_BETWEEN_SINGLE_CHANNELS;
                }
            }
        }

        #endregion

        #region private fields ------------------------------------------------

        /// <summary>
        /// These counts drive the channel slot ranges below: dynamic 0-3, auxiliary 4-5, dynamic
        /// dual 6-7, auxiliary dual 8. Changing them also shifts the sorter offset and must stay
        /// consistent with the group map.
        /// </summary>
        private const int NUMBER_OF_DYNAMIC_CHANNEL = 4;

        private const int NUMBER_OF_AUXILIARY_CHANNEL = 2;

        private const int NUMBER_OF_DYNAMIC_DUAL_CHANNEL = NUMBER_OF_DYNAMIC_CHANNEL / 2;

        private const int NUMBER_OF_AUXILIARY_DUAL_CHANNEL = NUMBER_OF_AUXILIARY_CHANNEL / 2;

        /// <summary>
        /// Upper bound checked in GetValidationRules for channels that carry a SIL speed processing
        /// block.
        /// </summary>
        private const int MAX_NUMBER_OF_SPEED_PROCESSINGS = 1;

        /// <summary>
        /// Maps each single channel slot to the group slot that can combine it: 0 and 1 to 6, 2 and
        /// 3 to 7, 4 and 5 to 8. Both the channel descriptor and ChannelSlotSorter read this map.
        /// </summary>
        private static readonly Dictionary<int, IEnumerable<int>> _singleSlotToGroupSlotIndexes = new Dictionary<int, IEnumerable<int>>
        {
            { 0, new[] { 6 } },
            { 1, new[] { 6 } },

            { 2, new[] { 7 } },
            { 3, new[] { 7 } },

            { 4, new[] { 8 } },
            { 5, new[] { 8 } }
        };

        /// <summary>
        /// Relay slots 0-3 take SIL relays, named from the index plus one. Slot 4 is reserved for
        /// the fault relay, which the parameterless constructor fills in.
        /// </summary>
        private static readonly FixedSizeCollectionDescriptor _relaysDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[]
        {
            new Tuple<IntegerRange, SlotDescriptor>(
                new IntegerRange(0, 3),
                new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilRelay, index => string.Format(Localization.Packages.Vm600.Relays.RelayDefaultName, index + 1))),
            new Tuple<IntegerRange, SlotDescriptor>(
                new IntegerRange(4, 4),
                new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FaultRelay, a => Localization.Packages.Vm600.Relays.FaultRelay_Name))
        }, Localization.Packages.Vm600.Relays.Name, new Uri("/Ch.AlraBex.Lantaria.Vm600.Mpc4g2;component/Resources/Images/lantaRia_Mpc4_Sil_relay_screw_bottom.bmp", UriKind.Relative));

        /// <summary>
        /// Four ranges of slot types, contiguous from index 0, built from the channel-count
        /// constants. The group map and the sorter are passed in so the descriptor knows which
        /// single slots belong to each dual slot.
        /// </summary>
        private static readonly FixedSizeCollectionDescriptor _channelsDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[]
            {
                new Tuple<IntegerRange, SlotDescriptor>(
                    new IntegerRange(0, NUMBER_OF_DYNAMIC_CHANNEL - 1),
                    new SlotDescriptor(
                        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel,
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2MainChannelDefault_Name, i + 1),
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2MainChannelDefault_ShortName, i + 1),
                        Localization.Packages.Vm600.Mpc4g2.Mpc4g2MainChannelType_ShortName)),

                new Tuple<IntegerRange, SlotDescriptor>(
                    new IntegerRange(NUMBER_OF_DYNAMIC_CHANNEL, NUMBER_OF_DYNAMIC_CHANNEL + NUMBER_OF_AUXILIARY_CHANNEL - 1),
                    new SlotDescriptor(
                        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel,
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2AuxiliaryChannelDefault_Name, i + 1),
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2AuxiliaryChannelDefault_ShortName, i + 1),
                        Localization.Packages.Vm600.Mpc4g2.Mpc4g2AuxiliaryChannelType_ShortName)),

                new Tuple<IntegerRange, SlotDescriptor>(
                    new IntegerRange(NUMBER_OF_DYNAMIC_CHANNEL + NUMBER_OF_AUXILIARY_CHANNEL, NUMBER_OF_DYNAMIC_CHANNEL + NUMBER_OF_AUXILIARY_CHANNEL + NUMBER_OF_DYNAMIC_DUAL_CHANNEL - 1),
                    new SlotDescriptor(
                        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel,
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2DualChannelDefault_Name, i + 1))),

                new Tuple<IntegerRange, SlotDescriptor>(
                    new IntegerRange(NUMBER_OF_DYNAMIC_CHANNEL + NUMBER_OF_AUXILIARY_CHANNEL + NUMBER_OF_DYNAMIC_DUAL_CHANNEL,
                                     NUMBER_OF_DYNAMIC_CHANNEL + NUMBER_OF_AUXILIARY_CHANNEL + NUMBER_OF_DYNAMIC_DUAL_CHANNEL + NUMBER_OF_AUXILIARY_DUAL_CHANNEL - 1),
                    new SlotDescriptor(
                        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryDualChannel,
                        i => string.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2AuxiliaryDualChannelDefault_Name, i + 1 + NUMBER_OF_AUXILIARY_CHANNEL)))
            }, Localization.Packages.Vm600.Mpc4g2.Mpc4g2Channels_Name, new Uri("/Ch.AlraBex.Lantaria.Vm600.Mpc4g2;component/Resources/Images/lantaRia_Mpc4_Sil_Module.png", UriKind.Relative),
            _singleSlotToGroupSlotIndexes, new ChannelSlotSorter());

        /// <summary>
        /// Filled once by AddCommandEntities during Initialize and exposed read-only through
        /// CommandEntities.
        /// </summary>
        private readonly List<ICommandEntity> _commandEntities = new List<ICommandEntity>();

        #endregion

        #region properties ----------------------------------------------------

        /// <summary>
        /// Fixed consumption figures for the module itself. The per-input and per-output values
        /// below are combined with the channel counts this class reports.
        /// </summary>
        public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption(2.5f, 0.008f, 25, 0.2f, 0.0025f, 25, 0.2f, 0.0025f, 25);

        public override CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption(0.2f, 0, 25, 0, 0, 25, 0, 0, 25);

        /// <summary>
        /// The per-DC-input and per-relay figures use the parameterless CurrentConsumption, unlike
        /// the dynamic and tacho figures.
        /// </summary>
        public override CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

        public override CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption(0.2f, 0, 25, 0, 0, 25, 0, 0, 25);

        public override CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

        public override CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption(0, 0, 25, 0.0208333333333333f, 0, 25, 0, 0, 25);

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice;

        /// <summary>
        /// Null when Relays is null or no active fault relay exists. SingleOrDefault throws if more
        /// than one active fault relay is present.
        /// </summary>
        protected Mpc4g2FaultRelay FaultRelay => Relays?.ActiveElements.OfType<Mpc4g2FaultRelay>().SingleOrDefault();

        public override NetworkNodeServiceType MainServiceType => Mpc4g2SilNetworkNode.MainServiceType;

        public override DeviceType DeviceType => GlobalProvider.Mpc4g2SilDeviceType;

        /// <summary>
        /// Ten allowed rates from 100 ms up to 1 minute. A new array is built on every read, and
        /// the update-rate validation rule checks StandardUpdateRate against it.
        /// </summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            get { return new[] { TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(200), TimeSpan.FromMilliseconds(500), TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(1) }; }
        }

        /// <summary>
        /// Trimmed both when stored and when read, and null is turned into an empty string, so the
        /// getter never returns null or padded text.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Clients.Configurators.NetworkSettings), nameof(Localization.Clients.Configurators.NetworkSettings.IOC4SILSerialNumber))]
        public string Ioc4SerialNumber
        {
            get { return GetValue<string>(nameof(Ioc4SerialNumber))?.Trim() ?? String.Empty; }
            set { SetValue(value?.Trim() ?? String.Empty); }
        }

        /// <summary>
        /// Persists only the serial number, creates instances through the Guid constructor, and
        /// chains to the base device definition for inherited properties.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDevice> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDevice>(new IPropertyDefinition<Mpc4g2SilDevice>[]
        {
            new ObjectDefinition<Mpc4g2SilDevice, string>("Ioc4SerialNumber", n => n.Ioc4SerialNumber, (n, v) => n.Ioc4SerialNumber = v),
        },
        id => new Mpc4g2SilDevice(id),
        Mpc4g2Device.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override System.Guid NetworkNodeIdentifier
        {
            get { return Mpc4g2SilNetworkNodeProvider.Identifier; }
        }

        public override IEnumerable<ICommandEntity> CommandEntities
        {
            get { return _commandEntities.AsEnumerable(); }
        }

        /// <summary>
        /// Counts only non-empty slots whose object is a single channel. Dual channels in slots 6-8
        /// are never counted, whatever their inputs.
        /// </summary>
        public override int NumberOfDynamicInput => Channels.Count(c => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel chan && chan.InputChannel is Mpc4g2DynamicInputChannel);

        /// <summary>
        /// A dynamic input counts as powered only when its SensorPowerSupply is set.
        /// </summary>
        public override int NumberOfPoweredDynamicInput => Channels.Count(c => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel chan && chan.InputChannel is Mpc4g2DynamicInputChannel dynInputChannel && dynInputChannel.SensorPowerSupply != null);

        public override int NumberOfDcInput => Channels.Count(c => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel chan && chan.InputChannel is Mpc4g2AuxiliaryInputChannel);

        /// <summary>
        /// Always zero, so ConsumptionPerDcInput never scales with DC inputs for this device.
        /// </summary>
        public override int NumberOfPoweredDcInput => 0;

        public override int NumberOfTachoInput => Channels.Count(c => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel chan && chan.InputChannel is Mpc4g2TachoInputChannel);

        /// <summary>
        /// Same pattern as the dynamic count: a tacho input counts as powered only when its
        /// SensorPowerSupply is set.
        /// </summary>
        public override int NumberOfPoweredTachoInput => Channels.Count(c => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel chan && chan.InputChannel is Mpc4g2TachoInputChannel tachoInputChannel && tachoInputChannel.SensorPowerSupply != null);

        #endregion --------------------------------------------------------------

        #region constructor ----------------------------------------------------

        /// <summary>
        /// Builds a new device: the slot collections must exist before Initialize and before
        /// Relays[4] is filled, and the fault relay starts enabled so the fault relay validation
        /// rules pass by default.
        /// </summary>
        public Mpc4g2SilDevice()
            : base()
        {
            this.RequireRedLineAndStatusLine = true;

            this.Channels = new SlotCollection<Mpc4g2Channel>(_channelsDescriptor);

            this.Relays = new SlotCollection<IMpc4g2Relay>(_relaysDescriptor);

            Initialize();

            IsAutoNaming = true;

            Relays[4].Object = new Mpc4g2FaultRelay { IsAutoNaming = true, IsDisabled = false };
        }

        /// <summary>
        /// Used by the persistence factory. It creates no collections and no fault relay. When
        /// Channels and Relays are assigned later, HandleAfterNewValueSet attaches the static
        /// descriptors to them.
        /// </summary>
        internal Mpc4g2SilDevice(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion -------------------------------------------------------------

        #region private methods ------------------------------------------------

        public override string GetDefaultName()
        {
            // With a slot, the slot index is appended to the localized name. Without one, the bare
            // localized name is used, or an empty string if it is null.
            return Slot != null ? $"{Localization.Packages.Vm600.Mpc4g2.Mpc4g2Sil_Name} {Slot.Index}" : Localization.Packages.Vm600.Mpc4g2.Mpc4g2Sil_Name ?? "";
        }

        public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
        {
            // Settings can be pasted only from another SIL device, and the paste target
            // information is not consulted.
            return sourceObj is Mpc4g2SilDevice;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True when any of the given device types is the SIL device type. An empty argument
            // list yields false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Keeps derived state in step with property changes: disabling notifies
            // StandardUpdateRate, and a replaced collection gets its descriptor back.
            switch (propertyName)
            {
                case nameof(IsDisabled):

                    // StandardUpdateRate is announced as changed here because its value may depend
                    // on the disabled state.
                    RaisePropertyChanged(nameof(StandardUpdateRate));

                    break;

                case nameof(Channels):
                    // A replaced channel collection gets the shared descriptor again, and slot
                    // event subscriptions move from the old collection to the new one.
                    Channels.Descriptor = _channelsDescriptor;
                    HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
                    break;

                case nameof(Relays):
                    Relays.Descriptor = _relaysDescriptor;
                    break;
            }
        }

        /// <summary>
        /// Every SIL rule blocks activation except the RLC16 status warning. The SIL rules are
        /// merged with the base device rules into one set.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();

            // Rules in order: update rate in the supported list; at most one SIL speed processing
            // channel; no speed processing together with quasi-static inputs; fault relay present
            // and enabled; serial number 0-100 characters, non-empty and upper case; warning when
            // RequireRedLineAndStatusLine is false; RLC16 logical functions connected only over
            // the raw bus.
            var rules = new List<IValidationRule>
            {
                new EnumerableComparisonValidationRule<Mpc4g2SilDevice>(ValidationResultLevel.ActivationError, d => new[] { d.StandardUpdateRate }, _ => SupportedUpdateRates,
                    EnumerableComparisonType.CollectionRightContainsLeft, _ => String.Format(Localization.Packages.Vm600.Mpc4g2.Mpc4g2InvalidUpdateRateValidation,
                                                                   StandardUpdateRate.ToString(@"mm\:ss\.ffff"),
                                                                   string.Join(", ", SupportedUpdateRates.Select(u => u.ToString(@"mm\:ss\.ffff"))))),
                new EnumerableCountValidationRule<Mpc4g2SilDevice, IEnumerable<Slot<Mpc4g2Channel>>>(ValidationResultLevel.ActivationError,
                        d => d.Channels.Where(c => !c.IsSlotEmpty && c.Object.ProcessingBlock is Mpc4g2SilSpeedProcessingBlock),
                        EnumerableCountValidationType.MaximumCount, MAX_NUMBER_OF_SPEED_PROCESSINGS),
                new GenericRule<Mpc4g2SilDevice, Mpc4g2Device>(ValidationResultLevel.ActivationError, _ => Localization.Packages.Vm600.Mpc4g2.Mpc4g2SilCannotCreateSpeedProcessingBecauseAlreadyExistingAuxiliary,
                        d => d, (d, _) => !d.Channels.Any(c => c.Object?.ProcessingBlock is Mpc4g2SilSpeedProcessingBlock) || !d.GetInputChannels<IMpc4g2QuasiStaticInputChannel>().Any()),
                new IsNotNullValidationRule<Mpc4g2SilDevice, Mpc4g2FaultRelay>(ValidationResultLevel.ActivationError, d => d.FaultRelay, _ => Localization.Packages.Vm600.Base.FaultRelayMustBeConfiguredInMpc4Sil),
                new EqualsConstantValidationRule<Mpc4g2SilDevice, bool>(ValidationResultLevel.ActivationError, d => d.FaultRelay.IsDisabled, false, _ => Localization.Packages.Vm600.Base.FaultRelayMustBeActiveInMpc4Sil, d => d.FaultRelay != null),

                new StringLengthValidationRule<Mpc4g2SilDevice>(ValidationResultLevel.ActivationError, d => d.Ioc4SerialNumber, 0, 100),
                new StringEmptyValidationRule<Mpc4g2SilDevice>(ValidationResultLevel.ActivationError, d => d.Ioc4SerialNumber),
                new EqualsValidationRule<Mpc4g2SilDevice, string>(ValidationResultLevel.ActivationError, d => d.Ioc4SerialNumber, d => d.Ioc4SerialNumber.ToUpper(), _ => "This serial number must contain only upper case letters.", device => !String.IsNullOrWhiteSpace(device.Ioc4SerialNumber)),

                new GenericRule<Mpc4g2SilDevice, Mpc4g2Device>(ValidationResultLevel.Warning, _ => Localization.Packages.Vm600.Base.Mpc4g2SilWatchRlc16StatusDisabled,
                    d => d, (d, _)=> d.RequireRedLineAndStatusLine),
                new GenericRule<Mpc4g2SilDevice, bool>(ValidationResultLevel.ActivationError, _ => Localization.Packages.Vm600.Base.Mpc4g2SilCanOnlyBeUsedInRlc16LogicalFuncViaRawBus,
                    d => AreRlc16LogicalFunctionConnectionUsagesValid(d), (device, result)=> result),
            };

            return new ValidationRuleSet(GetType(), rules, baseRules);
        }

        protected override void GetDevices(List<DeviceType> devices)
        {
            // The SIL type is added only if it is not already in the list, so repeated calls leave
            // a single entry.
            if (!devices.Contains(GlobalProvider.Mpc4g2SilDeviceType))
            {
                devices.Add(GlobalProvider.Mpc4g2SilDeviceType);
            }
        }

        /// <summary>
        /// Accepts a single channel whose processing block supports the SIL device. If the target
        /// slot belongs to a dual-channel group, the dual processing block of that group decides
        /// whether the paste is allowed.
        /// </summary>
        protected override bool CanPasteSingleChannel(ISlot slot, IConfigurationNode configurationNode)
        {
            var singleChannel = configurationNode as Mpc4g2SingleChannel;

            if (singleChannel == null)
            {
                return false;
            }

            if (!singleChannel.ProcessingBlock.IsInvolvedInDevice(GlobalProvider.Mpc4g2SilDeviceType))
            {
                return false;
            }

            var index = slot.Index;

            // A slot with no group slots, or a slot whose group slots hold no dual channel with a
            // dual processing block, accepts the channel without further checks.
            if (!Channels.Descriptor.TryGetGroupSlotIndexes(index,
                                                            out var dualChannelIndexes,
                                                            false))
            {
                return true;
            }

            // Only the first group slot holding a dual channel with a dual processing block is
            // consulted, and its answer is returned at once.
            foreach (var dualChannelIndex in dualChannelIndexes)
            {
                var dualChannel = (Channels[dualChannelIndex]?.Object as Mpc4g2DualChannel);

                if (dualChannel is Mpc4g2DualChannel)
                {
                    if (dualChannel.ProcessingBlock is Mpc4g2DualProcessingBlock processingBlock)
                    {
                        return processingBlock.CanPasteChannel(slot, singleChannel);
                    }
                }
            }

            return true;
        }

        protected override bool CanPasteMultiChannel(ISlot slot, IMultiChannel multiChannel)
        {
            // The base checks must pass, and the multi-channel's processing block must support the
            // SIL device type.
            return base.CanPasteMultiChannel(slot, multiChannel) && multiChannel.ProcessingBlock.IsInvolvedInDevice(GlobalProvider.Mpc4g2SilDeviceType);
        }

        /// <summary>
        /// Shared by both constructors. It appends entities to this instance, so calling it twice
        /// would register every entity twice.
        /// </summary>
        private void Initialize()
        {
            AddStatusEntities();

            AddCommandEntities();

            AddEventEntities();
        }

        private void AddCommandEntities()
        {
            // Registers four device-level commands: two boolean, one byte and one with no payload.
            _commandEntities.AddRange(new ICommandEntity[]
            {
                new BooleanCommandEntity(this, Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus),
                new ByteCommandEntity(this, Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus),
                new BooleanCommandEntity(this, Mpc4g2CommandDefinitionsProvider.AlarmResetStatus),
                new EmptyCommandEntity(this, Mpc4g2CommandDefinitionsProvider.CardLock)
            });
        }

        private void AddStatusEntities()
        {
            // The six status entries all describe configuration protection and the configuration
            // signature.
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ProtectionConfigurationStatus, this));
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureValidity, this));
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureCrc, this));
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureTime, this));
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorName, this));
            this.AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorPcId, this));
        }

        private void AddEventEntities()
        {
            // The only event entity is the system-generated config-signed event.
            this.AddEventEntity(new LantariaSystemGeneratedEventEntity(Mpc4g2EventDefinitionsProvider.ConfigSigned, this));
        }

        /// <summary>
        /// Returns false when any non-raw bus connection between this device's slot and an RLC16
        /// device has a relay source whose input is an RLC16 logical function. Otherwise it returns
        /// true, including when no such connection exists.
        /// </summary>
        private static bool AreRlc16LogicalFunctionConnectionUsagesValid(Mpc4g2SilDevice device)
        {
            // Only bus-type connections that have an RLC16 device on either end and run over a bus
            // other than the raw bus are examined.
            var mpc4V2UsedConnections = device.Rack.SystemBusUsage.GetDevicesConnections(device.SlotNumber).Where(c => c.ConnectionType == Common.Configuration.Bus.Descriptors.ConnectionType.Bus &&
        (c.ConnectionA.DeviceInputOutputIdentifier.Device is global::ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Rlc16Device || c.ConnectionB.DeviceInputOutputIdentifier.Device is global::ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Rlc16Device) &&
        c.SystemBusLineUsage.Descriptor.BusDescriptor.BusType != Common.Configuration.Bus.Descriptors.BusType.RawBus);

            foreach (var usedConnection in mpc4V2UsedConnections)
            {
                // Connections for which no relay source can be found are skipped and do not affect
                // the result.
                if (global::ch.AlraBex.Lantaria.Vm600.Bus.Vm600BusAgent.TryFindRelaySource(usedConnection, out var rlcRelay, out var rlcLogicalFunctions))
                {
                    if (rlcRelay?.Input is global::ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities.Rlc16LogicalFunctionBooleanEntity)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion -------------------------------------------------------------
    }
}
