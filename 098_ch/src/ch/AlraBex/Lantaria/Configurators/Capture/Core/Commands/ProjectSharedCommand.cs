using System;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Commands;

public class ProjectSharedCommand : LantariaViewModel, IDisposable
{
    private readonly ICaptureProjectService _captureProjectService;

    private readonly IHardwareDeviceSelectorWizardService _hardwareDeviceSelectorWizardService;

    public bool IsProjectOpen
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    public AsyncDelegateCommand<IConfigurationNode> AddItemCommand { get; }

    public AsyncDelegateCommand<AddDeviceCommandParameters> AddDeviceCommand { get; }

    public AsyncDelegateCommand<IConfigurationNode> BreadcrumbObjectSelectedCommand { get; }

    public ProjectSharedCommand(ICaptureProjectService captureProjectService, IHardwareDeviceSelectorWizardService hardwareDeviceSelectorWizardService)
    {
        _captureProjectService = captureProjectService;
        _captureProjectService.ProjectStatusChanged += HandleProjectStatusChange;
        _hardwareDeviceSelectorWizardService = hardwareDeviceSelectorWizardService;
        RefreshIsOpen();
        AddItemCommand = new AsyncDelegateCommand<IConfigurationNode>(AddItem).ObservesCanExecute(() => IsProjectOpen);
        AddDeviceCommand = new AsyncDelegateCommand<AddDeviceCommandParameters>(AddDevice).ObservesCanExecute(() => IsProjectOpen);
        BreadcrumbObjectSelectedCommand = new AsyncDelegateCommand<IConfigurationNode>(OnBreadcrumbObjectSelected);
    }

    public void Dispose()
    {
        _captureProjectService.ProjectStatusChanged -= HandleProjectStatusChange;
    }

    private Task AddDevice(AddDeviceCommandParameters addDeviceCommandParameters)
    {
        return MonitoredTask.ExecuteTask(() =>
                                         {
                                             if (addDeviceCommandParameters.SystemNode is not ISystemWithSlots selectedSystem ||
                                                 !addDeviceCommandParameters.Slot.IsSlotEmpty)
                                             {
                                                 return;
                                             }

                                             var deviceInformation = _hardwareDeviceSelectorWizardService.AskForDeviceChoice(addDeviceCommandParameters.Slot);

                                             if (deviceInformation == null)
                                             {
                                                 return;
                                             }

                                             using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Adding, deviceInformation.Name)))
                                             {
                                                 if (deviceInformation.CreateConfigurationNode!() is IDevice newChild &&
                                                     selectedSystem.AddDevice(addDeviceCommandParameters.Slot.Index, newChild))
                                                 {
                                                     _captureProjectService.Project.SelectedNode = newChild;
                                                 }

                                                 transaction.Commit();
                                             }
                                         }, "Add Device");
    }

    private Task AddItem(IConfigurationNode configurationNode)
    {
        return MonitoredTask.ExecuteTask(() =>
                                         {
                                             var systemChoice = _hardwareDeviceSelectorWizardService.AskForSystemChoice();

                                             if (systemChoice == null)
                                             {
                                                 return;
                                             }

                                             using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Adding, systemChoice.Name)))
                                             {
                                                 var newSystem = (HardwareDevice)systemChoice.CreateConfigurationNode!();
                                                 _captureProjectService.Project.Configuration.HardwareDevices.Add(newSystem);
                                                 _captureProjectService.Project.SelectedNode = newSystem;

                                                 transaction.Commit();
                                             }
                                         }, nameof(AddItem));
    }

    private void HandleProjectStatusChange(IProjectService sender, ProjectStatusChangedEventArgs args)
    {
        RefreshIsOpen();
    }

    private void RefreshIsOpen()
    {
        IsProjectOpen = _captureProjectService.Status.IsOpen();
    }

    private async Task OnBreadcrumbObjectSelected(IConfigurationNode configurationNode)
    {
        _captureProjectService.Project.SelectedNode = configurationNode;
    }
}
