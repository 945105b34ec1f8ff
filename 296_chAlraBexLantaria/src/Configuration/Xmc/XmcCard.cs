/*
 * Models one card in a VM600 rack as a configuration node: its input channels, a list of
 * user-added processing blocks, two fixed voltage and temperature blocks, static-data buffer
 * lengths, an update rate and how the card is managed. Child listing, entity and block collection,
 * cloning and reference removal all walk the same members: InputChannels, ProcessingBlocks,
 * VoltageProcessingBlock and TemperatureProcessingBlock. ManagedBy is not stored on the card; it
 * is derived from whichever card manager in the rack lists this card, and ManagedByMode and
 * ManagedBy keep each other consistent through their setters. The static constructor builds the
 * persistence definition, which writes the mode's backing field directly. ValidateNode produces
 * warnings for block counts, buffer sizes, connection settings, management and update rate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Xmc;
using CheckState = ch.AlraBex.Lantaria.Common.Configuration.CheckState;
using ConfigurationNode = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNode;
using DeviceType = ch.AlraBex.Lantaria.DeviceType;
using LogicalOperation = ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes.LogicalOperation;
using LantariaGenericStateEntity = ch.AlraBex.Lantaria.Common.Configuration.Items.States.LantariaGenericStateEntity;
using LantariaSystemGeneratedEventEntity = ch.AlraBex.Lantaria.Common.Configuration.Items.Events.LantariaSystemGeneratedEventEntity;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    [UniqueValidationClass(nameof(XmcCard.Rack), "Name", false, false, "5e4bba34-d7a7-467f-a1ed-a4b8eb4bc454",
        Level = ValidationResultLevel.ActivationError)]
    public abstract partial class XmcCard : VM600EthernetCard, IXmcCard, IVm600ManageableCard
    {
        #region Fields

        /// <summary>
        /// Backing field for ManagedByMode. The persistence definition reads and writes it
        /// directly, so loading a value skips the setter's clearing of ManagedBy.
        /// </summary>
        private Vm600ManagedByMode _managedByMode;

        /// <summary>
        /// Total static-data buffer size in slots: the 100 ms buffer counted in 0.1 s steps plus
        /// the 1 s buffer counted in seconds. With the defaults, 60 / 0.1 + 540 = 600 + 540 = 1140,
        /// which equals STATIC_DATA_MAXIMUM_AVAILABLE_BUFFER_LENGTH. The cast to int truncates any
        /// fraction.
        /// </summary>
        protected int StaticDataTotalBufferLength =>
            (int)(StaticData100MsBufferLength.TotalSeconds / 0.1 + StaticData1SBufferLength.TotalSeconds);


        /// <summary>
        /// Default for StaticData100MsBufferLength, applied by SetDefaultValues.
        /// </summary>
        public static readonly TimeSpan STATIC_DATA_100MS_BUFFER_LENGTH = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Default for StaticData1SBufferLength, applied by SetDefaultValues.
        /// </summary>
        public static readonly TimeSpan STATIC_DATA_1S_BUFFER_LENGTH = TimeSpan.FromSeconds(540);
        /// <summary>
        /// Lower bound checked in ValidateNode. A 100 ms buffer shorter than 10 s yields a warning.
        /// </summary>
        private static readonly TimeSpan _staticData100MsBufferMinLength = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Upper bound, in slots, that ValidateNode applies to StaticDataTotalBufferLength.
        /// </summary>
        public const int STATIC_DATA_MAXIMUM_AVAILABLE_BUFFER_LENGTH = 1140;
        public const int DYNAMIC_DATA_MAXIMUM_AVAILABLE_BUFFER_LENGTH = 42;

        /// <summary>
        /// Slots removed from the usable set by GetUsableSlotNumbers for every rack type except
        /// Demo.
        /// </summary>
        private static readonly int[] _unusableSlotNumbers = { 0, 1, 2 };

        #endregion

        #region Properties

        /// <summary>
        /// List of supported update rates for the XMC card.
        /// </summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            // Builds a new array on each get, so changing a returned array does not affect later
            // results. The values run in ascending order from 100 ms to 1 min.
            get
            {
                return new[]
                {
                    TimeSpan.FromMilliseconds(100),
                    TimeSpan.FromMilliseconds(200),
                    TimeSpan.FromMilliseconds(500),
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(5),
                    TimeSpan.FromSeconds(10),
                    TimeSpan.FromSeconds(20),
                    TimeSpan.FromSeconds(30),
                    TimeSpan.FromMinutes(1)
                };
            }
        }

        /// <summary>
        /// Set to 1 s by SetDefaultValues. ValidateNode warns unless it equals one of
        /// SupportedUpdateRates.
        /// </summary>
        public TimeSpan StandardUpdateRate { get; set; }

        /// <summary>
        /// Returns the static definition built in the static constructor, so every instance shares
        /// one element definition.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Counting rules for the channels: an information result when there are no channels,
        /// warnings above 4 tacho or 16 dynamic channels, plus a license-based channel count check.
        /// </summary>
        [CountValidation(LogicalOperation.More, 0, "5D37426C-E04B-4415-BE89-109AEBFCD63C",
            ValidationResultLevel.Information)]
        [CountValidation(LogicalOperation.LessOrEqual, 4, typeof(XmcTachoInputChannel),
            "C6766186-7606-42a4-B8E7-45B11AC5EF94", ValidationResultLevel.Warning)]
        [CountValidation(LogicalOperation.LessOrEqual, 16, typeof(XmcDynamicInputChannel),
            "5CE83EE4-3DF0-4638-8A3B-49B5166EA888", ValidationResultLevel.Warning)]
        [LicenseChannelCountValidation("F6F2E170-C071-429b-8267-A5A73B24C307")]
        public ItemCollection<XmcInputChannel> InputChannels
        {
            // Values are stored through the base class's GetValue/SetValue under the property
            // name, not in a field of this class.
            get => GetValue<ItemCollection<XmcInputChannel>>(nameof(InputChannels));
            set => SetValue(value, nameof(InputChannels));
        }

        /// <summary>
        /// User-added blocks only. The voltage and temperature blocks are held separately, and
        /// AddChild assigns each new block a SortIndex before it joins this collection.
        /// </summary>
        public ItemCollection<XmcProcessingBlock> ProcessingBlocks
        {
            get => GetValue<ItemCollection<XmcProcessingBlock>>(nameof(ProcessingBlocks));
            set => SetValue(value, nameof(ProcessingBlocks));
        }

        /// <summary>
        /// Fixed block created by the parameterless constructor. It stays null after the Guid
        /// constructor until it is assigned, which is why other members check it for null.
        /// </summary>
        public XmcVoltageProcessingBlock VoltageProcessingBlock
        {
            get => GetValue<XmcVoltageProcessingBlock>(nameof(VoltageProcessingBlock));
            set => SetValue(value, nameof(VoltageProcessingBlock));
        }

        /// <summary>
        /// Fixed block created by the parameterless constructor. It is null after the Guid
        /// constructor until assigned, hence the null checks elsewhere.
        /// </summary>
        public XmcTemperatureProcessingBlock TemperatureProcessingBlock
        {
            get => GetValue<XmcTemperatureProcessingBlock>(nameof(TemperatureProcessingBlock));
            set => SetValue(value, nameof(TemperatureProcessingBlock));
        }

        /// <summary>
        /// Aggregates the states of the user-added blocks only; the voltage and temperature blocks
        /// do not count. Any PartCheck block gives PartCheck. Otherwise all Checked gives Checked,
        /// all NotChecked gives NotChecked, and a mix gives PartCheck. An empty list gives Checked.
        /// </summary>
        public CheckState CheckState
        {
            get
            {
                bool atLeastone1 = false;
                bool atLeastone2 = false;
                foreach (XmcProcessingBlock processingBlock in ProcessingBlocks)
                {
                    // A single partly checked block settles the result, so the loop exits early.
                    if (processingBlock.CheckState == CheckState.PartCheck)
                    {
                        return CheckState.PartCheck;
                    }

                    // The two flags record whether at least one NotChecked block and at least one
                    // Checked block were seen.
                    atLeastone1 |= processingBlock.CheckState == CheckState.NotChecked;
                    atLeastone2 |= processingBlock.CheckState == CheckState.Checked;
                }

                // No NotChecked block was seen. This also covers an empty ProcessingBlocks, which
                // therefore reports Checked.
                if (!atLeastone1)
                {
                    return CheckState.Checked;
                }

                // Blocks were seen, but none of them was Checked, so all were NotChecked.
                if (!atLeastone2)
                {
                    return CheckState.NotChecked;
                }

                // Both kinds were seen, for example one Checked block and one NotChecked block.
                return CheckState.PartCheck;
            }
        }

        /// <summary>
        /// A warning is raised unless the value is a whole multiple of one second.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:01.000", ValidationResultLevel.Warning)]
        public TimeSpan StaticData100MsBufferLength { get; set; }

        /// <summary>
        /// Whole-second multiples only, otherwise a warning. ValidateNode also warns if this value
        /// is negative.
        /// </summary>
        [TimeSpanMultipleOfValidation("00:00:01.000", ValidationResultLevel.Warning)]
        public TimeSpan StaticData1SBufferLength { get; set; }

        /// <summary>
        /// Represents how the card is managed in the rack.
        /// </summary>
        public Vm600ManagedByMode ManagedByMode
        {
            // Returns the stored mode. ManagedBy is not consulted here.
            get => _managedByMode;
            // Any mode other than OtherCardInRack clears ManagedBy, which removes this card from
            // every manager's ManagedCards in the rack. While Rack is null, clearing it has no
            // effect.
            set
            {
                _managedByMode = value;
                if (_managedByMode != Vm600ManagedByMode.OtherCardInRack)
                {
                    ManagedBy = null;
                }
            }
        }

        /// <summary>
        /// Indicates which card manages the current card.
        /// Only used when <see cref="ManagedByMode"/> is <see cref="Vm600ManagedByMode.OtherCardInRack"/>.
        /// </summary>
        public IVm600CardManager ManagedBy
        {
            // Scans the rack for card managers listing this card. The result is null without a
            // rack, without cards or without a match. SingleOrDefault throws if two managers both
            // list the card.
            get
            {
                return Rack?.Cards?.OfType<IVm600CardManager>()
                    .SingleOrDefault(c => c.ManagedCards.Contains(this));
            }
            // The setter removes this card from every manager except the new value, then adds the
            // card to the new value and switches the mode to OtherCardInRack. Setting null
            // detaches the card from all managers but leaves ManagedByMode unchanged.
            set
            {
                IEnumerable<IVm600CardManager> managersContainingCurrentCard =
                    Rack?.Cards?.OfType<IVm600CardManager>().Where(c => c.ManagedCards.Contains(this));
                // The sequence is null when Rack or Rack.Cards is null, and then there is nothing
                // to detach.
                if (managersContainingCurrentCard != null)
                {
                    foreach (IVm600CardManager cardManager in managersContainingCurrentCard)
                    {
                        // Leaves the card in place when the new manager already lists it, so a
                        // repeated assignment does not remove and re-add it.
                        if (!cardManager.Equals(value))
                        {
                            cardManager.ManagedCards.Remove(this);
                        }
                    }
                }

                // Only a non-null manager needs the card in its list and the mode change.
                if (value != null)
                {
                    // The check prevents a duplicate entry in the manager's ManagedCards.
                    if (!value.ManagedCards.Contains(this))
                    {
                        value.ManagedCards.Add(this);
                    }

                    // Uses the mode setter. With OtherCardInRack it does not clear ManagedBy
                    // again, so the two setters do not loop.
                    ManagedByMode = Vm600ManagedByMode.OtherCardInRack;
                }
            }
        }

        /// <summary>
        /// Validated for presence only while some manager lists this card.
        /// </summary>
        public IPAddress ManagementIpAddress { get; set; }

        /// <summary>
        /// Optional second address, where empty means unset. It is validated and reported as a used
        /// address only in HostNameOrIpAddress connection mode.
        /// </summary>
        public string HostNameOrAddress2 { get; set; } = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// The collections must exist first because the rest of construction and later access use
        /// them. SetDefaultValues sets ManagedByMode through its setter, which is harmless here
        /// because Rack is not yet set.
        /// </summary>
        protected XmcCard()
        {
            InitializeCollections();
            SetDefaultValues();
            CreateStateEntities();
            VoltageProcessingBlock = new XmcVoltageProcessingBlock();
            TemperatureProcessingBlock = new XmcTemperatureProcessingBlock();
        }

        /// <summary>
        /// Creates only empty collections: no defaults, no state entities and no voltage or
        /// temperature block. Those values keep their type defaults until something assigns them.
        /// </summary>
        protected XmcCard(Guid id) : base(id)
        {
            InitializeCollections();
        }

        #endregion

        #region Overrides of ConfigurationNode

        /// <summary>
        /// Counted by channel type on each call. The other input, relay and output counts below
        /// have no initializer and stay 0.
        /// </summary>
        public override int NumberOfDynamicInput => InputChannels.Count(c => c is XmcDynamicInputChannel);
        public override int NumberOfPoweredDynamicInput { get; }
        public override int NumberOfDcInput { get; }
        public override int NumberOfPoweredDcInput { get; }
        /// <summary>
        /// Counted by channel type on each call, like the dynamic input count.
        /// </summary>
        public override int NumberOfTachoInput => InputChannels.Count(c => c is XmcTachoInputChannel);
        public override int NumberOfPoweredTachoInput { get; }
        public override int NumberOfRelays { get; }
        public override int NumberOfDcOutputs { get; }


        /// <summary>
        /// Fixed consumption figures for the card itself. The per-input, per-relay and per-output
        /// consumptions below are default-constructed.
        /// </summary>
        public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption
            (2.7f, 0.00795f, 25f,
                0.65f, 0.00089f, 25f,
                0.32f, 0.00060f, 25f);

        public override CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption();
        public override CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();
        public override CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();
        public override CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();
        public override CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

        /// <summary>
        /// Filters the channel collection by type, so asking for a base channel type returns every
        /// channel of that type.
        /// </summary>
        public override IEnumerable<T> GetInputChannels<T>()
        {
            return InputChannels.OfType<T>();
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. User-added blocks come first, then the
        /// voltage block, then the temperature block, each only if it has type TProcessingBlock and
        /// the filter passes or is null.
        /// </summary>
        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list,
            Func<TProcessingBlock, bool> filter)
        {
            list.AddRange(filter != null
                ? ProcessingBlocks.OfType<TProcessingBlock>().Where(filter)
                : ProcessingBlocks.OfType<TProcessingBlock>());
            // The type pattern also fails on null, so a card built without fixed blocks adds
            // nothing here.
            if (VoltageProcessingBlock is TProcessingBlock voltage)
            {
                if (filter == null || filter(voltage))
                {
                    list.Add(voltage);
                }
            }

            if (TemperatureProcessingBlock is TProcessingBlock temperature)
            {
                if (filter == null || filter(temperature))
                {
                    list.Add(temperature);
                }
            }
        }


        /// <summary>
        /// Collects entities from every block into the shared dictionary. Input channels are not
        /// visited here.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            foreach (XmcProcessingBlock processingBlock in ProcessingBlocks)
            {
                processingBlock.GetEntities(entities);
            }

            VoltageProcessingBlock?.GetEntities(entities);
            TemperatureProcessingBlock?.GetEntities(entities);
        }

        /// <summary>
        /// Drops a channel or block that this card owns, matched by Id. It also falls back to
        /// Server mode when the removed node is the card's manager, then lets the base class handle
        /// its own references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove,
            List<ConfigurationNode> modifiedObjects)
        {
            bool changed = false;
            if (objToRemove is XmcInputChannel inputChannel &&
                InputChannels.Contains(objToRemove.Id))
            {
                InputChannels.Remove(inputChannel);
                changed = true;
            }

            if (objToRemove is XmcProcessingBlock processingBlock && ProcessingBlocks.Contains(objToRemove.Id))
            {
                ProcessingBlocks.Remove(processingBlock);

                changed = true;
            }

            // The card is recorded at most once for a collection change, however many collections
            // changed.
            if (changed && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }

            // ManagedBy is recomputed from the rack here, before the base removal runs. Setting
            // Server mode then clears the manager link through the setter.
            if (objToRemove == ManagedBy)
            {
                ManagedByMode = Vm600ManagedByMode.Server;
                // Added without a Contains check, so the card can be listed twice if a collection
                // also changed.
                modifiedObjects.Add(this);
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Gives a processing block the next SortIndex and appends it. Every other node type,
        /// including input channels, goes to the base class.
        /// </summary>
        public override bool AddChild(ConfigurationNode childObj)
        {
            if (childObj is XmcProcessingBlock processingBlock)
            {
                // Starting at -1 makes the first block on an empty card get index 0.
                int maxSortIndex = -1;
                if (ProcessingBlocks.Count > 0)
                {
                    maxSortIndex = ProcessingBlocks.Select(pb => pb.SortIndex).Max();
                }

                // The new index is one above the current maximum. Existing indexes 0, 3 and 5 give
                // 6; gaps are not filled.
                maxSortIndex++;
                processingBlock.SortIndex = maxSortIndex;
                ProcessingBlocks.Add(processingBlock);
                return true;
            }

            return base.AddChild(childObj);
        }

        /// <summary>
        /// Base children come first, then channels, user-added blocks, the voltage block and the
        /// temperature block, in that order.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            foreach (XmcInputChannel inputChannel in InputChannels)
            {
                children.Add(inputChannel);
            }

            foreach (XmcProcessingBlock processingBlock in ProcessingBlocks)
            {
                children.Add(processingBlock);
            }

            if (VoltageProcessingBlock != null)
            {
                children.Add(VoltageProcessingBlock);
            }

            if (TemperatureProcessingBlock != null)
            {
                children.Add(TemperatureProcessingBlock);
            }
        }

        /// <summary>
        /// Adds this card's device type only if it is not already in the shared list, so several
        /// cards of one type produce a single entry.
        /// </summary>
        protected override void GetDevices(List<DeviceType> devices)
        {
            if (!devices.Contains(DeviceType))
            {
                devices.Add(DeviceType);
            }
        }

        /// <summary>
        /// True when this card's DeviceType is among the arguments. With no arguments it is false.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(DeviceType);
        }

        /// <summary>
        /// The base copy runs first. Scalar settings are then copied, and owned blocks and channels
        /// are cloned through cloneManager. Clones are appended to the existing collections rather
        /// than replacing them.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is XmcCard sourceCard)
            {
                StaticData100MsBufferLength = sourceCard.StaticData100MsBufferLength;
                StaticData1SBufferLength = sourceCard.StaticData1SBufferLength;
                // Goes through the setter, so a mode other than OtherCardInRack also clears
                // ManagedBy for this card in its rack.
                ManagedByMode = sourceCard.ManagedByMode;
                HostNameOrAddress2 = sourceCard.HostNameOrAddress2;
                StandardUpdateRate = sourceCard.StandardUpdateRate;

                // When the source has no temperature block, the target keeps whatever block it
                // already holds.
                if (sourceCard.TemperatureProcessingBlock != null)
                {
                    TemperatureProcessingBlock =
                        cloneManager.GetClone(sourceCard.TemperatureProcessingBlock);
                }

                // Same rule for the voltage block: a null source block leaves the target's block
                // as it is.
                if (sourceCard.VoltageProcessingBlock != null)
                {
                    VoltageProcessingBlock = cloneManager.GetClone(sourceCard.VoltageProcessingBlock);
                }

                foreach (XmcInputChannel inputChannel in sourceCard.InputChannels)
                {
                    InputChannels.Add(cloneManager.GetClone(inputChannel));
                }

                foreach (XmcProcessingBlock processingBlock in sourceCard.ProcessingBlocks)
                {
                    ProcessingBlocks.Add(cloneManager.GetClone(processingBlock));
                }
            }
        }

        /// <summary>
        /// After the base checks, this adds warnings for block counts, buffer sizes,
        /// connection-mode settings, management settings and the update rate. The local function at
        /// the end supplies every used address in the configuration.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Counts, across every XmcCard in every VM600 rack of the root, the active dynamic
            // blocks whose direct-processing waveform exists and is not disabled. The limit of 16
            // therefore applies to the whole configuration, not to this card alone.
            this.ValidateProperty(
                m => m.Root.HardwareDevices.OfType<Vm600Rack>().SelectMany(r => r.Cards.OfType<XmcCard>())
                    .SelectMany(c => c.GetProcessingBlocks<XmcDynamicProcessingBlock>())
                    .Where(b => b.IsActive && b.DirectProcessing?.Waveform != null &&
                                !b.DirectProcessing.Waveform.IsDisabled),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider.WrongAmountOfDirectDataChannelProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcDynamicProcessingBlock>(ComparisonOperator.LessOrEqual, 16),
                results);

            // At most 12 multi-channel blocks on this card that are not locally disabled.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<IXmcMultiChannelProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfMultiChannelProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, IXmcMultiChannelProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    12,
                    CountValidator<IXmcMultiChannelProcessingBlock>.IsNotLocalyDisabled),
                results);

            // At most 10 multi-channel blocks that actually run. A block counts when it is active
            // and is either an absolute dual-shaft block, or a relative one with at least one
            // active XmcSElteToEntity.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<IXmcMultiChannelProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfMultiChannelExecutedProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, IXmcMultiChannelProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    10,
                    p => p.IsActive && (p is XmcDualShaftAbsoluteProcessingBlock ||
                                        p is XmcDualShaftRelativeProcessingBlock prb &&
                                        prb.GetEntities<XmcSElteToEntity>().Count(e => e.Value.IsActive) > 0)),
                results);

            // At most 8 relative dual-shaft blocks that are not locally disabled.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcDualShaftRelativeProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfRelativeShaftProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcDualShaftRelativeProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    8,
                    CountValidator<XmcDualShaftRelativeProcessingBlock>.IsNotLocalyDisabled),
                results);

            // At most 8 absolute dual-shaft blocks that are not locally disabled.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcDualShaftAbsoluteProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfAbsoluteShaftProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcDualShaftAbsoluteProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    8,
                    CountValidator<XmcDualShaftAbsoluteProcessingBlock>.IsNotLocalyDisabled),
                results);

            // At most 16 dynamic blocks on this card that are not locally disabled.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfDynamicProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcDynamicProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    16,
                    CountValidator<XmcDynamicProcessingBlock>.IsNotLocalyDisabled),
                results);

            // At most 4 tacho blocks that are not locally disabled, matching the tacho channel
            // limit.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcTachoProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider.WrongAmountOfTachoProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcTachoProcessingBlock>(
                    ComparisonOperator.LessOrEqual,
                    4,
                    CountValidator<XmcTachoProcessingBlock>.IsNotLocalyDisabled),
                results);

            // At most 8 one-second spectral aggregation blocks that are not locally disabled.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcOneSecondSpectralDataAggregationProcessingBlock>(),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfOneSecondSpectralDataAggregationProcessingBlock,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcOneSecondSpectralDataAggregationProcessingBlock>(
                        ComparisonOperator.LessOrEqual,
                        8,
                        CountValidator<XmcOneSecondSpectralDataAggregationProcessingBlock>.IsNotLocalyDisabled),
                results);

            // Selects active absolute blocks where either the absolute block's spectrum, or the
            // relative block's spectrum if present, is active with more than 800 lines. Because &&
            // binds tighter than ||, each side of the || is a complete condition. The expected
            // count is 0. The card-level predicate passed in tests whether more than four absolute
            // blocks are active.
            this.ValidateProperty(
                m => m.ProcessingBlocks.OfType<XmcDualShaftAbsoluteProcessingBlock>()
                    .Where(p => p.IsActive && p.AbsoluteProcessingBlock != null &&
                                (p.AbsoluteProcessingBlock.PrincipalProcessing.Spectrum.IsActive &&
                                 p.AbsoluteProcessingBlock.PrincipalProcessing.Spectrum.LineCount > 800 ||
                                 p.RelativeProcessingBlock != null &&
                                 p.RelativeProcessingBlock.PrincipalProcessing.Spectrum.IsActive &&
                                 p.RelativeProcessingBlock.PrincipalProcessing.Spectrum.LineCount > 800)),
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider
                    .WrongAmountOfAbsoluteShaftProcessingBlockNumberOfLines,
                nameof(ProcessingBlocks),
                new CountValidator<XmcCard, XmcDualShaftAbsoluteProcessingBlock>(
                    ComparisonOperator.Equal,
                    0,
                    (XmcCard _) => ProcessingBlocks.OfType<XmcDualShaftAbsoluteProcessingBlock>().Count(p => p.IsActive) > 4),
                results);

            // The 100 ms buffer must be at least 10 s. This check passes an empty message string.
            this.ValidateProperty(
                pb => pb.StaticData100MsBufferLength,
                ValidationResultLevel.Warning,
                "",
                new ComparisonValidator<XmcCard, TimeSpan>(ComparisonOperator.GreaterOrEquals,
                    _staticData100MsBufferMinLength), results);

            // Compares ticks, so zero passes and only a negative 1 s buffer warns.
            this.ValidateProperty(
                c => c.StaticData1SBufferLength.Ticks,
                ValidationResultLevel.Warning,
                XmcValidationResultMessageProvider.StaticData1sBufferLengthMustBePositif,
                new ComparisonValidator<XmcCard, long>(ComparisonOperator.GreaterOrEquals, 0), results);

            // The slot total must not exceed 1140. For example, a 100 ms buffer of 120 s alone
            // gives 1200 slots and warns.
            this.ValidateProperty(
                c => c.StaticDataTotalBufferLength,
                ValidationResultLevel.Warning,
                new Guid("3A775246-5220-4ac8-8651-5A7E0854B2A1"),
                "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:RecordingLength",
                new ComparisonValidator<XmcCard, int>(ComparisonOperator.LessOrEqual,
                    STATIC_DATA_MAXIMUM_AVAILABLE_BUFFER_LENGTH), results);

            // Extra checks depend on the connection mode. Any mode other than these two adds none.
            switch (ConnectionMode)
            {
                case ConnectionMode.HostNameOrIpAddress:

                    // The second address is optional, so an empty value skips all three checks.
                    if (!string.IsNullOrEmpty(HostNameOrAddress2))
                    {
                        // Both patterns describe a dotted-decimal IPv4 address with four octets
                        // separated by dots.
                        this.ValidateProperty(
                            m => m.HostNameOrAddress2,
                            ValidationResultLevel.Warning,
                            LantariaValidationResultMessageProvider.WrongHostNameOrAddress,
                            "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:HostNameOrAddress",
                            new RegexValidator<XmcCard>(new[]
                            {
                                "^\\b(?:(?:2(?:[0-4][0-9]|5[0-5])|[0-1]?[0-9]?[0-9])\\.)\\b{3}(?:(?:2(?:[0-4][0-9]|5[0-5])|[0-1]?[0-9]?[0-9]))$",
                                "^(((1?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))\\.){3}((1?[0-9]?[0-9])|(2[0-4][0-9])|(25[0-5]))$"
                            }),
                            results);
                        // The second address must differ from the primary HostNameOrAddress.
                        this.ValidateProperty(
                            m => m.HostNameOrAddress2,
                            ValidationResultLevel.Warning,
                            LantariaValidationResultMessageProvider.SameHostNameOrIpAddress,
                            "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:HostNameOrAddress",
                            new ComparisonValidator<XmcCard, string>(ComparisonOperator.NotEqual,
                                HostNameOrAddress), results);
                        // The second address is checked against every host or IP address in use by
                        // any XmcCard in the configuration, as gathered by AllIpsGetter.
                        this.ValidateProperty(
                            AllIpsGetter,
                            ValidationResultLevel.Warning,
                            LantariaValidationResultMessageProvider.HostNameOrIpAddressNotUnique,
                            "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:HostNameOrAddress",
                            new UniqueInSequenceValidator<XmcCard, string, IEnumerable<string>>(
                                m => m.HostNameOrAddress2,
                                AllIpsGetter),
                            results);
                    }

                    break;

                case ConnectionMode.Serial:

                    // Serial numbers are compared among XmcCards of all VM600 racks, with a
                    // predicate on ManagedByMode being Server. This dereferences
                    // Rack.Configuration, so it expects the card to be in a rack.
                    this.ValidateProperty(
                        m => m.SerialNumber,
                        ValidationResultLevel.Warning,
                        new Guid("5b8ac99a-8e47-415a-baa7-b42992527244"),
                        "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:SerialNumber",
                        new UniqueValidator<XmcCard, string>(
                            _ => Rack.Configuration.HardwareDevices.OfType<Vm600Rack>().SelectMany(r => r.Cards).OfType<XmcCard>(),
                            c => c.ManagedByMode == Vm600ManagedByMode.Server),
                        results);

                    // Upper length bound of 100 characters, with a lower bound of 0.
                    this.ValidateProperty(
                        m => m.SerialNumber,
                        ValidationResultLevel.Warning,
                        new Guid("4cfcd576-29b3-481f-8924-34f6a7dac37a"),
                        "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:SerialNumber",
                        new StringLengthValidator<XmcCard>(0, 100),
                        results);

                    // Lower bound 1 together with the previous check means the serial number must
                    // be non-empty and at most 100 characters.
                    this.ValidateProperty(
                        m => m.SerialNumber,
                        ValidationResultLevel.Warning,
                        new Guid("fb4d3aa3-9938-4483-9120-591980b78e8f"),
                        "@ch.AlraBex.Lantaria.Configuration.Validation.LantariaValidationResultMessage:SerialNumber",
                        new StringLengthValidator<XmcCard>(1, 100),
                        results);


                    break;
            }

            // Runs only while some manager in the rack lists this card. Each ManagedBy read
            // rescans the rack.
            if (ManagedBy != null)
            {
                // Presence check on the management address, followed below by a second validator
                // on the same address.
                this.ValidateProperty(c => c.ManagementIpAddress,
                    ValidationResultLevel.Warning,
                    "@ch.AlraBex.Lantaria.Configuration.Vm600.CardValidationResultMessage:ManagementIpAddress",
                    new NotNullValidator<XmcCard, IPAddress>(),
                    results);
                this.ValidateProperty(c => c.ManagementIpAddress,
                    ValidationResultLevel.Warning,
                    "@ch.AlraBex.Lantaria.Configuration.Vm600.CardValidationResultMessage:ManagementIpAddress",
                    new ManagementIPAddressNotNullValidator<XmcCard, IPAddress>(),
                    results);
                // A disabled manager cannot manage this card, so an inactive ManagedBy warns.
                this.ValidateProperty(
                    c => c.ManagedBy.IsActive,
                    ValidationResultLevel.Warning,
                    LantariaValidationResultMessageProvider.CannotManageCardsIfDisabled,
                    "@ch.AlraBex.Lantaria.Configuration.Vm600.CardValidationResultMessage:ManagementIpAddress",
                    new ComparisonValidator<XmcCard, bool>(ComparisonOperator.NotEqual, false),
                    results);
            }

            // Checks the mode against ManagedBy, which covers OtherCardInRack mode set while no
            // manager lists the card.
            if (ManagedByMode == Vm600ManagedByMode.OtherCardInRack)
            {
                this.ValidateProperty(c => c.ManagedBy,
                    ValidationResultLevel.Warning,
                    "@ch.AlraBex.Lantaria.Configuration.Vm600.CardValidationResultMessage:ManagementIpAddress",
                    new ManagedByOtherCardInRackValidator<XmcCard, IVm600CardManager>(),
                    results);
            }

            // Check StandardUpdateRate is a value in SupportedUpdateRates
            this.ValidateProperty(c => c.StandardUpdateRate,
                ValidationResultLevel.Warning,
                "@ValidationResultMessage:XmcCard.StandardUpdateRate",
                new EnumerationValidator<XmcCard, TimeSpan>(SupportedUpdateRates),
                results);
            // Ends the method before the local function declared below it.
            return;

            // Gathers the used addresses of every XmcCard in every VM600 rack, including this
            // card. It returns an empty sequence when the card has no Root.
            IEnumerable<string> AllIpsGetter(XmcCard card)
            {
                if (card.Root != null)
                {
                    return card.Root.HardwareDevices.OfType<Vm600Rack>().SelectMany(r => r.Cards)
                        .OfType<XmcCard>()
                        .SelectMany(c => c.GetUsedHostOrIpAddresses());
                }

                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Except removes slots 0, 1 and 2 and any duplicates while keeping the rack's order. For
        /// example {0, 1, 2, 3, 4} gives {3, 4}. Demo racks keep every slot.
        /// </summary>
        protected override int[] GetUsableSlotNumbers(Vm600RackType rackType, int[] rackUsableSlotNumbers)
        {
            if (rackType != Vm600RackType.Demo)
            {
                return rackUsableSlotNumbers.Except(_unusableSlotNumbers).ToArray();
            }

            return rackUsableSlotNumbers;
        }

        /// <summary>
        /// Registers 16 system-generated events on top of the base ones: data acquisition not
        /// started, acquisition start and stop, configuration, firmware, pairing, NTP
        /// synchronisation, prelogging queue thresholds and IP reachability.
        /// </summary>
        protected override void AddEventEntities()
        {
            base.AddEventEntities();

            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                Lantaria.Configuration.Events.XnpEventDefinitionsProvider
                    .DataAcquisitionNotStartedDifferentConfigurations,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                Lantaria.Configuration.Events.XnpEventDefinitionsProvider
                    .DataAcquisitionNotStartedFirmwareTooOld,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                Lantaria.Configuration.Events.XnpEventDefinitionsProvider
                    .DataAcquisitionNotStartedFirmwareTooRecent,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.AcquisitionStarted,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.AcquisitionStopped,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.CardConfigurationFailed,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.CardConfigured,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.FirmwareStarted,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.Paired,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.NotPaired,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.SynchronizedWithNtpServer,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.NotSynchronizedWithNtpServer,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                EventDefinitionsProvider.DeviceDriverPreloggingQueueCapacityReached,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                EventDefinitionsProvider.DeviceDriverPreloggingQueueFreeThresholdReached,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.IpAddressNotAccessible,
                this));
            AddEventEntity(new LantariaSystemGeneratedEventEntity(
                XmcEventDefinitionsProvider.IpAddressAccessible,
                this));
        }

        /// <summary>
        /// Used by the uniqueness check in ValidateNode. It returns nothing unless the card
        /// connects by host name or IP address, and otherwise the base addresses plus the second
        /// address when it is set.
        /// </summary>
        protected override IEnumerable<string> GetUsedHostOrIpAddresses()
        {
            if (ConnectionMode != ConnectionMode.HostNameOrIpAddress)
            {
                return Enumerable.Empty<string>();
            }

            // Copies the base addresses into a new list so the second address can be appended.
            List<string> res = new List<string>(base.GetUsedHostOrIpAddresses());
            if (!string.IsNullOrEmpty(HostNameOrAddress2))
            {
                res.Add(HostNameOrAddress2);
            }

            return res;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called only by the parameterless constructor. The mode goes through its setter, which
        /// has no effect while Rack is null.
        /// </summary>
        private void SetDefaultValues()
        {
            StaticData100MsBufferLength = STATIC_DATA_100MS_BUFFER_LENGTH;
            StaticData1SBufferLength = STATIC_DATA_1S_BUFFER_LENGTH;
            ManagedByMode = Vm600ManagedByMode.Server;
            StandardUpdateRate = TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Replaces any existing collections with new empty ones. Both constructors call it first.
        /// </summary>
        private void InitializeCollections()
        {
            InputChannels = new ItemCollection<XmcInputChannel>();
            ProcessingBlocks = new ItemCollection<XmcProcessingBlock>();
        }

        /// <summary>
        /// Gives the card four state entities: acquisition, configuration, NTP and pairing. Only
        /// the parameterless constructor calls it.
        /// </summary>
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaGenericStateEntity(XmcStatesDefinitionProvider.AcquisitionState
                .Definition));
            StateEntities.Add(new LantariaGenericStateEntity(XmcStatesDefinitionProvider.ConfigurationState
                .Definition));
            StateEntities.Add(new LantariaGenericStateEntity(XmcStatesDefinitionProvider.NtpState.Definition));
            StateEntities.Add(new LantariaGenericStateEntity(XmcStatesDefinitionProvider.PairingState.Definition));
        }

        #region Static Constructor

        /// <summary>
        /// Describes each persisted member as a getter and setter pair. All are marked as owned,
        /// and the two collections pass true as well. ManagedByMode is read and written through
        /// _managedByMode, so loading skips the setter's side effects.
        /// </summary>
        static XmcCard()
        {
            IPropertyDefinition<XmcCard>[] properties =
            {
                new CollectionDefinition<XmcCard, XmcInputChannel>(nameof(InputChannels), m => m.InputChannels,
                    (m, v) => m.InputChannels.Add(v), (m, v) => m.InputChannels.Remove(v), true),
                new CollectionDefinition<XmcCard, XmcProcessingBlock>("ProcessingBlocks", m => m.ProcessingBlocks,
                    (m, v) => m.ProcessingBlocks.Add(v), (m, v) => m.ProcessingBlocks.Remove(v), true),
                new ObjectDefinition<XmcCard, XmcVoltageProcessingBlock>("VoltageProcessingBlock",
                    m => m.VoltageProcessingBlock, (m, v) => m.VoltageProcessingBlock = v, isOwned: true),
                new ObjectDefinition<XmcCard, XmcTemperatureProcessingBlock>("TemperatureProcessingBlock",
                    m => m.TemperatureProcessingBlock, (m, v) => m.TemperatureProcessingBlock = v, isOwned: true),
                new ObjectDefinition<XmcCard, TimeSpan>("StaticData100MsBufferLength",
                    m => m.StaticData100MsBufferLength, (m, v) => m.StaticData100MsBufferLength = v, isOwned: true),
                new ObjectDefinition<XmcCard, TimeSpan>("StaticData1SBufferLength",
                    m => m.StaticData1SBufferLength, (m, v) => m.StaticData1SBufferLength = v, isOwned: true),
                new ObjectDefinition<XmcCard, Vm600ManagedByMode>("ManagedByMode", m => m._managedByMode,
                    (m, v) => m._managedByMode = v, isOwned: true),
                new ObjectDefinition<XmcCard, IPAddress>("ManagementIpAddress",
                    m => m.ManagementIpAddress, (m, v) => m.ManagementIpAddress = v, isOwned: true),
                new ObjectDefinition<XmcCard, TimeSpan>("StandardUpdateRate",
                    m => m.StandardUpdateRate, (m, span) => m.StandardUpdateRate = span, isOwned: true),
                new ObjectDefinition<XmcCard, string>("HostNameOrAddress2",
                    m => m.HostNameOrAddress2, (m, v) => m.HostNameOrAddress2 = v, isOwned: true)
            };
            // Registers the definition under "Xmc" and chains it to VM600EthernetCard's
            // definition, so inherited members are described by the parent.
            PersistanceDefinition =
                new PersistedElementDefinition<XmcCard>("Xmc", properties,
                    VM600EthernetCard.PersistanceDefinition);
        }

        #endregion

        /// <summary>
        /// Explicit IXmcCard implementation that forwards to the base class's HostNameOrAddress.
        /// </summary>
        string IXmcCard.HostNameOrAddress
        {
            get => base.HostNameOrAddress;
            set => base.HostNameOrAddress = value;
        }

        /// <summary>
        /// Explicit IXmcCard implementation that forwards to the base class's ConnectionMode.
        /// </summary>
        ConnectionMode IXmcCard.ConnectionMode
        {
            get => base.ConnectionMode;
            set => base.ConnectionMode = value;
        }

        /// <summary>
        /// Assigned once in the static constructor and returned by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcCard> PersistanceDefinition;

        #endregion
    }
}
