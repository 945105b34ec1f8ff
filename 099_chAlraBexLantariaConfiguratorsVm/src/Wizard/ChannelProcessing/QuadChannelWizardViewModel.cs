/*
 * Backs a wizard page that configures a four-channel slot. The constructor takes the
 * QuadChannelProperties from the parent wizard's ModelToFill and subscribes to its channel-item
 * changes. It then resolves the quad target slot and the single slots grouped with it. The four
 * orientation properties read and write the sensor orientation of each channel item.
 * ToggleChannels swaps the slots of two channel items when the user picks a different slot, and
 * any Slot change reported by an item is routed to HandleChannelChanged for derived pages.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Wpf;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
	public abstract class QuadChannelWizardViewModel<TChannel, TNewChannelInformation>
		: LantariaWizardPageViewModel<TNewChannelInformation>
		where TChannel : class, IChannel, ISlotElement
		where TNewChannelInformation : NewChannelInformation<TChannel>
	{
		/// <summary>
		/// Re-entrancy guard for ToggleChannels: while a swap is in progress, any nested call to
		/// the command returns at once instead of swapping again.
		/// </summary>
		private bool _isToggling;

		public Lantaria.Common.Configuration.Hardware.IDevice Device => ParentViewModel.ModelToFill.Device;

		[ChildErrorAware]
		public QuadChannelProperties? QuadChannelProperties
		{
			get
			{
				return GetValue<QuadChannelProperties>();
			}
			set
			{
				SetValue(value);
			}
		}

		/// <summary>
		/// All four orientation setters follow the same pattern: they clone the item's properties,
		/// change the orientation and assign the clone back, so the item's Properties setter runs.
		/// If the whole properties object or the item is null, the value is silently dropped.
		/// </summary>
		public SensorOrientationValue? ChannelAOrientation
		{
			get => QuadChannelProperties?.ChannelItemA?.Properties?.SensorOrientation;
			set
			{
				SingleChannelProperties properties = QuadChannelProperties?.ChannelItemA?.Properties.Clone();
				if (properties is not null)
				{
					properties.SensorOrientation = value;
					QuadChannelProperties!.ChannelItemA!.Properties = properties;
				}
			}
		}

		public SensorOrientationValue? ChannelBOrientation
		{
			get => QuadChannelProperties?.ChannelItemB?.Properties?.SensorOrientation;
			set
			{
				SingleChannelProperties properties = QuadChannelProperties?.ChannelItemB?.Properties.Clone();
				if (properties is not null)
				{
					properties.SensorOrientation = value;
					QuadChannelProperties!.ChannelItemB!.Properties = properties;
				}
			}
		}

		public SensorOrientationValue? ChannelCOrientation
		{
			get => QuadChannelProperties?.ChannelItemC?.Properties?.SensorOrientation;
			set
			{
				SingleChannelProperties properties = QuadChannelProperties?.ChannelItemC?.Properties.Clone();
				if (properties is not null)
				{
					properties.SensorOrientation = value;
					QuadChannelProperties!.ChannelItemC!.Properties = properties;
				}
			}
		}

		public SensorOrientationValue? ChannelDOrientation
		{
			get => QuadChannelProperties?.ChannelItemD?.Properties?.SensorOrientation;
			set
			{
				SingleChannelProperties properties = QuadChannelProperties?.ChannelItemD?.Properties.Clone();
				if (properties is not null)
				{
					properties.SensorOrientation = value;
					QuadChannelProperties!.ChannelItemD!.Properties = properties;
				}
			}
		}

		public DelegateCommand<EditValueChangedEventArgs> ToggleChannelsCommand { get; }

		public Slot<TChannel> QuadChannelSlot
		{
			get
			{
				return GetValue<Slot<TChannel>>();
			}
			private set
			{
				SetValue(value);
			}
		}

		public System.Collections.Generic.IEnumerable<Slot<TChannel>> SingleChannelSlots
		{
			get
			{
				return GetValue<System.Collections.Generic.IEnumerable<Slot<TChannel>>>();
			}
			private set
			{
				SetValue(value);
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the wizard model carries another properties
		/// type. The properties are assigned before subscribing and before the slots are
		/// initialised.
		/// </summary>
		protected QuadChannelWizardViewModel(LantariaWizardViewModel<TNewChannelInformation> parentViewModel) : base(parentViewModel)
		{
			QuadChannelProperties = (QuadChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
			QuadChannelProperties.ChannelItemPropertyChanged += OnQuadChannelPropertiesChannelItemPropertyChanged;
			ToggleChannelsCommand = new DelegateCommand<EditValueChangedEventArgs>(ToggleChannels);
			InitializeChannelSlots(parentViewModel.ModelToFill);
		}

		/// <summary>
		/// An empty or null name asks for object-level errors; this returns null for that case, so
		/// only per-property errors are reported.
		/// </summary>
		public override IEnumerable GetErrors(string propertyName)
		{
			if (string.IsNullOrEmpty(propertyName))
			{
				return null;
			}

			return base.GetErrors(propertyName);
		}

		/// <summary>
		/// Empty hook that derived pages override; it is called whenever a channel item reports a
		/// change of its Slot.
		/// </summary>
		protected virtual void HandleChannelChanged()
		{
		}

		/// <summary>
		/// Example: item A sits on slot 1 and item B on slot 2, and the user picks slot 2 for A.
		/// Then oldSlot is 1, newSlot is 2, oldChannelItem is A and channelItemToToggle is B. After
		/// the swap A is on 2 and B is on 1, so no two items share a slot. If either value is not a
		/// Slot&lt;TChannel&gt;, or no item matches, nothing changes.
		/// </summary>
		private void ToggleChannels(EditValueChangedEventArgs editValueChangedEventArgs)
		{
			if (_isToggling)
			{
				return;
			}

			_isToggling = true;

			if (editValueChangedEventArgs.OldValue is Slot<TChannel> oldSlot &&
				editValueChangedEventArgs.NewValue is Slot<TChannel> newSlot)
			{
				SingleChannelItem oldChannelItem =
					QuadChannelProperties!.ChannelItems.FirstOrDefault(dci => Equals(dci.Slot, oldSlot));
				SingleChannelItem channelItemToToggle =
					QuadChannelProperties.ChannelItems.FirstOrDefault(dci => Equals(dci.Slot, newSlot));

				if (oldChannelItem is not null && channelItemToToggle is not null)
				{
					(oldChannelItem.Slot, channelItemToToggle.Slot) = (channelItemToToggle.Slot, oldChannelItem.Slot);

					ValidateProperties();
				}
			}

			_isToggling = false;
		}

		private void InitializeChannelSlots(NewChannelInformation<TChannel> newChannelInformation)
		{
			QuadChannelSlot = newChannelInformation.TargetSlots[Lantaria.Common.Configuration.Hardware.Descriptor.ChannelType.Quad];

			// The descriptor maps the quad slot's index to the indexes of single slots in the same
			// group. These are resolved to slot objects and materialised once with ToArray.
			var singleSlotCandidatesIndexes =
				QuadChannelSlot.OwningCollection.Descriptor.GetIndexesOfSingleSlotsInGroup(QuadChannelSlot.Index);
			SingleChannelSlots = singleSlotCandidatesIndexes.Select(i => QuadChannelSlot.OwningCollection.GetElementAt(i)).ToArray();
		}

		private void OnQuadChannelPropertiesChannelItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(SingleChannelItem.Slot))
			{
				HandleChannelChanged();
			}
		}
	}
}
