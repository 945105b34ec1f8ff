/*
 * Serves as the base wizard page for configuring a dual channel from the parent wizard's
 * NewChannelInformation model. The constructor takes the model's channel properties as
 * DualChannelProperties, then resolves the target dual slot and the single slots grouped under it.
 * It exposes X and Y orientation properties that write through cloned item properties. A command
 * swaps the slots of two channel items when a slot editor changes. Whenever an item reports a
 * change to its SingleChannelProperties, control passes to the HandleChannelChanged hook, which
 * derived pages override to raise their own notifications.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.Channel;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Wpf.Wizard;

using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
    public abstract class DualChannelWizardViewModel<TChannel, TNewChannelInformation>
        : LantariaWizardPageViewModel<TNewChannelInformation>
        where TChannel : class, IChannel, ISlotElement
        where TNewChannelInformation : NewChannelInformation<TChannel>
    {
        protected DualChannelWizardViewModel(LantariaWizardViewModel<TNewChannelInformation> parentViewModel)
            : base(parentViewModel)
        {
            // The cast requires the model's ChannelProperties to be a DualChannelProperties; any
            // other type throws an InvalidCastException here.
            DualChannelProperties = (DualChannelProperties)parentViewModel.ModelToFill.ChannelProperties;
            // This subscription is made at construction rather than in Activate, so item changes
            // reach HandleChannelChanged even while the page is not active.
            DualChannelProperties.ChannelItemPropertyChanged += OnDualChannelPropertiesChannelItemPropertyChanged;

            ToggleChannelsCommand = new DelegateCommand<EditValueChangedEventArgs>(ToggleChannels);

            // Runs last, after DualChannelProperties is set, and fills DualChannelSlot, which
            // derived constructors read right after this base constructor returns.
            InitializeChannelSlots(parentViewModel.ModelToFill);
        }

        /// <param name="propertyName">Name of the property on which validation should be done</param>
        /// <returns>Error collection</returns>
        public override IEnumerable? GetErrors(string propertyName)
        {
            // A null or empty name asks, under INotifyDataErrorInfo, for object-level errors.
            // Returning null here reports none, leaving only per-property errors.
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            
            return base.GetErrors(propertyName);
        }

        #region Properties

        public IDevice Device => ParentViewModel.ModelToFill.Device;
        
        [ChildErrorAware]
        public DualChannelProperties DualChannelProperties
        {
            get => GetValue<DualChannelProperties>(nameof(DualChannelProperties));
            set => SetValue(value, nameof(DualChannelProperties));
        }

        /// <summary>
        /// Bound to a combobox displaying multiple sensor orientations 
        /// </summary>
        public SensorOrientationValue? ChannelXOrientation
        {
            // Yields null when DualChannelProperties, ChannelItemX or its Properties is missing.
            get => DualChannelProperties?.ChannelItemX?.Properties?.SensorOrientation;
            set
            {
                // The properties are cloned, changed and assigned back so the item receives a new
                // Properties instance. If the chain up to ChannelItemX is null, the value is
                // dropped silently.
                var channelProperties = DualChannelProperties?.ChannelItemX?.Properties.Clone();
                if (channelProperties != null)
                {
                    channelProperties.SensorOrientation = value;
                    DualChannelProperties.ChannelItemX.Properties = channelProperties;
                }
            }
        }

        /// <summary>
        /// Bound to a combobox displaying multiple sensor orientations 
        /// </summary>
        public SensorOrientationValue? ChannelYOrientation
        {
            get => DualChannelProperties?.ChannelItemY?.Properties?.SensorOrientation;
            set
            {
                // Mirrors the X setter for ChannelItemY.
                var channelProperties = DualChannelProperties?.ChannelItemY?.Properties.Clone();
                if (channelProperties != null)
                {
                    channelProperties.SensorOrientation = value;
                    DualChannelProperties.ChannelItemY.Properties = channelProperties;
                }
            }
        }

        #endregion 


        #region LantariaWizardPageandKeyViewModel Overrides

        /// <summary>
        /// Empty hook called when an item's SingleChannelProperties changes. Overrides should call
        /// the base first.
        /// </summary>
        protected virtual void HandleChannelChanged()
        {
        }

        #endregion


        #region Commands

        public DelegateCommand<EditValueChangedEventArgs> ToggleChannelsCommand { get; }

        /// <summary>
        /// Example: X holds slot 1 and Y holds slot 2, and the edit goes from old slot 1 to new
        /// slot 2. X is found as the old-slot item and Y as the new-slot item, and after the swap X
        /// holds slot 2 and Y holds slot 1. The flag makes any nested call during the swap return
        /// at once.
        /// </summary>
        private void ToggleChannels(EditValueChangedEventArgs editValueChangedEventArgs)
        {
            if (_isToggling)
            {
                return;
            }

            _isToggling = true;

            // A null or non-Slot value on either side ends the toggle, but the flag must be
            // cleared first, or every later toggle would be ignored.
            if (editValueChangedEventArgs.OldValue is not Slot<TChannel> oldSlot || editValueChangedEventArgs.NewValue is not Slot<TChannel> newSlot)
            {
                _isToggling = false;
                return;
            }

            var oldSlotItem = DualChannelProperties.ChannelItems.FirstOrDefault(dci => Equals(dci.Slot, oldSlot));
            var newSlotItem = DualChannelProperties.ChannelItems.FirstOrDefault(dci => Equals(dci.Slot, newSlot));

            // If either slot is not held by any channel item, nothing is swapped and no validation
            // runs.
            if (oldSlotItem != null && newSlotItem != null)
            {
                (newSlotItem.Slot, oldSlotItem.Slot) = (oldSlotItem.Slot, newSlotItem.Slot);
                // Validation re-runs because the slot assignment of two items changed together.
                ValidateProperties();
            }

            _isToggling = false;
        }

        #endregion


        #region Slots

        public Slot<TChannel> DualChannelSlot
        {
            get => GetValue<Slot<TChannel>>(nameof(DualChannelSlot));
            // Set only in InitializeChannelSlots.
            private set => SetValue(value, nameof(DualChannelSlot));
        }

        public IEnumerable<Slot<TChannel>> SingleChannelSlots
        {
            get => GetValue<IEnumerable<Slot<TChannel>>>(nameof(SingleChannelSlots));
            private set => SetValue(value, nameof(SingleChannelSlots));
        }

        /// <summary>
        /// DualChannelSlot must be set before Wizard starts
        /// </summary>
        private void InitializeChannelSlots(NewChannelInformation<TChannel> newChannelInformation)
        {
            DualChannelSlot = newChannelInformation.TargetSlots[ChannelType.Dual];

            // The descriptor maps the dual slot's index to the indexes of the single slots in its
            // group. ToArray fixes this list at construction.
            var indexes = DualChannelSlot.OwningCollection.Descriptor.GetIndexesOfSingleSlotsInGroup(DualChannelSlot.Index);
            SingleChannelSlots = indexes.Select(i => DualChannelSlot.OwningCollection.GetElementAt(i)).ToArray();
        }

        private void OnDualChannelPropertiesChannelItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes named "SingleChannelProperties" trigger the hook; other item property
            // changes are ignored.
            if (e.PropertyName == nameof(SingleChannelProperties))
            {
                HandleChannelChanged();
            }
        }

        /// <summary>
        /// Re-entry guard for ToggleChannels; it is true only while a swap is in progress.
        /// </summary>
        private bool _isToggling;

        #endregion
    }
}
