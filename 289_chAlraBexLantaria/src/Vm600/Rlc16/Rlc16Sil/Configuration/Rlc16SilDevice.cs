/*
 * Models the SIL variant of the RLC16 card as a configuration node with a fixed relay collection
 * and an open-ended logical-function collection. The static constructor builds the logger, the
 * persistence definition, and the two slot descriptors. A new device builds its collections from
 * those descriptors, and whenever the Relays or LogicalFunctions property is replaced, the
 * descriptor is attached again. Pasting goes through CanPaste and then
 * PasteConfigurationNodeDefault, which picks the matching collection, inserts the node and
 * rechecks bus usage for SIL relays. Validation adds one warning rule about relays driven from
 * more than one card to the base rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.LogicalFunctions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration;

[LocalizedDisplayName(typeof(Localization.Packages.Vm600.Base), "Rlc16Sil_Name")]
public class Rlc16SilDevice : Rlc16Device
{
	/// <summary>
	/// Used only when a paste finds no collection for the node type.
	/// </summary>
	private static readonly Logger _logger;

	private static readonly FixedSizeCollectionDescriptor _relaysDescriptor;

	private static readonly UnlimitedSlotCollectionDescriptor _logicalFunctionDescriptor;

	public static readonly PersistedElementDefinition<Rlc16SilDevice> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16SilDevice;

	public override DeviceType DeviceType => GlobalProvider.Rlc16SilDeviceType;

	public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption(0.65f, -0.0021f, 25f, 0f, 0f, 25f, 0f, 0f, 25f);

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	static Rlc16SilDevice()
	{
		_logger = LoggerProvider.GetLogger("RLC16 SIL");
		// Declares no properties of its own, creates instances through the Guid constructor and
		// chains to the base RLC16 device definition.
		PersistanceDefinition = new PersistedElementDefinition<Rlc16SilDevice>("RLC16 SIL", Array.Empty<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Rlc16SilDevice>>(), (Guid id) => new Rlc16SilDevice(id), Rlc16Device.PersistanceDefinition, null);
		// Slots 0 to 15 all take SIL relays; the name function adds one to the index, so slot 0 is
		// named with "1" through RelayDefaultName.
		_relaysDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[1]
        {
            new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, 15), new SlotDescriptor(Rlc16ConfigurationNodeTypeProvider.Rlc16SilRelay, (int i) => string.Format(Localization.Packages.Vm600.Relays.RelayDefaultName, (i + 1).ToString()), null, null))
        }, Localization.Packages.Vm600.Relays.Name, new Uri("pack://application:,,,/Lantaria.Vm600.Rlc16;component/Images/Rlc16SIL/folder.png"), null, null);
		// Every logical-function slot takes a SIL logical function and is named the same way, so
		// index 2 gets "3" in LogicalFunctionDefault_Name.
		_logicalFunctionDescriptor = new UnlimitedSlotCollectionDescriptor(new SlotDescriptor(Rlc16ConfigurationNodeTypeProvider.Rlc16SilLogicalFunction, (int i) => string.Format(Localization.Packages.Vm600.Base.LogicalFunctionDefault_Name, (i + 1).ToString()), null, null), Localization.Packages.Vm600.Base.LogicalFunctions_Name, new Uri("pack://application:,,,/Lantaria.Vm600.Rlc16;component/Images/Rlc16SIL/LogicalFunctionSIL.png"), null);
	}

	/// <summary>
	/// The Guid constructor neither turns on auto naming nor creates collections; those arrive
	/// later through the Relays and LogicalFunctions properties, where HandleAfterNewValueSet
	/// attaches the descriptors.
	/// </summary>
	public Rlc16SilDevice()
	{
		base.IsAutoNaming = true;
		InitializeSlotCollection();
	}

	public Rlc16SilDevice(Guid id)
		: base(id)
	{
	}

	public override string GetDefaultName()
	{
		// A device in slot 3 gets its name followed by "#03"; with no slot it gets the plain name,
		// and "" if that resource is null.
		return (base.Slot is ISlot x ? $"{Localization.Packages.Vm600.Base.Rlc16Sil_Name}#{x.Index:00}" : null) ?? Localization.Packages.Vm600.Base.Rlc16Sil_Name ?? "";
	}

	public override bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
	{
		// Only a slot target that belongs to a collection can take a paste.
		if (!(pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation) || pasteSlotInformation.Slot.OwningCollection == null)
		{
			return false;
		}
		if (!(objectToPaste is IConfigurationNode configNode))
		{
			return false;
		}
		return CanPasteConfigurationNodeDefault(pasteSlotInformation.Slot, configNode);
	}

	public override void Paste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
	{
		// Slot targets with a configuration node use the slot logic; anything else goes to the
		// base paste with the object alone.
		if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> pasteSlotInformation && objectToPaste is IConfigurationNode configNode)
		{
			PasteConfigurationNodeDefault(pasteSlotInformation.Slot, configNode);
			return;
		}
		base.Paste(objectToPaste);
	}

	public override bool CanPasteSettings(object sourceObj, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
	{
		// Settings are copied only from another SIL device or a subclass of it.
		return sourceObj is Rlc16SilDevice;
	}

	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet validationRules = base.GetValidationRules();
		// Only active relays that have an input are checked. The rule passes when every input
		// comes from this device or an Mpc4g2SilDevice, and at most one such device other than
		// this one is used. Example: two relays fed by two different Mpc4g2SilDevice cards give a
		// count of 2, which raises the warning. With no inputs at all, the rule passes.
		return new ValidationRuleSet(GetType(), new List<IValidationRule>
		{
			new GenericRule<Rlc16SilDevice, IEnumerable<IRlc16Relay>>(ValidationResultLevel.Warning, (Rlc16SilDevice _) => Localization.Packages.Vm600.Relays.RelayDrivenFromMultipleCards, (Rlc16SilDevice d) => d.Relays.ActiveElements, (Rlc16SilDevice d, IEnumerable<IRlc16Relay> i) => i.Where((IRlc16Relay relay) => relay.Input != null).All((IRlc16Relay relay) => relay.Input.Device == d || relay.Input.Device is Mpc4g2SilDevice) && i.Where((IRlc16Relay relay) => relay.Input != null).Select((IRlc16Relay relay) => relay.Input.Device).Distinct()
				.Except(new Rlc16SilDevice[1] { d })
				.Count() <= 1, null)
		}, validationRules);
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		// A null new value stops after the base handling, so no descriptor is attached and no
		// subscription handling runs.
		if (newValue == null)
		{
			return;
		}
		switch (propertyName)
		{
		case "Relays":
			// The static descriptor is attached to the new collection, so slot layout and default
			// names come from this class. Both the old and the new collection are then passed on
			// for event subscriptions.
			base.Relays.Descriptor = _relaysDescriptor;
			HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
			break;
		case "LogicalFunctions":
			LogicalFunctions.Descriptor = _logicalFunctionDescriptor;
			HandleSlotEventsSubscriptions(previousValue as ISlotCollection, newValue as ISlotCollection);
			break;
		}
	}

	private void InitializeSlotCollection()
	{
		base.Relays = new SlotCollection<IRlc16Relay>(_relaysDescriptor);
		LogicalFunctions = new SlotCollection<Rlc16LogicalFunction>(_logicalFunctionDescriptor);
	}

	private static bool CanPasteConfigurationNodeDefault(ISlot slot, IConfigurationNode configurationNode)
	{
		// An unlimited collection uses one descriptor for every slot, so the type at index 0
		// applies to any index, including -1.
		if (slot.OwningCollection.IsUnlimitedNumberOfSlots)
		{
			var configurationNodeOfSlotDescriptor = slot.OwningCollection.GetSupportedNodeTypeAtIndex(0);
			return configurationNode.Type.Is(configurationNodeOfSlotDescriptor);
		}
		int index = slot.Index;
		// A fixed collection needs an index inside its count; for example, index 16 in the
		// 16-relay collection returns false.
		if (index >= 0 && index < slot.OwningCollection.Count)
		{
			var configurationNodeOfSlotDescriptor = slot.OwningCollection.GetSupportedNodeTypeAtIndex(index);
			return configurationNode.Type.Is(configurationNodeOfSlotDescriptor);
		}
		return false;
	}

	private void PasteConfigurationNodeDefault(ISlot slot, IConfigurationNode configurationNode)
	{
		// Chooses the first collection of this device whose supported types match the node, not
		// necessarily the collection that owns the target slot.
		ISlotCollection? owningCollection = SlotCollections.FirstOrDefault((ISlotCollection c) => c.SupportedNodeTypes.Any((ConfigurationNodeType t) => configurationNode.Type.Is(t)));
		if (owningCollection == null)
		{
			_logger.Warning("slotCollection.SupportedNodesTypes.Contains(configurationNode.Type) && (isUnlimitedNumberOfSlots || configurationNode.Slot.Index == -1) is false => Paste failed for node type : " + configurationNode.Type.Name, Array.Empty<object>());
			return;
		}
		// A slot with index -1 is not yet in an unlimited collection, so it is added before the
		// node is inserted.
		if (owningCollection.IsUnlimitedNumberOfSlots && slot.Index == -1)
		{
			owningCollection.Add(slot);
		}
		owningCollection.InsertObject(slot.Index, configurationNode);
		// A pasted SIL relay keeps its input only if bus usage can be updated for it; otherwise
		// the input is cleared.
		if (configurationNode is Rlc16SilRelay rlc16SilRelay && rlc16SilRelay.Input != null && !BusUsageHelper.TryUpdateBusUsageForPastedRlc16Relay(rlc16SilRelay))
		{
			rlc16SilRelay.Input = null;
		}
	}
}
