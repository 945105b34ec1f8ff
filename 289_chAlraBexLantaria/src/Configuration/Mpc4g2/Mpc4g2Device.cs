using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using Mpc4g2Texts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;
using Vm600BaseTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2Device : Vm600ConnectableCard, IMpc4g2Device
	{
		public const int NUMBER_OF_ANALOG_OUTPUTS = 4;

		public static readonly TimeSpan DefaultMonitoringUpdateRate = TimeSpan.FromMilliseconds(500.0);

		private static readonly FixedSizeCollectionDescriptor _analogOutputsDescriptor = new FixedSizeCollectionDescriptor(new Tuple<IntegerRange, SlotDescriptor>[1]
		{
			new Tuple<IntegerRange, SlotDescriptor>(new IntegerRange(0, NUMBER_OF_ANALOG_OUTPUTS - 1), new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AnalogOutput, (int i) => string.Format(Mpc4g2Texts.Mpc4g2AnalogOutput_DefaultName, i + 1)))
		}, Mpc4g2Texts.Mpc4g2AnalogOutputs_Name);

		private static readonly UnlimitedSlotCollectionDescriptor _logicalFunctionsDescriptor = new UnlimitedSlotCollectionDescriptor(new SlotDescriptor(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2LogicalFunction, (int i) => string.Format(Vm600BaseTexts.LogicalFunctionDefault_Name, i + 1)), Vm600BaseTexts.LogicalFunctions_Name);

		public static new readonly PersistedElementDefinition<Mpc4g2Device> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2Device>(nameof(Mpc4g2Device), new IPropertyDefinition<Mpc4g2Device>[]
		{
			new ObjectDefinition<Mpc4g2Device, SlotCollection<Mpc4g2Channel>>(nameof(Channels), device => device.Channels, (device, channels) => device.Channels = channels, true),
			new ObjectDefinition<Mpc4g2Device, SlotCollection<IMpc4g2Relay>>(nameof(Relays), device => device.Relays, (device, relays) => device.Relays = relays, true),
			new ObjectDefinition<Mpc4g2Device, SlotCollection<Mpc4g2LogicalFunction>>(nameof(LogicalFunctions), device => device.LogicalFunctions, (device, logicalFunctions) => device.LogicalFunctions = logicalFunctions, true),
			new ObjectDefinition<Mpc4g2Device, SlotCollection<Mpc4g2AnalogOutput>>(nameof(AnalogOutputs), device => device.AnalogOutputs, (device, analogOutputs) => device.AnalogOutputs = analogOutputs, true),
			new ObjectDefinition<Mpc4g2Device, Mpc4g2VoltagesTemperaturesProcessingBlock>(nameof(VoltagesTemperaturesProcessingBlock), device => device.VoltagesTemperaturesProcessingBlock, (device, processingBlock) => device.VoltagesTemperaturesProcessingBlock = processingBlock, true),
			new ObjectDefinition<Mpc4g2Device, TimeSpan>(nameof(MonitoringUpdateRate), device => device.MonitoringUpdateRate, (device, updateRate) => device.MonitoringUpdateRate = updateRate, false),
			new ObjectDefinition<Mpc4g2Device, bool>(nameof(RequireRedLineAndStatusLine), device => device.RequireRedLineAndStatusLine, (device, value) => device.RequireRedLineAndStatusLine = value, false),
			new ObjectDefinition<Mpc4g2Device, bool>(nameof(WatchSpeedInputDcSaturation), device => device.WatchSpeedInputDcSaturation, (device, value) => device.WatchSpeedInputDcSaturation = value, false)
		}, Vm600ConnectableCard.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public abstract NetworkNodeServiceType MainServiceType { get; }

		public SlotCollection<Mpc4g2Channel> Channels
		{
			get => GetValue<SlotCollection<Mpc4g2Channel>>(nameof(Channels));
			set => SetValue(value, nameof(Channels));
		}

		public SlotCollection<IMpc4g2Relay> Relays
		{
			get => GetValue<SlotCollection<IMpc4g2Relay>>(nameof(Relays));
			set => SetValue(value, nameof(Relays));
		}

		public SlotCollection<Mpc4g2LogicalFunction> LogicalFunctions
		{
			get => GetValue<SlotCollection<Mpc4g2LogicalFunction>>(nameof(LogicalFunctions));
			set => SetValue(value, nameof(LogicalFunctions));
		}

		public SlotCollection<Mpc4g2AnalogOutput> AnalogOutputs
		{
			get => GetValue<SlotCollection<Mpc4g2AnalogOutput>>(nameof(AnalogOutputs));
			set => SetValue(value, nameof(AnalogOutputs));
		}

		public Mpc4g2VoltagesTemperaturesProcessingBlock VoltagesTemperaturesProcessingBlock
		{
			get => GetValue<Mpc4g2VoltagesTemperaturesProcessingBlock>(nameof(VoltagesTemperaturesProcessingBlock));
			set => SetValue(value, nameof(VoltagesTemperaturesProcessingBlock));
		}

		public TimeSpan MonitoringUpdateRate
		{
			get => GetValue<TimeSpan>(nameof(MonitoringUpdateRate));
			set => SetValue(value, nameof(MonitoringUpdateRate));
		}

		public bool RequireRedLineAndStatusLine
		{
			get => GetValue<bool>(nameof(RequireRedLineAndStatusLine));
			set => SetValue(value, nameof(RequireRedLineAndStatusLine));
		}

		public bool WatchSpeedInputDcSaturation
		{
			get => GetValue<bool>(nameof(WatchSpeedInputDcSaturation));
			set => SetValue(value, nameof(WatchSpeedInputDcSaturation));
		}

		public IEnumerable<Mpc4g2ProcessingBlock> UserProcessingBlocks => Channels?.ActiveElements.OfType<Mpc4g2Channel>().Select(c => c.ProcessingBlock).Where(p => p != null).Distinct() ?? Enumerable.Empty<Mpc4g2ProcessingBlock>();

		public IEnumerable<Mpc4g2ProcessingBlock> ActiveAuxiliaryProcessingBlocks => UserProcessingBlocks.Where(p => p.IsActive && p.Channel?.Slot != null && Channels.GetSupportedNodeTypeAtIndex(p.Channel.Slot.Index).Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryChannel));

		public override IEnumerable<IInputChannel> InputChannels => Channels?.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(c => c.InputChannel).OfType<IInputChannel>() ?? Enumerable.Empty<IInputChannel>();

		public IEnumerable<ISlot> SingleChannelsSlots => Channels?.Cast<ISlot>().Where(s => s.Object is ISingleChannel || (s.Object == null && !Channels.Descriptor.TryGetGroupSlotIndexes(s.Index, out _, false))) ?? Enumerable.Empty<ISlot>();

		public override int NumberOfRelays => Relays?.ActiveElements.Count() ?? 0;

		public override int NumberOfDcOutputs => AnalogOutputs?.ActiveElements.Count() ?? 0;

		public override IReadOnlyList<ISlotCollection> SlotCollections => new ISlotCollection[4] { Channels, Relays, LogicalFunctions, AnalogOutputs }.Where(c => c != null).ToList();

		protected Mpc4g2Device()
		{
			LogicalFunctions = new SlotCollection<Mpc4g2LogicalFunction>(_logicalFunctionsDescriptor);
			AnalogOutputs = new SlotCollection<Mpc4g2AnalogOutput>(_analogOutputsDescriptor);
			for (int i = 0; i < NUMBER_OF_ANALOG_OUTPUTS; i++)
			{
				AnalogOutputs[i].Object = new Mpc4g2AnalogOutput
				{
					IsAutoNaming = true
				};
			}
			VoltagesTemperaturesProcessingBlock = new Mpc4g2VoltagesTemperaturesProcessingBlock();
			MonitoringUpdateRate = DefaultMonitoringUpdateRate;
		}

		protected Mpc4g2Device(Guid id)
			: base(id)
		{
		}

		public IEnumerable<T> GetChannels<T>() where T : IChannel
		{
			return Channels?.ActiveElements.OfType<T>() ?? Enumerable.Empty<T>();
		}

		public bool IsChannelInDualChannel(Mpc4g2Channel channel)
		{
			return Channels?.ActiveElements.OfType<Mpc4g2DualChannel>().Any(dualChannel => dualChannel.RelatedChannels.Contains(channel)) ?? false;
		}

		public void ClearChannel<T>(T channel) where T : IChannel
		{
			ISlot slot = Channels?.Cast<ISlot>().FirstOrDefault(s => ReferenceEquals(s.Object, channel));
			if (slot != null)
			{
				slot.Object = null;
				RaiseCardElementChanged();
			}
		}

		public IEnumerable<Rlc16Relay> GetRemoteRlc16Relays()
		{
			return Mpc4g2ConfigurationHelper.GetRemoteRlc16Relays(this);
		}

		public override bool CanPaste(ICopyableObject objectToPaste, PasteTargetInformation<ICopyableObject> pasteTargetInformation)
		{
			if (pasteTargetInformation is PasteSlotInformation<ICopyableObject> slotInformation && slotInformation.Slot.OwningCollection == Channels)
			{
				if (objectToPaste is IMultiChannel multiChannel)
				{
					return CanPasteMultiChannel(slotInformation.Slot, multiChannel);
				}
				if (objectToPaste is IConfigurationNode configurationNode)
				{
					return CanPasteSingleChannel(slotInformation.Slot, configurationNode);
				}
				return false;
			}
			return base.CanPaste(objectToPaste, pasteTargetInformation);
		}

		protected virtual bool CanPasteSingleChannel(ISlot slot, IConfigurationNode configurationNode)
		{
			return slot.Index >= 0 && slot.Index < Channels.Count && configurationNode.Type.Is(Channels.GetSupportedNodeTypeAtIndex(slot.Index));
		}

		protected virtual bool CanPasteMultiChannel(ISlot slot, IMultiChannel multiChannel)
		{
			return multiChannel is IConfigurationNode node && slot.Index >= 0 && slot.Index < Channels.Count && node.Type.Is(Channels.GetSupportedNodeTypeAtIndex(slot.Index)) && multiChannel.ProcessingBlock != null;
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			if (VoltagesTemperaturesProcessingBlock != null)
			{
				children.Add(VoltagesTemperaturesProcessingBlock);
			}
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			switch (propertyName)
			{
			case nameof(LogicalFunctions):
				if (LogicalFunctions != null)
				{
					LogicalFunctions.Descriptor = _logicalFunctionsDescriptor;
				}
				break;
			case nameof(AnalogOutputs):
				if (AnalogOutputs != null)
				{
					AnalogOutputs.Descriptor = _analogOutputsDescriptor;
				}
				break;
			}
		}
	}
}
