/*
 * Exposes commands that add a system, add a device into an empty slot, remove a node and select a
 * node from a breadcrumb, all acting on the project held by the protect project service. Each
 * project status change refreshes IsProjectOpen and moves the subscriptions to the current
 * project's PropertyChanged and to its configuration's HardwareDevices CollectionChanged. Those
 * subscriptions re-raise the remove command's can-execute when the selection or the device list
 * changes. Both add paths run inside MonitoredTask and an undo/redo transaction, and Dispose
 * detaches the service status handler.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.Helper;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceSelectorWizardService;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Core.SharedCommand;

public class ProjectSharedCommand : LantariaViewModel, IDisposable
{
    #region Fields

    private readonly IProtectProjectService _protectProjectService;
    private readonly IConfigurationService _configurationService;
    /// <summary>
    /// Project currently subscribed to, compared with the service's Project to detect a switch.
    /// </summary>
    private IProtectProject? _project;

    private readonly IHardwareDeviceSelectorWizardService _hardwareDeviceSelectorWizardService;
    private readonly IDialogService _dialogService;
    /// <summary>
    /// Configuration whose HardwareDevices collection is subscribed; tracked apart from _project
    /// because Configuration can be replaced on the same project.
    /// </summary>
    private LantariaConfiguration? _projectConfiguration;

    #endregion

    #region Properties

    /// <summary>
    /// Both add commands observe this through ObservesCanExecute, so setting it re-evaluates
    /// whether they can run.
    /// </summary>
    public bool IsProjectOpen
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    #endregion

    public ProjectSharedCommand(IProtectProjectService protectProjectService,
                                IConfigurationService configurationService,
                                IHardwareDeviceSelectorWizardService hardwareDeviceSelectorWizardService,
                                IDialogService dialogService)
    {
        _protectProjectService = protectProjectService;
        _protectProjectService.ProjectStatusChanged += HandleProjectStatusChange;
        _configurationService = configurationService;
        _hardwareDeviceSelectorWizardService = hardwareDeviceSelectorWizardService;
        _dialogService = dialogService;

        // Syncs state at construction so a project already open before this object existed is
        // picked up.
        RefreshIsOpen();
        RefreshRegisteringProjectEvents();

        AddItemCommand = new AsyncDelegateCommand<IConfigurationNode>(AddItem).ObservesCanExecute(() => IsProjectOpen);
        AddDeviceCommand = new AsyncDelegateCommand<AddDeviceCommandParameters>(AddDevice).ObservesCanExecute(() => IsProjectOpen);
        // Unlike the add commands this does not observe IsProjectOpen; its can-execute is
        // re-raised by hand from the selection, collection and status handlers.
        RemoveCurrentItemCommand = new AsyncDelegateCommand<IConfigurationNode>(RemoveCurrentItem, _ => CanRemoveCurrentItem());
        BreadcrumbObjectSelectedCommand = new AsyncDelegateCommand<IConfigurationNode>(OnBreadcrumbObjectSelected);
    }

    #region IDisposable

    public void Dispose()
    {
        _protectProjectService.ProjectStatusChanged -= HandleProjectStatusChange;
    }

    #endregion

    #region Commands

    public AsyncDelegateCommand<IConfigurationNode> AddItemCommand { get; }

    public AsyncDelegateCommand<AddDeviceCommandParameters> AddDeviceCommand { get; }

    public AsyncDelegateCommand<IConfigurationNode> RemoveCurrentItemCommand { get; }

    public AsyncDelegateCommand<IConfigurationNode> BreadcrumbObjectSelectedCommand { get; }

    #endregion

    #region Private method

    /// <summary>
    /// Evaluated in order: no selection, or a slot element with CanRemove false, gives false; a
    /// HardwareDevice gives true when at least two devices exist (count 2 gives true; with count 1
    /// the result falls to the final type test, which accepts only IDevice or ISlotElement nodes).
    /// </summary>
    private bool CanRemoveCurrentItem()
    {
        var selectedNode = _protectProjectService.Project?.SelectedNode;

        if (selectedNode is null or IConfigurationNodeSlotElement { CanRemove: false })
        {
            return false;
        }

        if (selectedNode is HardwareDevice && _protectProjectService.Project.Configuration.HardwareDevices.Count > 1)
        {
            return true;
        }

        return _protectProjectService.Project.SelectedNode is IDevice or ISlotElement;
    }

    /// <summary>
    /// A new SelectedNode changes what CanRemoveCurrentItem sees; a replaced Configuration needs
    /// the collection subscription moved.
    /// </summary>
    private void OnProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(IProject.SelectedNode):
                RemoveCurrentItemCommand.RaiseCanExecuteChanged();
                break;

            case nameof(IProject.Configuration):
                RefreshProjectConfigurationEventRegistration();
                break;
        }
    }

    /// <summary>
    /// The device count feeds the more-than-one rule in CanRemoveCurrentItem, so any add or remove
    /// in the list re-raises it.
    /// </summary>
    private void OnConfigurationHardwareDevicesCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
        RemoveCurrentItemCommand.RaiseCanExecuteChanged();
    }

    #region HandleCommandMethods

    private Task AddDevice(AddDeviceCommandParameters addDeviceCommandParameters)
    {
        return MonitoredTask.ExecuteTask(() =>
                                         {
                                             // Does nothing unless the system supports slots and
                                             // the target slot is empty.
                                             if (addDeviceCommandParameters.SystemNode is not ISystemWithSlots selectedSystem ||
                                                 !addDeviceCommandParameters.Slot.IsSlotEmpty)
                                             {
                                                 return;
                                             }

                                             var deviceInformation = _hardwareDeviceSelectorWizardService.AskForDeviceChoice(addDeviceCommandParameters.Slot);

                                             // A null choice returns before any transaction is
                                             // started.
                                             if (deviceInformation == null)
                                             {
                                                 return;
                                             }

                                             // Wraps creation and insertion in one transaction;
                                             // Commit runs even when the created node is not an
                                             // IDevice or AddDevice returns false, in which case
                                             // the selection is left unchanged.
                                             using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Adding, deviceInformation.Name)))
                                             {
                                                 if (deviceInformation.CreateConfigurationNode!() is IDevice newChild &&
                                                     selectedSystem.AddDevice(addDeviceCommandParameters.Slot.Index, newChild))
                                                 {
                                                     _protectProjectService.Project.SelectedNode = newChild;
                                                 }

                                                 transaction.Commit();
                                             }
                                         }, "Add Device");
    }

    #endregion

    #region AddItemCommand

    /// <summary>
    /// The parameter is ignored; this command always adds a top-level system.
    /// </summary>
    private async Task AddItem(IConfigurationNode? configurationNode)
    {
        await AddSystem();
    }

    private async Task AddSystem()
    {
        await MonitoredTask.ExecuteTask(() =>
                                        {
                                            var systemChoice = _hardwareDeviceSelectorWizardService.AskForSystemChoice();

                                            if (systemChoice == null)
                                            {
                                                return;
                                            }

                                            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Adding, systemChoice.Name)))
                                            {
                                                // The cast throws InvalidCastException if the chosen
                                                // node is not a HardwareDevice; the Add below fires
                                                // CollectionChanged, which re-raises the remove
                                                // command's can-execute.
                                                var newSystem = (HardwareDevice)systemChoice.CreateConfigurationNode!();
                                                _protectProjectService.Project.Configuration.HardwareDevices.Add(newSystem);
                                                _protectProjectService.Project.SelectedNode = newSystem;

                                                transaction.Commit();
                                            }
                                        }, nameof(AddSystem));
    }

    #endregion

    /// <summary>
    /// Removes the node passed as parameter, not the project's SelectedNode; a null parameter does
    /// nothing.
    /// </summary>
    private async Task RemoveCurrentItem(IConfigurationNode? configurationNode)
    {
        await MonitoredTask.ExecuteTask(() =>
                                        {
                                            if (configurationNode != null)
                                            {
                                                configurationNode.RemoveConfigurationNodeWithConfirmation(_configurationService, _dialogService);
                                            }
                                        }, nameof(RemoveCurrentItem));
    }

    /// <summary>
    /// The open flag and subscriptions are refreshed before can-execute is re-raised, so the
    /// evaluation sees the new project.
    /// </summary>
    private void HandleProjectStatusChange(IProjectService sender, ProjectStatusChangedEventArgs args)
    {
        RefreshIsOpen();
        RefreshRegisteringProjectEvents();
        RemoveCurrentItemCommand.RaiseCanExecuteChanged();
    }

    private void RefreshRegisteringProjectEvents()
    {
        // Re-subscribes only when the service holds a different project; detaching from the old
        // one first keeps handlers from accumulating.
        if (!Equals(_project, _protectProjectService.Project))
        {
            if (_project != null)
            {
                _project.PropertyChanged -= OnProjectPropertyChanged;
            }

            _project = _protectProjectService.Project;

            if (_project != null)
            {
                _project.PropertyChanged += OnProjectPropertyChanged;
            }

            // The configuration follows the new project; when the project becomes null the
            // configuration is cleared and its collection handler detached.
            RefreshProjectConfigurationEventRegistration();
        }
    }

    private void RefreshProjectConfigurationEventRegistration()
    {
        // Same configuration means the handler is already attached; returning avoids attaching it
        // twice.
        if (Equals(_projectConfiguration, _project?.Configuration))
        {
            return;
        }

        if (_projectConfiguration != null)
        {
            _projectConfiguration.HardwareDevices.CollectionChanged -= OnConfigurationHardwareDevicesCollectionChanged;
        }

        _projectConfiguration = _project?.Configuration;

        if (_projectConfiguration != null)
        {
            _projectConfiguration.HardwareDevices.CollectionChanged += OnConfigurationHardwareDevicesCollectionChanged;
        }
    }

    private void RefreshIsOpen()
    {
        IsProjectOpen = _protectProjectService.Status.IsOpen();
    }

    /// <summary>
    /// Has no await, so it completes synchronously; a null node clears the selection.
    /// </summary>
    private async Task OnBreadcrumbObjectSelected(IConfigurationNode? configurationNode)
    {
        _protectProjectService.Project.SelectedNode = configurationNode;
    }

    #endregion
}
