/*
 * Keeps a view-model flag, WatchRlc16RelayStatus, in step with the selected SIL device's
 * RequireRedLineAndStatusLine value, in both directions. Setting SilDevice moves a weak
 * PropertyChanged subscription from the old device to the new one and copies the device value into
 * the flag. Device-side changes come back through OnDevicePropertyChanged. When the user changes
 * the flag, an undo/redo transaction adds or removes red line/status line entries on the rack's
 * system bus for each remote RLC16 relay. The device value is only written and committed if every
 * addition succeeds; otherwise an error box is shown and the flag is reset to false later on the
 * dispatcher.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

using Service = ch.AlraBex.Lantaria.Common.Windows.Service;

using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using Configuration = Lantaria.Common.Configuration;

using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;

public class Mpc4g2SilDevicePropertiesViewModel : LantariaViewModel
{
    #region Private members

    private readonly IDialogService _dialogService;
    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    #endregion Private members

    #region Public properties
    public IEnumerable<TimeSpan> MonitoringUpdateRates => global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2SilDevice.SupportedUpdateRates;

    public Mpc4g2SilDevice? SilDevice
    {
        get => GetValue<Mpc4g2SilDevice?>();
        set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus), nameof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus.WatchRLC16SILRelayStatus))]
    public bool WatchRlc16RelayStatus
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Reads false when there is no device or the device has no rack.
    /// </summary>
    [DependsOnProperty(nameof(SilDevice))]
    public bool SupportRedLineAndStatusLine => SilDevice?.Rack?.SupportRedLineAndStatusLine ?? false;

    #endregion Public properties

    #region Constructors and Initializers

    /// <summary>
    /// Both services come from the shared service provider at construction, so the dialog and
    /// dispatcher helpers are ready before any property is set.
    /// </summary>
    public Mpc4g2SilDevicePropertiesViewModel()
        : base()
    {
        _dialogService = Service.PrismServiceProvider.Instance.GetService<IDialogService>();
        _applicationEnvironmentService = Service.PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
    }

    #endregion Constructors and Initializers

    #region Private Methods

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(WatchRlc16RelayStatus):
                // The inequality check stops feedback loops: when the flag is copied from the
                // device (on SilDevice change or device notification), both values already match
                // and no transaction starts.
                if (SilDevice != null && SilDevice.RequireRedLineAndStatusLine != WatchRlc16RelayStatus)
                {
                    using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(ch.AlraBex.Lantaria.Localization.Common.UndoRedo.PropertyChangeFromToMessage,
                                                                                                     ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus.WatchRLC16RelayStatus,
                                                                                                     previousValue,
                                                                                                     newValue)))
                    {
                        // On failure the transaction is disposed without Commit and the device
                        // keeps its previous RequireRedLineAndStatusLine value.
                        if (TryHandleRelayBusUsage())
                        {
                            SilDevice.RequireRedLineAndStatusLine = WatchRlc16RelayStatus;
                            transaction.Commit();
                        }
                    }
                }
                break;

            case nameof(SilDevice):
                if ((previousValue as Mpc4g2SilDevice) is { } oldDevice)
                {
                    // Detaching the old device stops it from updating the flag of a view model
                    // that no longer shows it.
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(oldDevice, nameof(oldDevice.PropertyChanged), OnDevicePropertyChanged);
                }

                if ((newValue as Mpc4g2SilDevice) is { } newDevice)
                {
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(newDevice, nameof(newDevice.PropertyChanged), OnDevicePropertyChanged);
                }
                // Defaults to true when no device is set. This assignment re-enters the handler,
                // but the device value matches (or the device is null), so no bus change happens.
                WatchRlc16RelayStatus = SilDevice?.RequireRedLineAndStatusLine ?? true;
                break;
        }
    }

    /// <summary>
    /// Returns true unless an addition fails, including when the device has no rack. The loop does
    /// not stop at a failure, so every relay is processed and each failure raises its own error
    /// box.
    /// </summary>
    private bool TryHandleRelayBusUsage()
    {
        var treatOperationSucceeded = true;

        if (SilDevice.Rack is { } rack)
        {
            var systemBusUsage = rack.SystemBusUsage;

            foreach (var rlc16Relay in Mpc4g2ConfigurationHelper.GetRemoteRlc16Relays(SilDevice))
            {
                Mpc4g2LogicalFunctionBooleanEntity? outputBooleanEntity = null;

                // Relays whose input is not a boolean logical-function entity are skipped.
                if ((rlc16Relay.Input as Mpc4g2LogicalFunctionBooleanEntity) is { } booleanEntity)
                {
                    outputBooleanEntity = booleanEntity;
                }

                // Only relays that already have a connection on the system bus are touched.
                if (outputBooleanEntity != null && Vm600BusAgent.TryFindRlcRelayConnection(systemBusUsage, rlc16Relay, outputBooleanEntity.LogicalFunction, out _))
                {
                    if (WatchRlc16RelayStatus)
                    {
                        if (!Vm600BusAgent.TryAddRedLineStatusLineForRelay(systemBusUsage, rlc16Relay.Device, outputBooleanEntity.LogicalFunction, out _))
                        {
                            // On Error display a Message Explaining what the user needs to do
                            TreatErrorCannotWatchRlc16RelayStatus(outputBooleanEntity, rlc16Relay);
                            treatOperationSucceeded = false;
                        }
                    }
                    else
                    {
                        // The removal result is not checked, so unwatching cannot make the
                        // operation fail.
                        Vm600BusAgent.RemoveRedLineStatusLineForRelay(systemBusUsage, rlc16Relay.Device, outputBooleanEntity.LogicalFunction);
                    }
                }
            }
        }

        return treatOperationSucceeded;
    }

    private void TreatErrorCannotWatchRlc16RelayStatus(Mpc4g2LogicalFunctionBooleanEntity inputBooleanEntity, Rlc16Relay rlc16Relay)
    {
        _dialogService.ShowErrorBox(string.Format(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus.CantWatchRLC16RelayStatusMessage,
                                                  inputBooleanEntity.Device.SlotNumber, rlc16Relay.Device.SlotNumber),
                                    ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus.WatchRLC16RelayStatus);

        // The reset is queued at Background priority instead of being set directly inside the
        // flag's own change handling. Example: the flag goes false→true while the device holds
        // false, an addition fails, and the queued reset to false then matches the device, so no
        // new transaction runs.
        _applicationEnvironmentService.DispatcherBeginInvoke(() =>
        {
            WatchRlc16RelayStatus = false;
        }, DispatcherPriority.Background);
    }

    void OnDevicePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only RequireRedLineAndStatusLine is mirrored. The handler is attached only to the
        // current SilDevice, which is why it is dereferenced without a null check.
        if (e.PropertyName == nameof(Mpc4g2SilDevice.RequireRedLineAndStatusLine))
        {
            WatchRlc16RelayStatus = SilDevice!.RequireRedLineAndStatusLine;
        }
    }
    #endregion Private Methods
}
