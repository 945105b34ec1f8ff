/*
 * Defines the standard Mpc4g2 device configuration. It has a fixed layout of nine channel slots
 * and five relay slots, shared statically by every instance, plus the paste rules and accepted
 * update rates. The static constructor builds the slot descriptors and a map from single-channel
 * slots to the dual-channel slot covering them; the sorter and the single-channel paste check both
 * read that map. Constructors register status and command entities, and property-change handling
 * re-attaches the descriptors whenever a channel or relay collection is replaced. Input counts are
 * derived by scanning occupied channel slots by input-channel type.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Commands;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Status;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

using Mpc4g2 = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;
using RelaysText = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Relays;

[LocalizedDisplayName(typeof(Mpc4g2), "Mpc4g2Standard_Name")]
public class Mpc4g2StandardDevice : Mpc4g2Device
{
	/// <summary>
	/// Matches the four slots 0–3 of the dynamic range in the channel descriptor; the following
	/// constants match the ranges 4–5, 6–7 and 8 in the same way.
	/// </summary>
	private const int NUMBER_OF_DYNAMIC_CHANNEL = 4;

	private const int NUMBER_OF_AUXILIARY_CHANNEL = 2;

	private const int NUMBER_OF_DYNAMIC_DUAL_CHANNEL = 2;

	private const int NUMBER_OF_AUXILIARY_DUAL_CHANNEL = 1;

	/// <summary>
	/// Relay layout shared by all instances: slots 0–3 hold standard relays and slot 4 the fault
	/// relay.
	/// </summary>
	private static readonly FixedSizeCollectionDescriptor _relaysDescriptor;

	private static readonly FixedSizeCollectionDescriptor _channelsDescriptor;

	/// <summary>
	/// Maps each single-channel slot to the group slots covering it: 0 and 1 map to 6, 2 and 3 to
	/// 7, 4 and 5 to 8. Keys are single slots, values are group slots.
	/// </summary>
	private static readonly Dictionary<int, IEnumerable<int>> _singleSlotToGroupSlotIndexes;

	/// <summary>
	/// Filled by AddCommandEntities through Initialize, which each constructor calls exactly once.
	/// </summary>
	private readonly List<ICommandEntity> _commandEntities = new List<ICommandEntity>();

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice;

	public override NetworkNodeServiceType MainServiceType => Mpc4g2StandardNetworkNode.MainServiceType;

	public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption(2.5f, 0.008f, 25f, 0.2f, 0.0025f, 25f, 0.2f, 0.0025f, 25f);

	public override CurrentConsumption ConsumptionPerDynamicInput { get; } = new CurrentConsumption(0.2f, 0f, 25f, 0f, 0f, 25f, 0f, 0f, 25f);

	public override CurrentConsumption ConsumptionPerDcInput { get; } = new CurrentConsumption();

	public override CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption(0.2f, 0f, 25f, 0f, 0f, 25f, 0f, 0f, 25f);

	public override CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

	public override CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption(0f, 0f, 25f, 0.020833334f, 0f, 25f, 0f, 0f, 25f);

	public override DeviceType DeviceType => GlobalProvider.Mpc4g2StandardDeviceType;

	/// <summary>
	/// Being expression-bodied, every read builds a fresh array, so callers cannot alter the list
	/// that validation compares against.
	/// </summary>
	public static TimeSpan[] SupportedUpdateRates => new TimeSpan[10]
	{
		TimeSpan.FromMilliseconds(100.0),
		TimeSpan.FromMilliseconds(200.0),
		TimeSpan.FromMilliseconds(500.0),
		TimeSpan.FromSeconds(1.0),
		TimeSpan.FromSeconds(2.0),
		TimeSpan.FromSeconds(5.0),
		TimeSpan.FromSeconds(10.0),
		TimeSpan.FromSeconds(20.0),
		TimeSpan.FromSeconds(30.0),
		TimeSpan.FromMinutes(1.0)
	};

	/// <summary>
	/// Assigned in the static constructor; it adds no properties of its own and chains to the base
	/// device definition.
	/// </summary>
	public static readonly PersistedElementDefinition<Mpc4g2StandardDevice> PersistanceDefinition;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override Guid NetworkNodeIdentifier => Mpc4g2StandardNetworkNodeProvider.Identifier;

	public override IEnumerable<ICommandEntity> CommandEntities => _commandEntities.AsEnumerable();

	/// <summary>
	/// Only single channels are counted, so a dual channel in slots 6–8 adds nothing even when its
	/// slot is occupied.
	/// </summary>
	public override int NumberOfDynamicInput => Channels.Count((Slot<Mpc4g2Channel> c) => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel { InputChannel: Mpc4g2DynamicInputChannel });

	/// <summary>
	/// An input counts as powered when its SensorPowerSupply is set.
	/// </summary>
	public override int NumberOfPoweredDynamicInput => Channels.Count((Slot<Mpc4g2Channel> c) => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel { InputChannel: Mpc4g2DynamicInputChannel inputChannel } && inputChannel.SensorPowerSupply != null);

	public override int NumberOfDcInput => Channels.Count((Slot<Mpc4g2Channel> c) => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel { InputChannel: Mpc4g2AuxiliaryInputChannel });

	/// <summary>
	/// Auxiliary (DC) inputs are never reported as powered on this device.
	/// </summary>
	public override int NumberOfPoweredDcInput => 0;

	public override int NumberOfTachoInput => Channels.Count((Slot<Mpc4g2Channel> c) => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel { InputChannel: Mpc4g2TachoInputChannel });

	public override int NumberOfPoweredTachoInput => Channels.Count((Slot<Mpc4g2Channel> c) => !c.IsSlotEmpty && c.Object is Mpc4g2SingleChannel { InputChannel: Mpc4g2TachoInputChannel inputChannel } && inputChannel.SensorPowerSupply != null);

	static Mpc4g2StandardDevice()
	{
		// One group-slot array per single slot; slots 0 and 1 each get {6}, and so on, as
		// assembled below.
		int[] value = new int[1] { 6 };
		int[] value2 = new int[1] { 6 };
		int[] value3 = new int[1] { 7 };
		int[] value4 = new int[1] { 7 };
		int[] value5 = new int[1] { 8 };
		int[] value6 = new int[1] { 8 };
		Dictionary<int, IEnumerable<int>> obj = new Dictionary<int, IEnumerable<int>>
		{
			{ 0, value },
			{ 1, value2 },
			{ 2, value3 },
			{ 3, value4 },
			{ 4, value5 },
			{ 5, value6 }
		};
		_singleSlotToGroupSlotIndexes = obj;
		// The factory goes through the Guid constructor, which builds no collections of its own.
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDevice>("Mpc4g2Standard", new IPropertyDefinition<Mpc4g2StandardDevice>[0], (Guid id) => new Mpc4g2StandardDevice(id), Mpc4g2Device.PersistanceDefinition);
		// Default relay names format index + 1, so slot 0 gets number 1; slot 4 always uses the
		// fixed fault-relay name.
		_relaysDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[2]
		{
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, 3), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardRelay, (int i) => string.Format(RelaysText.RelayDefaultName, i + 1))),
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(4, 4), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FaultRelay, (int _) => RelaysText.FaultRelay_Name))
		}, RelaysText.Name, new Uri("/Standard/Vm600/images/relay-add-16.bmp", UriKind.Relative));
		// Passing the single-to-group map and the sorter links slots 6–8 to their singles. The
		// auxiliary dual name adds 2 beyond i + 1, unlike the other formatters.
		_channelsDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[4]
		{
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, 3), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicChannel, (int i) => string.Format(Mpc4g2.Mpc4g2MainChannelDefault_Name, i + 1), (int i) => string.Format(Mpc4g2.Mpc4g2MainChannelDefault_ShortName, i + 1), Mpc4g2.Mpc4g2MainChannelType_ShortName)),
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(4, 5), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel, (int i) => string.Format(Mpc4g2.Mpc4g2AuxiliaryChannelDefault_Name, i + 1), (int i) => string.Format(Mpc4g2.Mpc4g2AuxiliaryChannelDefault_ShortName, i + 1), Mpc4g2.Mpc4g2AuxiliaryChannelType_ShortName)),
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(6, 7), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicDualChannel, (int i) => string.Format(Mpc4g2.Mpc4g2DualChannelDefault_Name, i + 1))),
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(8, 8), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryDualChannel, (int i) => string.Format(Mpc4g2.Mpc4g2AuxiliaryDualChannelDefault_Name, i + 1 + 2)))
		}, Mpc4g2.Mpc4g2Channels_Name, new Uri("/Standard/Vm600/images/input-add-16.bmp", UriKind.Relative), _singleSlotToGroupSlotIndexes, new ChannelSlotSorter());
	}

	public Mpc4g2StandardDevice()
	{
		// Collections are created before Initialize and before the fault relay is placed, since
		// slot 4 must exist for that assignment.
		base.Channels = new SlotCollection<Mpc4g2Channel>(_channelsDescriptor);
		base.Relays = new SlotCollection<IMpc4g2Relay>(_relaysDescriptor);
		Initialize();
		base.IsAutoNaming = true;
		// Pre-fills slot 4 with an enabled fault relay, matching the fault-relay range of the
		// relay descriptor.
		base.Relays[4].Object = new Mpc4g2FaultRelay
		{
			IsAutoNaming = true,
			IsDisabled = false
		};
	}

	/// <summary>
	/// Creates no collections; any Channels or Relays set afterwards gets its descriptor in
	/// HandleAfterNewValueSet.
	/// </summary>
	internal Mpc4g2StandardDevice(Guid id)
		: base(id)
	{
		Initialize();
	}

	public override string GetDefaultName()
	{
		// With a slot at index 3 the result is the localized name followed by " #3"; the ?? only
		// takes effect when there is no slot and the resource is null.
		return ((Slot == null) ? Mpc4g2.Mpc4g2Standard_Name : $"{Mpc4g2.Mpc4g2Standard_Name} #{Slot.Index}") ?? "";
	}

	public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
	{
		// Settings are only accepted from another standard device, not from other Mpc4g2 variants.
		return sourceObj is Mpc4g2StandardDevice;
	}

	public override bool IsInvolvedInDevice(params DeviceType[] devices)
	{
		return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
	}

	/// <summary>
	/// The base handler runs first. A replaced collection may not carry this device's layout, so
	/// the descriptor is reassigned; slot-event subscriptions move from the old channel collection
	/// to the new one.
	/// </summary>
	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		switch (propertyName)
		{
		case "StandardUpdateRate":
			// Validity depends on StandardUpdateRate, so its change notification must follow.
			RaisePropertyChanged("IsStandardUpdateRateValid");
			break;
		case "Channels":
			base.Channels.Descriptor = _channelsDescriptor;
			HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
			break;
		case "Relays":
			base.Relays.Descriptor = _relaysDescriptor;
			break;
		}
	}

	public override ValidationRuleSet GetValidationRules()
	{
		// The new rule is added on top of the base rules, which are passed as the parent set.
		ValidationRuleSet validationRuleSet = base.GetValidationRules();
		// Raises an activation error when StandardUpdateRate is not one of the ten supported
		// rates; the message lists the current rate and all supported rates joined by ", ".
		return new ValidationRuleSet(GetType(), new List<IValidationRule>
		{
			new EnumerableComparisonValidationRule<Mpc4g2StandardDevice>(ValidationResultLevel.ActivationError, (Mpc4g2StandardDevice t) => new TimeSpan[1] { t.StandardUpdateRate }, (Mpc4g2StandardDevice _) => SupportedUpdateRates, EnumerableComparisonType.DoNotContains, (Mpc4g2StandardDevice _) => string.Format(Mpc4g2.Mpc4g2InvalidUpdateRateValidation, _.StandardUpdateRate.ToString(), string.Join(", ", SupportedUpdateRates.Select((TimeSpan u) => u.ToString()))), null, (Mpc4g2StandardDevice t) => t.StandardUpdateRate)
		}, validationRuleSet);
	}

	protected override void GetDevices(List<DeviceType> devices)
	{
		// Adds this type only once, so repeated collection over several devices leaves no
		// duplicates.
		if (!devices.Contains(GlobalProvider.Mpc4g2StandardDeviceType))
		{
			devices.Add(GlobalProvider.Mpc4g2StandardDeviceType);
		}
	}

	protected override bool CanPasteSingleChannel(ISlot slot, IConfigurationNode configurationNode)
	{
		// Only single channels whose processing block supports this device type can be pasted;
		// every other node is refused.
		if (configurationNode is Mpc4g2SingleChannel { ProcessingBlock: var processingBlock } singleChannel)
		{
			if (!processingBlock.IsInvolvedInDevice(GlobalProvider.Mpc4g2StandardDeviceType))
			{
				return false;
			}
			int index = slot.Index;
			// Slots with no covering group slot, such as slot 6 itself, accept the channel at
			// once.
			if (!Channels.Descriptor.TryGetGroupSlotIndexes(index, out var indexes))
			{
				return true;
			}
			{
				// For slot 1 this checks slot 6. The first dual channel found there with a dual
				// processing block decides; if none is found, the paste is allowed.
				foreach (int item in indexes)
				{
					if (Channels[item]?.Object is Mpc4g2DualChannel { ProcessingBlock: Mpc4g2DualProcessingBlock processingBlock2 })
					{
						return processingBlock2.CanPasteChannel(slot, singleChannel);
					}
				}
				return true;
			}
		}
		return false;
	}

	protected override bool CanPasteMultiChannel(ISlot slot, IMultiChannel multiChannel)
	{
		// Besides the base checks, the multi-channel's processing block must support this device
		// type.
		return base.CanPasteMultiChannel(slot, multiChannel) && multiChannel.ProcessingBlock.IsInvolvedInDevice(GlobalProvider.Mpc4g2StandardDeviceType);
	}

	private void Initialize()
	{
		// Status entities are registered before command entities; both lists are per-instance.
		AddStatusEntities();
		AddCommandEntities();
	}

	private void AddCommandEntities()
	{
		// Registers four commands, each bound to this device and to one command definition.
		_commandEntities.AddRange(new ICommandEntity[4]
		{
			new BooleanCommandEntity(this, Mpc4g2CommandDefinitionsProvider.TripMultiplyStatus),
			new ByteCommandEntity(this, Mpc4g2CommandDefinitionsProvider.AlarmBypassStatus),
			new BooleanCommandEntity(this, Mpc4g2CommandDefinitionsProvider.AlarmResetStatus),
			new EmptyCommandEntity(this, Mpc4g2CommandDefinitionsProvider.CardLock)
		});
	}

	private void AddStatusEntities()
	{
		AddStatusEntity(new LantariaStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ProtectionConfigurationStatus, this));
	}

	private string GetInvalidUpdateRateErrorText(Mpc4g2StandardDevice _)
	{
		// Builds the same message as the validation rule, from the current StandardUpdateRate and
		// the comma-joined supported rates.
		return string.Format(Mpc4g2.Mpc4g2InvalidUpdateRateValidation, StandardUpdateRate.ToString(), string.Join(", ", SupportedUpdateRates.Select((TimeSpan u) => u.ToString())));
	}

	/// <summary>
	/// Orders channel slots so each group slot sorts just before the first single slot it covers.
	/// </summary>
	private class ChannelSlotSorter : ISlotSorter
	{
		/// <summary>
		/// Spacing between single slots leaves room to place group slots between them.
		/// </summary>
		private const int INTERVAL_BETWEEN_SINGLE_CHANNELS = 10;

		public int GetSortIndex(ISlot slot)
		{
			// Finds the single slots whose group list contains this slot; for a single slot the
			// result is empty.
			IEnumerable<int> singleSlotIndexes = _singleSlotToGroupSlotIndexes.Where((KeyValuePair<int, IEnumerable<int>> p) => p.Value.Contains(slot.Index)).Select((KeyValuePair<int, IEnumerable<int>> p) => p.Key);
			if (singleSlotIndexes.Any())
			{
				int firstSingleSlotIndex = singleSlotIndexes.Min();
				// Example: slot 7 is covered by singles 2 and 3; the minimum is 2, which sorts at
				// 20, so slot 7 sorts at 15.
				return GetSortIndex(slot.OwningCollection.GetElementAt(firstSingleSlotIndex)) - 5;
			}
			// Single slot 3 sorts at 30.
			return slot.Index * INTERVAL_BETWEEN_SINGLE_CHANNELS;
		}
	}
}
