/*
 * Runs the activation page of the wizard. On activation it creates a DeviceActivator for each
 * active connectable device of the selected system, then runs the transfer inside a monitored
 * task. Devices pass through three parallel phases: connect, set and activate the configuration,
 * then wait until the device reports the expected hash. Each phase runs only if no activator has
 * an error yet. When every phase succeeds the project is saved; once sending has started, the
 * activators are disposed, their errors are copied into the model and the wizard moves forward to
 * the matching summary.
 */
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemActivation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Services.Definitions.Storage;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using ch.AlraBex.Lantaria.Threading;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemActivation;

namespace Lantaria.Configurators.Common.Wizard.SystemActivation.Views
{
    public class ProcessActivationViewModel : LantariaWizardPageViewModel<SystemActivationInformation>
    {
        /// <summary>
        /// Relative directory passed to each DeviceActivator; Activate creates it through the file
        /// storage service before any activator is built.
        /// </summary>
        private const string DEVICE_CONFIG_DIRECTORY = "DeviceConfigurations";

        /// <summary>
        /// Filled in Activate and shared by all parallel phases; the activators' HasError flags
        /// decide whether the next phase runs.
        /// </summary>
        private readonly List<DeviceActivator> _deviceActivators;
        private readonly IProjectService _projectService;

        /// <summary>
        /// Bound to the view; set to true on the UI thread once sending starts and never reset in
        /// this class.
        /// </summary>
        public bool IsSending
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public ProcessActivationViewModel(LantariaWizardViewModel<SystemActivationInformation> parentViewModel,
            IProjectService projectService) : base(parentViewModel)
        {
            _deviceActivators = new();
            _projectService = projectService;
            // All navigation buttons are hidden, so the page is left only through the GoForward
            // calls made when the task ends.
            EnforceShowFinish = EnforceShowNext = EnforceShowBack = false;
            ShowBack = ShowFinish = ShowNext = ShowCancel = false;
        }

        public override void Activate()
        {
            base.Activate();

            var fileStorageService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IFileStorageService>();
            fileStorageService.FileAccess.CreateDirectory(DEVICE_CONFIG_DIRECTORY);

            // Only active devices implementing IConnectableDevice get an activator. For example, a
            // system with three active connectable devices and one inactive device yields three
            // activators.
            ParentViewModel.ModelToFill.SelectedHardwareDevice.Devices.OfType<IConnectableDevice>()
                .Where(d => d.IsActive)
                .ForEach(d => _deviceActivators.Add(new DeviceActivator(d, fileStorageService, DEVICE_CONFIG_DIRECTORY)));

            MonitoredTask.ExecuteTask(() =>
            {
                try
                {
                    ConfigurationActivatingGlobalEvent.Instance.Publish();
                    // Closing is blocked for the whole task body and restored in finally, even if
                    // an exception escapes.
                    ParentViewModel.AllowClose = false;
                    // All is true on an empty list, so a system with no active devices goes
                    // straight to sending, which then only saves and reports success.
                    if (_deviceActivators.All(a => !a.HasError))
                    {
                        SendConfigurationToDevices();
                        ConfigurationActivatedGlobalEvent.Instance.Publish();
                    }
                    else
                    {
                        // Errors present before connecting skip the transfer entirely. They are
                        // copied into the model so the failure summary is chosen on GoForward.
                        _deviceActivators.Where(a => a.HasError).ForEach(a =>
                            ParentViewModel.ModelToFill.ErrorMessages.Add(new ErrorMessageViewModel(a.Device,
                                a.ErrorMessage)));
                        // GoForward is invoked through the WPF dispatcher so that navigation runs
                        // on the UI thread.
                        Application.Current.Dispatcher.Invoke(GoForward);
                    }
                }
                finally
                {
                    ParentViewModel.AllowClose = true;
                }
            }, "SendConfigurationToDevices task");
        }

        /// <summary>
        /// Each Parallel.ForEach blocks until every activator finishes that stage. A single
        /// activator error stops all later stages for every device.
        /// </summary>
        private void SendConfigurationToDevices()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Title = ActivatingCurrentConfiguration;
                IsSending = true;
            });

            // Concurrent because parallel iterations write to it. It maps each activator to the
            // hash its device should later report.
            var expectedDeviceConfigurationHashes = new ConcurrentDictionary<DeviceActivator, string>();
            // Captured once so that all devices are configured with the same time.
            var now = LantariaEnvironment.Instance.Now;

            Parallel.ForEach(_deviceActivators, a => a.Connect());

            try
            {
                if (!_deviceActivators.Any(a => a.HasError))
                {
                    Parallel.ForEach(_deviceActivators, a =>
                    {
                        a.SetAndActivateConfiguration(
                            ParentViewModel.ModelToFill.DeviceStatus, now, out var expectedConfigurationHash);
                        expectedDeviceConfigurationHashes[a] = expectedConfigurationHash;
                    });

                    if (!_deviceActivators.Any(a => a.HasError))
                    {
                        Parallel.ForEach(_deviceActivators, a =>
                        {
                            a.WaitDeviceIsConfigured(expectedDeviceConfigurationHashes[a]);
                        });

                        if (!_deviceActivators.Any(a => a.HasError))
                        {
                            // The project is saved only after every device has confirmed its
                            // configuration. Wait blocks this thread until the save completes.
                            if (GlobalCommands.SaveCommand.CanExecute(null))
                            {
                                GlobalCommands.SaveCommand.ExecuteAsync().Wait();
                            }
                        }
                    }
                }
            }
            finally
            {
                // Disposal runs whether the stages succeeded, stopped early or threw.
                Parallel.ForEach(_deviceActivators, a => a.Dispose());

                // Errors are gathered after disposal. For example, if one of three devices fails
                // while waiting, one message is added and GoForward leads to the failure summary.
                _deviceActivators.Where(a => a.HasError).ForEach(a =>
                    ParentViewModel.ModelToFill.ErrorMessages.Add(new ErrorMessageViewModel(a.Device, a.ErrorMessage)));
                Application.Current.Dispatcher.Invoke(GoForward);
            }
        }
    }
}
