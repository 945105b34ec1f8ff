using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.DeviceConfigurationsGetter;
using ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemStatus.Views;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Wizard;
using static ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.SystemSignature;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    public class ProcessGettingConfigurationsViewModel : LantariaWizardPageViewModel<SystemSignatureInformation>
    {
        public ProcessGettingConfigurationsViewModel(LantariaWizardViewModel<SystemSignatureInformation> parentViewModel) : base(parentViewModel)
        {
            EnforceShowFinish = EnforceShowNext = EnforceShowBack = false;
            ShowBack = ShowFinish = ShowNext = ShowCancel = false;
            Title = GettingRunningConfigurations;
        }

        public override void Activate()
        {
            base.Activate();

            var model = ParentViewModel.ModelToFill;
            model.DeviceConfigurations = new ConcurrentDictionary<ISignableDevice, DeviceSignerConfigurationInformation>();
            model.ErrorMessages.Clear();

            var devices = model.SelectedHardwareDevice.Devices.OfType<ISignableDevice>()
                .Where(d => d.IsActive)
                .ToList();

            MonitoredTask.ExecuteTask(() =>
            {
                try
                {
                    ParentViewModel.AllowClose = false;
                    Parallel.ForEach(devices, device =>
                    {
                        DeviceSignerConfigurationGetter getter;
                        try
                        {
                            getter = new DeviceSignerConfigurationGetter(device);
                        }
                        catch (System.NotSupportedException exception)
                        {
                            lock (model.ErrorMessages)
                            {
                                model.ErrorMessages.Add(new ErrorMessageViewModel(device, exception.Message));
                            }
                            return;
                        }

                        var configurationFileInfos = getter.GetAndCompareRemoteConfiguration();
                        var information = getter.HasError ? null : getter.GetDeviceSignerConfigurationInformation(configurationFileInfos);
                        if (getter.HasError)
                        {
                            lock (model.ErrorMessages)
                            {
                                model.ErrorMessages.Add(new ErrorMessageViewModel(device, getter.ErrorMessage));
                            }
                            return;
                        }

                        model.DeviceConfigurations[device] = information;
                    });
                }
                finally
                {
                    ParentViewModel.AllowClose = true;
                }

                Application.Current.Dispatcher.Invoke(GoForward);
            }, "GetDeviceConfigurations task");
        }
    }
}
