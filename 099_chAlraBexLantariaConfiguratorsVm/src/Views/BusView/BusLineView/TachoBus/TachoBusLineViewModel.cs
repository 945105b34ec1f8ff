/*
 * Dialog view model that lists the connections of a SystemBusUsage as grid rows, one row per bus
 * line usage, with one column per rack device. UpdateRows builds each TachoBusLineEntry, and
 * UpdateDataSharingRow looks up the Mpc4g2 channel fed by that connection to fill the function
 * name and the choices. When the user picks another connection in a row, the entry calls
 * HandleDataSharingConnectionChange. That method swaps the connections inside one undo/redo
 * transaction and, on success, rebuilds all rows. OkCommand only sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Helper.GridCustomColumns;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using Vm600Texts = ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.TachoBus
{
    /// <summary>
    /// Has the same row logic as RawBusLineEntry, without the routing flag; the view model wires
    /// its handler to HandleDataSharingConnectionChange.
    /// </summary>
    public class TachoBusLineEntry : LantariaViewModel
    {
        private System.Action<ConnectionUsage, ConnectionUsage> _connectionChangeHandler;
        private bool _isUpdating;

        public ConnectionUsage SelectedConnectionUsage
        {
            get => GetValue<ConnectionUsage>();
            set => SetValue(value);
        }

        public IEnumerable<ConnectionUsage> AvailableConnectionUsages
        {
            get => GetValue<IEnumerable<ConnectionUsage>>();
            private set => SetValue(value);
        }

        public Dictionary<int, TachoBusLineSlotEntry> SlotInfo { get; set; }

        public void SetAvailableConnections(IEnumerable<ConnectionUsage> newAvailableConnections)
        {
            AvailableConnectionUsages = newAvailableConnections.OrderBy(c => c.GetUsedLines().First().LineNumber)
                .ToArray();
        }

        public void SetConnectionChangeHandler(Action<ConnectionUsage, ConnectionUsage> connectionChangeHandler)
        {
            _connectionChangeHandler = connectionChangeHandler;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // A null previous value is skipped, so the object initializer in UpdateRows, which
            // sets the first selection, never triggers a connection switch.
            if (propertyName != nameof(SelectedConnectionUsage) || previousValue == null)
            {
                return;
            }

            if (_isUpdating || _connectionChangeHandler == null)
            {
                return;
            }

            _isUpdating = true;
            _connectionChangeHandler((ConnectionUsage)(object)previousValue, (ConnectionUsage)(object)newValue);
            _isUpdating = false;
        }
    }

    public class TachoBusLineSlotEntry
    {
        public string FunctionName { get; set; }

        public bool IsActivated { get; set; }
    }

    public class TachoBusLineViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TachoBusLineViewModel));

        public bool? DialogResult
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public ObservableCollection<CustomColumn> Columns { get; } = [];

        public ObservableCollection<TachoBusLineEntry> Lines { get; } = [];

        public DelegateCommand OkCommand { get; }

        public SystemBusUsage SystemBusUsage { get; }

        public Vm600Rack Rack { get; }

        public bool IsMonitoringOnlyMode { get; }

        public TachoBusLineViewModel(SystemBusUsage systemBusUsage, bool isMonitoringOnlyMode)
        {
            SystemBusUsage = systemBusUsage;
            // Rack must be assigned before GenerateColumns and UpdateRows, since both read
            // Rack.Devices. The cast throws if the parent of the system usage is not a Vm600Rack.
            Rack = (Vm600Rack)systemBusUsage.SystemUsage.Parent;

            GenerateColumns();
            UpdateRows();

            OkCommand = new DelegateCommand(OnOkCommand);

            IsMonitoringOnlyMode = isMonitoringOnlyMode;
        }

        private void OnOkCommand()
        {
            DialogResult = true;
        }

        private void GenerateColumns()
        {
            // The key strings interpolate constant zeros, giving "C0C" and "0" for the bus line
            // column.
            Columns.Add(new CustomColumn($"C{0}C", $"{0}", Vm600Texts.SystemBus.Bus_Lines));
            
            foreach (IDevice device in Rack.Devices)
            {
                // Columns follow Rack.Devices order and are keyed by slot number, so slot 3 gives
                // "0D31".
                Columns.Add(new CustomColumn($"{0}D{device.SlotNumber}{1}", $"{0}", device.Name, device.Type.Name));
            }
        }

        private void UpdateRows()
        {
            // Distinct drops a connection listed on several non-empty lines, and grouping by
            // SystemBusLineUsage keeps the first connection of each line usage. Each line usage
            // therefore yields exactly one row.
            var allConnections = SystemBusUsage.Lines
                .Where(l => !l.IsEmpty)
                .SelectMany(l => l.Connections)
                .Distinct()
                .GroupBy(c => c.SystemBusLineUsage)
                .Select(g => g.First())
                .ToList();

            // Rows are rebuilt from scratch, so the entries and handlers from the previous build
            // are dropped.
            Lines.Clear();

            foreach (ConnectionUsage connection in allConnections.OrderBy(c => c.GetUsedLines().First().LineNumber))
            {
                // SlotInfo gets one cell per rack device, keyed by SlotNumber.Value; ToDictionary
                // throws if two devices share a slot number.
                var busLineEntry = new TachoBusLineEntry
                    {
                        SelectedConnectionUsage = connection,
                        SlotInfo = Rack.Devices.ToDictionary(c => c.SlotNumber.Value, _ => new TachoBusLineSlotEntry())
                    };
                
                UpdateDataSharingRow(busLineEntry, busLineEntry.SlotInfo);
                
                Lines.Add(busLineEntry);
            }
        }

        private void UpdateDataSharingRow(TachoBusLineEntry busLineEntry, Dictionary<int, TachoBusLineSlotEntry> tachoBusLineSlotEntries)
        {
            SystemUsage systemUsage = busLineEntry.SelectedConnectionUsage.SystemBusLineUsage.SystemBusUsage.SystemUsage;

            // If the device of ConnectionA is not an Mpc4g2Device, relatedChannel stays null, and
            // the row gets no function name and no choices.
            Mpc4g2Device connectionDevice = busLineEntry.SelectedConnectionUsage.ConnectionA.DeviceInputOutputIdentifier.Device as Mpc4g2Device;
            // Picks the first active single channel whose input channel is currently connected
            // through this row's connection.
            Mpc4g2SingleChannel relatedChannel = connectionDevice?.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>()
                .FirstOrDefault(c => Vm600BusAgent.TryGetConnection(systemUsage, c.InputChannel, out ConnectionUsage connectionUsage) && connectionUsage.Equals(busLineEntry.SelectedConnectionUsage));
            
            if (relatedChannel != null)
            {
                tachoBusLineSlotEntries[connectionDevice.SlotNumber].FunctionName = relatedChannel.Name;
                busLineEntry.SetAvailableConnections(Vm600BusAgent.GetAvailableDataConnections(systemUsage, relatedChannel.InputChannel, [busLineEntry.SelectedConnectionUsage]));
            }

            // Every slot cell is marked activated, whether or not a related channel was found.
            tachoBusLineSlotEntries.ForEach(e => e.Value.IsActivated = true);

            // The handler is attached last, after the initializer has set the selection, so only
            // later changes reach it.
            busLineEntry.SetConnectionChangeHandler(HandleDataSharingConnectionChange);
        }

        private void HandleDataSharingConnectionChange(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage)
        {
            string transactionMessage = string.Format(Vm600Texts.Bus.DataConnectionOn, newConnectionUsage.ConnectionA.Connection.Name);

            // Rows are rebuilt only after a successful switch, so the new entries match the
            // committed bus state.
            if (SwitchConnections(oldConnectionUsage, newConnectionUsage, transactionMessage, [oldConnectionUsage], [newConnectionUsage]))
            {
                UpdateRows();
            }
        }

        private bool SwitchConnections(ConnectionUsage oldConnectionUsage,
            ConnectionUsage newConnectionUsage,
            string transactionMessage,
            IEnumerable<ConnectionUsage> connectionsToRemove,
            IEnumerable<ConnectionUsage> connectionsToAdd)
        {
            // All removals run before any addition, inside a single transaction.
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(transactionMessage))
            {
                foreach (var connection in connectionsToRemove)
                {
                    BusAgent.Disconnect(SystemBusUsage.SystemUsage, connection);
                }

                foreach (var connection in connectionsToAdd)
                {
                    if (!BusAgent.TryConnect(SystemBusUsage.SystemUsage, connection))
                    {
                        _logger.Error($"Failed to move connection {oldConnectionUsage} to {newConnectionUsage}.");
                        // Returning here skips Commit and leaves the remaining connections
                        // unattempted. The using block still disposes the transaction, and the
                        // caller does not rebuild rows.
                        return false;
                    }
                }

                // Commit is reached only when every TryConnect has succeeded.
                transaction.Commit();
            }

            return true;
        }
    }
}
