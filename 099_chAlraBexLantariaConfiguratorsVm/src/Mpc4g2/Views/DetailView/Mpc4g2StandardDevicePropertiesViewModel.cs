/*
 * Exposes an Mpc4g2 standard device to the properties view and keeps the WatchRlc16RelayStatus
 * flag in sync with the device's RequireRedLineAndStatusLine value in both directions. When the
 * user changes the flag, the handler opens an undo/redo transaction and adds or removes
 * red-line/status-line bus usage for each remote RLC16 relay. Only if that succeeds does it write
 * the flag to the device and commit. When the device changes, or its own property changes, the
 * device value is copied back into the flag.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView;

using System.ComponentModel;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using LocalizedDisplayNameAttribute = ch.AlraBex.Lantaria.LocalizedDisplayNameAttribute;

public class Mpc4g2StandardDevicePropertiesViewModel : LantariaViewModel
{
    /// <summary>
    /// Resolved once in the constructor from the static service provider, and dereferenced with !
    /// only when a relay's red-line/status-line cannot be added.
    /// </summary>
    private readonly IDialogService? _dialogService;
    private readonly IApplicationEnvironmentService? _applicationEnvironmentService;

    public Mpc4g2StandardDevicePropertiesViewModel()
    {
        _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        _applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
    }

    public IEnumerable<TimeSpan> MonitoringUpdateRates => global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2StandardDevice.SupportedUpdateRates;

    public Mpc4g2StandardDevice? StandardDevice
    {
        get => GetValue<Mpc4g2StandardDevice?>();
        set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(Bus), nameof(Bus.WatchRLC16RelayStatus))]
    public bool WatchRlc16RelayStatus
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(StandardDevice))]
    public bool SupportRedLineAndStatusLine => StandardDevice?.Rack?.SupportRedLineAndStatusLine ?? false;

    protected override void HandleAfterNewValueSet<T>(string propertyName, T? previousValue, T? newValue) where T : default
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(WatchRlc16RelayStatus):
                // The flag is also set from the device side (device swap, device property change).
                // In that case it already equals the device value, so this early return keeps
                // those updates from touching the bus or opening a transaction.
                if (StandardDevice == null || StandardDevice.RequireRedLineAndStatusLine == WatchRlc16RelayStatus)
                {
                    return;
                }

                using (var transaction = UndoRedoManager.Instance.StartTransaction(
                           string.Format(UndoRedo.PropertyChangeFromToMessage, Bus.WatchRLC16RelayStatus, previousValue, newValue)))
                {
                    if (!TryHandleRelayBusUsage())
                    {
                        // Leaving the using block without Commit disposes the transaction
                        // uncommitted, and the device value stays unchanged.
                        break;
                    }

                    StandardDevice.RequireRedLineAndStatusLine = WatchRlc16RelayStatus;

                    transaction.Commit();
                }

                break;

            case nameof(StandardDevice):
                if (previousValue is Mpc4g2StandardDevice prevMpc4g2StandardDevice)
                {
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(prevMpc4g2StandardDevice, nameof(INotifyPropertyChanged.PropertyChanged), OnDevicePropertyChanged);
                }

                if (newValue is Mpc4g2StandardDevice newMpc4g2StandardDevice)
                {
                    // A weak subscription, so the view model does not hold the device's event list
                    // alive. The handler on the previous device is removed first, so only the
                    // current device drives the flag.
                    WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(newMpc4g2StandardDevice, nameof(INotifyPropertyChanged.PropertyChanged), OnDevicePropertyChanged);
                }

                // With no device, the flag falls back to true.
                WatchRlc16RelayStatus = StandardDevice?.RequireRedLineAndStatusLine ?? true;

                break;
        }
    }

    private bool TryHandleRelayBusUsage()
    {
        var success = true;

        // Without a rack there is no system bus usage to edit, so the method reports success and
        // changes nothing.
        if (StandardDevice!.Rack != null)
        {
            var systemBusUsage = StandardDevice.Rack.SystemBusUsage;

            // A failed add does not stop the loop: later relays are still processed, and the
            // result is false if any add failed. Removals never make it fail.
            foreach (var rlc16Relay in StandardDevice.GetRemoteRlc16Relays())
            {
                Mpc4g2LogicalFunctionBooleanEntity? inputBooleanEntity = null;
                IEnumerable<Mpc4g2LogicalFunction>? mpc4g2LogicalFunctions = null;

                switch (rlc16Relay.Input)
                {
                    case Mpc4g2LogicalFunctionBooleanEntity booleanEntity:
                        inputBooleanEntity = booleanEntity;
                        break;
                    case Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunctionBooleanEntity:
                        // Only input gates of the relay-card function fed from a
                        // Mpc4g2LogicalFunctionBooleanEntity are taken; gates fed from any other kind
                        // of entity are skipped.
                        mpc4g2LogicalFunctions = rlc16LogicalFunctionBooleanEntity.LogicalFunction.InputGates.Select(ig => ig.BooleanEntity).OfType<Mpc4g2LogicalFunctionBooleanEntity>().Select(be => be.LogicalFunction);
                        // Takes the first input gate whose entity belongs to this device. If none
                        // does, or its entity is not an Mpc4g2 entity, the result is null and the
                        // relay is skipped below.
                        inputBooleanEntity = rlc16LogicalFunctionBooleanEntity.LogicalFunction.InputGates.FirstOrDefault(ig => StandardDevice!.Equals(ig.BooleanEntity.Device))?.BooleanEntity as Mpc4g2LogicalFunctionBooleanEntity;
                        break;
                }

                // Relays with no relay connection found on the bus are left alone; the found
                // connection itself is discarded.
                if (inputBooleanEntity != null && Vm600BusAgent.TryFindRlcRelayConnection(systemBusUsage, rlc16Relay, inputBooleanEntity.LogicalFunction, out _))
                {
                    if (WatchRlc16RelayStatus)
                    {
                        // mpc4g2LogicalFunctions is a deferred LINQ query, so Any() and the bus
                        // call each enumerate the input gates again.
                        if (mpc4g2LogicalFunctions != null && mpc4g2LogicalFunctions.Any())
                        {
                            if (!Vm600BusAgent.TryAddRedLineStatusLineForLogicalFunction(systemBusUsage, rlc16Relay.Device, mpc4g2LogicalFunctions, out _))
                            {
                                // On failure the error box is shown and a reset is queued. The
                                // caller then leaves the device value unchanged.
                                RevertWatchRlc16RelayStatus(inputBooleanEntity, rlc16Relay);

                                success = false;
                            }
                        }
                        else
                        {
                            if (!Vm600BusAgent.TryAddRedLineStatusLineForRelay(systemBusUsage, rlc16Relay.Device, inputBooleanEntity.LogicalFunction, out _))
                            {
                                RevertWatchRlc16RelayStatus(inputBooleanEntity!, rlc16Relay);

                                success = false;
                            }
                        }
                    }
                    else if (mpc4g2LogicalFunctions != null && mpc4g2LogicalFunctions.Any())
                    {
                        Vm600BusAgent.RemoveRedLineStatusLineForLogicalFunction(systemBusUsage, rlc16Relay, mpc4g2LogicalFunctions, false);
                    }
                    else
                    {
                        Vm600BusAgent.RemoveRedLineStatusLineForRelay(systemBusUsage, rlc16Relay.Device, inputBooleanEntity.LogicalFunction);
                    }
                }
            }
        }

        return success;
    }

    private void RevertWatchRlc16RelayStatus(Mpc4g2LogicalFunctionBooleanEntity inputBooleanEntity, Rlc16Relay rlc16Relay)
    {
        _dialogService!.ShowErrorBox(
            string.Format(Bus.CantWatchRLC16RelayStatusMessage, inputBooleanEntity.Device.SlotNumber, rlc16Relay.Device.SlotNumber),
            "ERROR");

        // The reset runs later at background dispatcher priority, after the current change handler
        // and its transaction have finished, instead of re-entering them. Example: device false,
        // user sets true, add fails. The device stays false, so the queued false matches it and
        // the handler returns early at the sync check.
        _applicationEnvironmentService!.DispatcherBeginInvoke(() => { WatchRlc16RelayStatus = false; }, DispatcherPriority.Background);
    }

    private void OnDevicePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only the RequireRedLineAndStatusLine change is mirrored; all other device property
        // changes are ignored.
        if (e.PropertyName == nameof(Mpc4g2Device.RequireRedLineAndStatusLine))
        {
            WatchRlc16RelayStatus = StandardDevice!.RequireRedLineAndStatusLine;
        }
    }
}
