/*
 * Wizard page that watches the activation state of every connectable device in the selected
 * hardware while it is shown. The constructor builds an embedded system-status view model, wraps
 * one status observer per device in a MultiDeviceStatusObserver, subscribes to it and starts it.
 * Each update writes the combined device status into the wizard model and sets
 * AllActivationOperationStatusesValid through the dispatcher. It then forwards the sending
 * device's activation status to the embedded view. The Unloaded command unsubscribes and disposes
 * the observer, which ends these updates.
 */
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Localization.Clients.Common;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using Prism.Commands;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using ServiceProvider = ch.AlraBex.Lantaria.Common.Windows.Service.PrismServiceProvider;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public class SystemActivationStatusViewModel : LantariaWizardPageViewModel<SystemActivationInformation>
    {
        /// <summary>
        /// Static, so it is resolved once for the type when the type is first used, not once per
        /// page instance.
        /// </summary>
        private static readonly IViewModelRegisterService _viewModelRegisterService = (ServiceProvider.Instance).GetService<IViewModelRegisterService>();        
        
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        /// <summary>
        /// Null after OnUnloaded has disposed it; DisposeMultiDeviceStatusObserver checks this, so
        /// a second unload does nothing.
        /// </summary>
        private MultiDeviceStatusObserver? _multiDeviceStatusObserver;

        /// <summary>
        /// Data-annotation validation accepts only true, so the page counts as valid only while
        /// every activation operation status is valid.
        /// </summary>
        [Range(typeof(bool), "true", "true")]
        public bool AllActivationOperationStatusesValid
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public SystemStatusViewModel SystemStatusViewModel
        {
            get => GetValue<SystemStatusViewModel>();
            set => SetValue(value);
        }

        #region ICommand properties

        public ICommand UnloadedCommand { get; }

        #endregion

        public SystemActivationStatusViewModel(LantariaWizardViewModel<SystemActivationInformation> parentViewModel) : base(parentViewModel)
        {
            UnloadedCommand = new DelegateCommand(OnUnloaded);

            SystemStatusViewModel = (SystemStatusViewModel)_viewModelRegisterService.GetViewModel(
                        ViewContextProvider.SystemStatusView,
                        parentViewModel.ModelToFill.SelectedHardwareDevice,
                        new SystemStatusViewModelParameters(parentViewModel.ModelToFill.SelectedHardwareDevice, true, null));

            NextButtonText = ch.AlraBex.Lantaria.Localization.Clients.Common.Common.Proceed;
            Title = SystemStatus_Title;

            var deviceStatusObserverFactoryService = ServiceProvider.Instance.GetService<IDeviceStatusObserverFactoryService>();
            _applicationEnvironmentService = ServiceProvider.Instance.GetService<IApplicationEnvironmentService>();

            // Only devices that implement IConnectableDevice get an observer and all others are
            // skipped; an empty result still produces a multi-observer with no devices.
            var deviceObservers = parentViewModel.ModelToFill.SelectedHardwareDevice.Devices.OfType<IConnectableDevice>()
                                                         .Select(device => deviceStatusObserverFactoryService.CreateObserver(device)).ToList();

            _multiDeviceStatusObserver = new(deviceObservers);             
            // Subscribing before Start means updates raised once observation begins reach
            // OnStatesUpdated.
            _multiDeviceStatusObserver.StatesUpdated += OnStatesUpdated;
            _multiDeviceStatusObserver.Start();
        }
        
        /// <summary>
        /// Validity and the collected status are read from the whole multi-observer, not just the
        /// sender; only the forwarded activation status belongs to the sender. The bound property
        /// is set through DispatcherInvoke. The wizard model and the embedded view model are
        /// updated on whatever thread raised the event.
        /// </summary>
        private void OnStatesUpdated(IConnectableDevice sender, EventArgs<IDeviceStates> args)
        {           
            var areAllActivationOperationStatusesValid = _multiDeviceStatusObserver!.AreAllActivationOperationStatusesValid();
            ParentViewModel.ModelToFill.DeviceStatus = _multiDeviceStatusObserver!.GetAllDeviceStatus();

            _applicationEnvironmentService.DispatcherInvoke(() => { AllActivationOperationStatusesValid = areAllActivationOperationStatusesValid; });
            
            SystemStatusViewModel.HandleStatesUpdated(sender, new(args.Data.ActivationOperationStatus));
        }

        private void OnUnloaded()
        {
            DisposeMultiDeviceStatusObserver();
        }

        private void DisposeMultiDeviceStatusObserver()
        {
            if (_multiDeviceStatusObserver != null)
            {
                // Detaching first means no further updates reach this page, including any raised
                // while Dispose runs.
                _multiDeviceStatusObserver.StatesUpdated -= OnStatesUpdated;
                _multiDeviceStatusObserver.Dispose();
                _multiDeviceStatusObserver = null;
            }
        }
    }
}
