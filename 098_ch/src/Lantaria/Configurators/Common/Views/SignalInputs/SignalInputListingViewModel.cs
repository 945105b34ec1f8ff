/*
 * Keeps an observable list of input channels that can be referenced for a given device, target
 * slot, sensor family and coupling. Changing any of those four properties recomputes the list
 * through the input-channel reference service and ReferencedChannelHelper. The result is applied
 * as a diff, so existing items stay in place and bound grids see only Remove and Add
 * notifications. SelectedInputChannel and SearchString are plain state for the view.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.InputChannelReference;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ServiceProvider = ch.AlraBex.Lantaria.Common.Windows.Service.PrismServiceProvider;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Configurators.Common.Helpers;

namespace Lantaria.Configurators.Common.Views.SignalInputs
{
    public class SignalInputListingViewModel : LantariaViewModel
    {
        #region Services

        /// <summary>
        /// Resolved once in the constructor from the Prism service provider singleton;
        /// UpdateInputChannels calls it without a null check.
        /// </summary>
        private readonly IInputChannelReferenceService _inputChannelReferenceService;

        #endregion Services

        #region INPC Property

        /// <summary>
        /// Gets or sets the Device.
        /// </summary>
        public IDevice Device
        {
            get => GetValue<IDevice>();
            set
            {
                // UpdateInputChannels runs only when SetValue reports a change, so assigning the
                // same device again does not recompute the list.
                if (SetValue(value))
                {
                    UpdateInputChannels();
                }
            }
        }

        /// <summary>
        /// Gets or sets the SensorFamily.
        /// </summary>
        public SensorFamily SensorFamily
        {
            get => GetValue<SensorFamily>();
            set
            {
                if (SetValue(value))
                {
                    UpdateInputChannels();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the warning about the sharing of tachorelated channels is displayed.
        /// </summary>
        [DependsOnProperty(nameof(SensorFamily))]
        public bool TachoSharingWarningVisible
        {
            // True only when SensorFamily equals SensorFamilies.Tachometers; a null family yields
            // false.
            get => SensorFamily?.Equals(SensorFamilies.Tachometers) ?? false;
        }

        /// <summary>
        /// Gets or sets the Coupling
        /// </summary>
        public SignalCoupling Coupling
        {
            get => GetValue<SignalCoupling>();
            set
            {
                if (SetValue(value))
                {
                    UpdateInputChannels();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TargetSlot.
        /// </summary>
        public ISlot TargetSlot
        {
            get => GetValue<ISlot>();
            set
            {
                if (SetValue(value))
                {
                    UpdateInputChannels();
                }
            }
        }

        /// <summary>
        /// Gets the selectable sensor families.
        /// </summary>
        [DependsOnProperty(nameof(SensorFamily))]
        public IEnumerable<SensorFamily> SelectableSensorFamilies
        {
            // Always a one-element array holding the current family, and that element is null
            // while no family is set.
            get => new SensorFamily[] { SensorFamily };
        }

        /// <summary>
        /// Gets or sets the SelectedInputChannel
        /// </summary>
        public IInputChannel SelectedInputChannel
        {
            get => GetValue<IInputChannel>();
            set => SetValue(value);
        }

        public string SearchString
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        #endregion

        public ObservableCollection<IInputChannel> InputChannels { get; } = new ObservableCollection<IInputChannel>();

        public SignalInputListingViewModel()
        {
            _inputChannelReferenceService = ServiceProvider.Instance.GetService<IInputChannelReferenceService>();
        }

        /// <summary>
        /// Needs Device, TargetSlot and SensorFamily. If any of them is null, the method returns
        /// and the current list is left as it is, not cleared. Coupling is not checked and goes to
        /// the helper as is. Example: with the list [A, B, C] and a new result [B, C, D], A is
        /// removed and D appended, giving [B, C, D]. If the list is [A, B] and the result is [B,
        /// A], nothing changes and the order stays [A, B].
        /// </summary>
        private void UpdateInputChannels()
        {
            if (Device != null && TargetSlot != null && SensorFamily != null)
            {
                var inputchannels = _inputChannelReferenceService.GetCompatibleInputChannels(Device, TargetSlot, SensorFamily);
                // The service narrows by device, slot and family. This filter then applies
                // coupling, comparing the requested Coupling with each channel's own Coupling.
                var inputChannelsToUse = inputchannels.Where(
                        i => ReferencedChannelHelper.IsInputChannelReferencable(i, SensorFamily, Coupling, i.Coupling)).ToArray();

                // Both diffs are materialized with ToArray before the collection is modified, so
                // no query over InputChannels is still being enumerated while Remove and Add run.
                var inputChannelsToRemove = InputChannels.Where(s => !inputChannelsToUse.Contains(s)).ToArray();
                var inputChannelsToAdd = inputChannelsToUse.Where(s => !InputChannels.Contains(s)).ToArray();

                foreach (var inputChannelToRemove in inputChannelsToRemove)
                {
                    InputChannels.Remove(inputChannelToRemove);
                }

                foreach (var inputChannelToAdd in inputChannelsToAdd)
                {
                    InputChannels.Add(inputChannelToAdd);
                }
            }
        }
    }
}
