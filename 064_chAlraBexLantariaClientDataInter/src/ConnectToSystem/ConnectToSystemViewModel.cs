/*
 * A dialog view model that lets the user confirm either devices found by discovery or manually
 * entered IP addresses. Two commands switch the mode flag, and the validate command confirms by
 * setting DialogResult to true. Validation is allowed only when the active mode's collection is
 * non-null and non-empty. Each setter that affects this re-queries the command's CanExecute, but
 * only when SetValue reports a change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.ConnectToSystem;

public class ConnectToSystemViewModel : LantariaViewModel, ICustomDialogViewModel
{
    public ConnectToSystemViewModel()
    {
        ValidateCommand = new DelegateCommand(HandleValidateCommand, CanExecuteValidateCommand);
        SelectDiscoveryCommand = new DelegateCommand(HandleSelectDiscoveryCommand);
        SelectManualIPCommand = new DelegateCommand(HandleSelectManualIPCommand);

        // Discovery is the starting mode; assigning through the property also re-evaluates the
        // validate command.
        IsUsingDiscovery = true;
    }

    /// <summary>
    ///     Gets or sets if the dialog has been confirmed (true) or canceled (false) or none (null)
    /// </summary>
    public bool? DialogResult
    {
        get => GetValue<bool?>();
        set => SetValue(value);
    }

    public DelegateCommand ValidateCommand { get; }

    public DelegateCommand SelectDiscoveryCommand { get; }

    public DelegateCommand SelectManualIPCommand { get; }

    public bool IsUsingDiscovery
    {
        get => GetValue<bool>();
        set
        {
            if (SetValue(value))
            {
                // The validate check branches on this flag, so switching modes can enable or
                // disable confirmation.
                ValidateCommand.RaiseCanExecuteChanged();
            }
        }
    }

    public IEnumerable<IPAddress> ManualIPAddresses
    {
        get => GetValue<IEnumerable<IPAddress>>();
        set
        {
            if (SetValue(value))
            {
                ValidateCommand.RaiseCanExecuteChanged();
            }
        }
    }

    public IEnumerable<DiscoveredDeviceIdentifier> SelectedDiscoveredDevicesIdentifiers
    {
        get => GetValue<IEnumerable<DiscoveredDeviceIdentifier>>();
        set
        {
            if (SetValue(value))
            {
                ValidateCommand.RaiseCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// This view model only ever sets true; nothing here sets false or null.
    /// </summary>
    private void HandleValidateCommand() => DialogResult = true;

    /// <summary>
    /// For example, in manual mode with one IP address and no selected devices, this returns true;
    /// switching to discovery makes it false.
    /// </summary>
    private bool CanExecuteValidateCommand() => IsUsingDiscovery
        ? SelectedDiscoveredDevicesIdentifiers is not null && SelectedDiscoveredDevicesIdentifiers.Any()
        : ManualIPAddresses is not null && ManualIPAddresses.Any();

    private void HandleSelectDiscoveryCommand() => IsUsingDiscovery = true;

    private void HandleSelectManualIPCommand() => IsUsingDiscovery = false;
}
