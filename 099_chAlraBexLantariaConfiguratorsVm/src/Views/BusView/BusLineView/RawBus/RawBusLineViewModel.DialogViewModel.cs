/*
 * Backs a dialog that shows each used line of a rack's system bus as a grid row, with a line
 * column, one column per device slot and a routing column. The constructor builds the columns from
 * the rack's devices and then the rows from the bus usage. Each row is filled by a routine chosen
 * by its connection type: it marks the slots that take part, offers alternative connections and
 * installs a change handler. Every change handler swaps connections inside an undo/redo
 * transaction and rebuilds all rows when the swap succeeds. A separate command moves a
 * relay-driven line onto the OC bus and drops its row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Helper.GridCustomColumns;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.RawBus;

public class RawBusLineViewModel : LantariaViewModel, ICustomDialogViewModel
{
	/// <summary>
	/// Used only to report a failed connect in SwitchConnections.
	/// </summary>
	private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(RawBusLineViewModel));

	private readonly IDialogService _dialogService;

	/// <summary>
	/// Stored through the base class's GetValue/SetValue under the key "DialogResult". OnOkCommand
	/// sets it to true, and nothing in this class sets it to false or null.
	/// </summary>
	public bool? DialogResult
	{
		get
		{
			return GetValue<bool?>("DialogResult");
		}
		set
		{
			SetValue(value, "DialogResult");
		}
	}

	/// <summary>
	/// Built once in the constructor: the line column first, then one column per device in
	/// Rack.Devices order, then the routing column.
	/// </summary>
	public ObservableCollection<CustomColumn> Columns { get; } = new ObservableCollection<CustomColumn>();

	/// <summary>
	/// UpdateRows clears and refills this collection. OnRouteToOcBus removes single entries without
	/// a full rebuild.
	/// </summary>
	public ObservableCollection<RawBusLineEntry> Lines { get; } = new ObservableCollection<RawBusLineEntry>();

	public DelegateCommand OkCommand { get; }

	public SystemBusUsage SystemBusUsage { get; }

	public Vm600Rack Rack { get; }

	public DelegateCommand<RawBusLineEntry> RouteToOcBusCommand { get; }

	public bool IsMonitoringOnlyMode { get; }

	public RawBusLineViewModel(SystemBusUsage systemBusUsage, IDialogService dialogService, bool isMonitoringOnlyMode)
	{
		_dialogService = dialogService;
		SystemBusUsage = systemBusUsage;
		// The cast throws InvalidCastException if the system usage's parent is not a Vm600Rack.
		Rack = (Vm600Rack)systemBusUsage.SystemUsage.Parent;
		IsMonitoringOnlyMode = isMonitoringOnlyMode;
		// Rack must be assigned before these two calls because both read Rack.Devices.
		GenerateColumns();
		UpdateRows();
		OkCommand = new DelegateCommand(OnOkCommand);
		RouteToOcBusCommand = new DelegateCommand<RawBusLineEntry>(OnRouteToOcBus);
	}

	private void OnOkCommand()
	{
		DialogResult = true;
	}

	private void GenerateColumns()
	{
		Columns.Add(new CustomColumn("LineColumn", "NameCategory", SystemBus.Bus_Lines, null));
		foreach (IDevice device in Rack.Devices)
		{
			// A slot column is keyed by slot number, so a device in slot 3 gives "Slot3Column".
			// Row SlotInfo dictionaries use the same slot numbers as keys.
			Columns.Add(new CustomColumn("Slot" + device.SlotNumber + "Column", "NameCategory", device.Name, device.Type.Name));
		}

		Columns.Add(new CustomColumn("RoutingColumn", "NameCategory", SystemBus.Bus_Routing, null));
	}

	private void UpdateRows()
	{
		// Flattens the connections of all non-empty lines and removes duplicates. It then groups
		// them by owning line and keeps the first of each group, so each bus line yields one row:
		// a line carrying connections A and B shows only A.
		var list = (from l in SystemBusUsage.Lines.Where((SystemBusLineUsage l) => !l.IsEmpty).SelectMany((SystemBusLineUsage l) => l.Connections).Distinct()
			group l by l.SystemBusLineUsage into g
			select g.First() into c
			select c).ToList();
		Lines.Clear();
		// Rows are sorted by the lowest used line number of their chosen connection. First throws
		// if a connection reports no used lines.
		foreach (ConnectionUsage selectedConnectionUsage in list.OrderBy((ConnectionUsage c) => c.GetUsedLines().First().LineNumber))
		{
			RawBusLineEntry rawBusLineEntry = new RawBusLineEntry
			{
				SelectedConnectionUsage = selectedConnectionUsage,
				SlotInfo = Rack.Devices.ToDictionary((IDevice c) => c.SlotNumber.Value, (IDevice _) => new RawBusLineSlotEntry())
			};
			switch (rawBusLineEntry.SelectedConnectionUsage.ConnectionType)
			{
			case ConnectionType.Data:
				UpdateDataSharingRow(rawBusLineEntry, rawBusLineEntry.SlotInfo);
				break;
			case ConnectionType.Relay:
				UpdateRelayRow(rawBusLineEntry, rawBusLineEntry.SlotInfo);
				break;
			case ConnectionType.RedLine:
				UpdateRedlineRow(rawBusLineEntry, rawBusLineEntry.SlotInfo);
				break;
			case ConnectionType.Status:
				UpdateStatuslineRow(rawBusLineEntry, rawBusLineEntry.SlotInfo);
				break;
			default:
				// An unknown connection type aborts the whole rebuild, leaving Lines partly
				// filled.
				throw new ArgumentOutOfRangeException();
			}
			Lines.Add(rawBusLineEntry);
		}
	}

	/// <summary>
	/// Labels and activates the connected slots, computes alternative status-line groups keyed by
	/// descriptor, and offers the first connection of each group. The handler captures the
	/// dictionary as computed here, not a later one.
	/// </summary>
	private void UpdateStatuslineRow(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries)
	{
		UpdateLineUsage(busLineEntry, rawBusLineSlotEntries, Bus.StatusLine);
		SystemBusLineUsage systemBusLineUsage = busLineEntry.SelectedConnectionUsage.SystemBusLineUsage;
		// The device set is every distinct device touched by any connection on this line.
		Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> availableStatusLineConnection = Vm600BusAgent.GetAvailableStatusLineConnection(systemBusLineUsage.SystemBusUsage.SystemUsage, systemBusLineUsage.Connections.SelectMany((ConnectionUsage c) => c.Connections.Select((DeviceConnection cs) => cs.DeviceInputOutputIdentifier.Device)).Distinct(), systemBusLineUsage.Connections);
		busLineEntry.SetAvailableConnections(availableStatusLineConnection.Select((KeyValuePair<SystemBusLineDescriptor, List<ConnectionUsage>> c) => c.Value.First()));
		busLineEntry.SetConnectionChangeHandler(delegate(ConnectionUsage previousConnection, ConnectionUsage newConnection)
		{
			HandleStatusLineConnectionChange(previousConnection, newConnection, availableStatusLineConnection);
		});
	}

	private void HandleStatusLineConnectionChange(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage, Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> availableStatusLineConnection)
	{
		ConnectionUsage[] connectionsToRemove = oldConnectionUsage.SystemBusLineUsage.Connections.ToArray();
		// Single throws if the chosen connection belongs to no group or to more than one. This
		// differs from the redline handler, which takes the first match.
		List<ConnectionUsage> connectionsToAdd = availableStatusLineConnection.Single((KeyValuePair<SystemBusLineDescriptor, List<ConnectionUsage>> c) => c.Value.Contains(newConnectionUsage)).Value;
		string message = string.Format(Bus.StatuslineConnectionOn, newConnectionUsage.ConnectionA.Connection.Name);
		if (SwitchConnections(oldConnectionUsage, newConnectionUsage, message, connectionsToRemove, connectionsToAdd))
		{
			UpdateRows();
		}
	}

	/// <summary>
	/// Same flow as the status-line row, but with redline alternatives and label.
	/// </summary>
	private void UpdateRedlineRow(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries)
	{
		UpdateLineUsage(busLineEntry, rawBusLineSlotEntries, Bus.Redline);
		SystemBusLineUsage systemBusLineUsage = busLineEntry.SelectedConnectionUsage.SystemBusLineUsage;
		Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> availableRedLineConnection = Vm600BusAgent.GetAvailableRedLineConnection(systemBusLineUsage.SystemBusUsage.SystemUsage, systemBusLineUsage.Connections.SelectMany((ConnectionUsage c) => c.Connections.Select((DeviceConnection cs) => cs.DeviceInputOutputIdentifier.Device)).Distinct(), systemBusLineUsage.Connections);
		busLineEntry.SetAvailableConnections(availableRedLineConnection.Select((KeyValuePair<SystemBusLineDescriptor, List<ConnectionUsage>> a) => a.Value.First()));
		busLineEntry.SetConnectionChangeHandler(delegate(ConnectionUsage previousConnection, ConnectionUsage newConnection)
		{
			HandleRedlineConnectionChange(previousConnection, newConnection, availableRedLineConnection);
		});
	}

	private void HandleRedlineConnectionChange(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage, Dictionary<SystemBusLineDescriptor, List<ConnectionUsage>> availableRedLineConnection)
	{
		ConnectionUsage[] connectionsToRemove = oldConnectionUsage.SystemBusLineUsage.Connections.ToArray();
		// If several groups contain the new connection, the first one is used and its whole group
		// is connected.
		ConnectionUsage[] connectionsToAdd = availableRedLineConnection.First((KeyValuePair<SystemBusLineDescriptor, List<ConnectionUsage>> a) => a.Value.Contains(newConnectionUsage)).Value.ToArray();
		string message = string.Format(Bus.RedlineConnectionOn, newConnectionUsage.ConnectionA.Connection.Name);
		if (SwitchConnections(oldConnectionUsage, newConnectionUsage, message, connectionsToRemove, connectionsToAdd))
		{
			UpdateRows();
		}
	}

	/// <summary>
	/// Finds the devices reached through the row's connection, activates the slot range they span
	/// and labels each of their slots with usedSlotName.
	/// </summary>
	private static void UpdateLineUsage(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries, string usedSlotName)
	{
		IEnumerable<IDevice> busConnectedDevices = Vm600BusAgent.GetBusConnectedDevices(busLineEntry.SelectedConnectionUsage);
		List<int> usedSlotNumbers = busConnectedDevices.Select((IDevice d) => d.SlotNumber.Value).ToList();
		ActivateConnectedSlots(rawBusLineSlotEntries, usedSlotNumbers);
		foreach (IDevice item in busConnectedDevices)
		{
			rawBusLineSlotEntries[item.SlotNumber.Value].FunctionName = usedSlotName;
		}
	}

	private void UpdateDataSharingRow(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries)
	{
		SystemUsage systemUsage = busLineEntry.SelectedConnectionUsage.SystemBusLineUsage.SystemBusUsage.SystemUsage;
		// Applies only when the A-side device is an Mpc4g2Device. It looks for the first active
		// single channel whose input channel resolves to this row's connection. Without such a
		// channel the row gets no label and no alternatives.
		if (((busLineEntry.SelectedConnectionUsage.ConnectionA.DeviceInputOutputIdentifier.Device as Mpc4g2Device)?.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>())?.FirstOrDefault((Mpc4g2SingleChannel c) => Vm600BusAgent.TryGetConnection(systemUsage, c.InputChannel, out var foundConnectionUsage) && foundConnectionUsage.Equals(busLineEntry.SelectedConnectionUsage)) is { } mpc4g2SingleChannel)
		{
			rawBusLineSlotEntries[mpc4g2SingleChannel.InputChannel.Device.SlotNumber].FunctionName = mpc4g2SingleChannel.Name;
			busLineEntry.SetAvailableConnections(Vm600BusAgent.GetAvailableDataConnections(systemUsage, mpc4g2SingleChannel.InputChannel, new[] { busLineEntry.SelectedConnectionUsage }));
		}
		// Data rows activate every slot, whether or not a channel was found.
		rawBusLineSlotEntries.ForEach(delegate(KeyValuePair<int, RawBusLineSlotEntry> e)
		{
			e.Value.IsActivated = true;
		});
		busLineEntry.SetConnectionChangeHandler(HandleDataSharingConnectionChange);
	}

	private void HandleDataSharingConnectionChange(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage)
	{
		string message = string.Format(Bus.DataConnectionOn, newConnectionUsage.ConnectionA.Connection.Name);
		// A data swap removes exactly the old connection and adds exactly the new one, unlike the
		// other types, which replace every connection on the line.
		if (SwitchConnections(oldConnectionUsage, newConnectionUsage, message, new[] { oldConnectionUsage }, new[] { newConnectionUsage }))
		{
			UpdateRows();
		}
	}

	private void UpdateRelayRow(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries)
	{
		// Without a relay source the row keeps inactive slots, no alternatives and no change
		// handler, and it is not marked routable.
		if (!Vm600BusAgent.TryFindRelaySource(busLineEntry.SelectedConnectionUsage, out var rlc16Relay, out var relatedLogicalFunctions))
		{
			return;
		}
		SystemUsage systemUsage = busLineEntry.SelectedConnectionUsage.SystemBusLineUsage.SystemBusUsage.SystemUsage;
		IEnumerable<Dictionary<IDevice, ConnectionUsage>> possibleConnectionsSet = Vm600BusAgent.GetAvailableRelayConnections(systemUsage, rlc16Relay, relatedLogicalFunctions, busLineEntry.SelectedConnectionUsage.SystemBusLineUsage.Connections, BusType.RawBus);
		// Each possible set is a device-to-connection map, and its first value stands for the
		// whole set in the selection list.
		busLineEntry.SetAvailableConnections(possibleConnectionsSet.Select((Dictionary<IDevice, ConnectionUsage> c) => c.Values.First()));
		busLineEntry.CanBeRoutedToOcBus = true;
		rawBusLineSlotEntries[rlc16Relay.Device.SlotNumber].FunctionName = rlc16Relay.Name;
		foreach (Mpc4g2LogicalFunction item in relatedLogicalFunctions)
		{
			rawBusLineSlotEntries[item.Device.SlotNumber].FunctionName = item.Name;
		}
		// Spans the relay slot and every logical-function slot. With the relay in slot 5 and
		// functions in slots 2 and 8, slots 2 through 8 are activated.
		List<int> usedSlotNumbers = relatedLogicalFunctions.Select((Mpc4g2LogicalFunction lf) => lf.Device.SlotNumber).Concat(new int[1] { rlc16Relay.Device.SlotNumber }).ToList();
		ActivateConnectedSlots(rawBusLineSlotEntries, usedSlotNumbers);
		busLineEntry.SetConnectionChangeHandler(delegate(ConnectionUsage previousConnection, ConnectionUsage newConnection)
		{
			HandleRelayConnectionChanged(previousConnection, newConnection, possibleConnectionsSet);
		});
	}

	private void HandleRelayConnectionChanged(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage, IEnumerable<Dictionary<IDevice, ConnectionUsage>> possibleConnectionsSet)
	{
		ConnectionUsage[] connectionsToRemove = oldConnectionUsage.SystemBusLineUsage.Connections.ToArray();
		// Connects every value of the first set that contains the new connection, after all
		// current line connections are removed.
		IEnumerable<ConnectionUsage> connectionsToAdd = possibleConnectionsSet.First((Dictionary<IDevice, ConnectionUsage> c) => c.Values.Any((ConnectionUsage v) => v.Equals(newConnectionUsage))).Values;
		string message = string.Format(Bus.RelayConnectionOn, newConnectionUsage.ConnectionA.Connection.Name);
		if (SwitchConnections(oldConnectionUsage, newConnectionUsage, message, connectionsToRemove, connectionsToAdd))
		{
			UpdateRows();
		}
	}

	/// <summary>
	/// Activates every slot from the lowest to the highest used number, including the slots in
	/// between. Used slots {4, 7} activate 4, 5, 6 and 7 where they exist, and numbers with no
	/// device are skipped. Min throws on an empty sequence.
	/// </summary>
	private static void ActivateConnectedSlots(Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries, IEnumerable<int> usedSlotNumbers)
	{
		int num = usedSlotNumbers.Min();
		int num2 = usedSlotNumbers.Max();
		for (int i = num; i <= num2; i++)
		{
			if (rawBusLineSlotEntries.TryGetValue(i, out var value))
			{
				value.IsActivated = true;
			}
		}
	}

	/// <summary>
	/// Disconnects everything in the remove set, then connects the add set in order. On the first
	/// failed connect it logs and returns false before Commit, so the transaction ends uncommitted.
	/// Callers rebuild rows only on true.
	/// </summary>
	private bool SwitchConnections(ConnectionUsage oldConnectionUsage, ConnectionUsage newConnectionUsage, string transactionMessage, IEnumerable<ConnectionUsage> connectionsToRemove, IEnumerable<ConnectionUsage> connectionsToAdd)
	{
		using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(transactionMessage))
		{
			foreach (ConnectionUsage item in connectionsToRemove)
			{
				BusAgent.Disconnect(SystemBusUsage.SystemUsage, item);
			}
			foreach (ConnectionUsage connectionUsage in connectionsToAdd)
			{
				if (!BusAgent.TryConnect(SystemBusUsage.SystemUsage, connectionUsage))
				{
					_logger.Error($"Cannot connect {oldConnectionUsage} to {newConnectionUsage}");
					return false;
				}
			}
			transaction.Commit();
		}
		return true;
	}

	/// <summary>
	/// Throws if the row has no relay source. With more than one logical function it re-adds them
	/// as a logical function on the OC bus; with exactly one it reconnects the relay on the OC bus.
	/// With none, nothing changes and the transaction ends uncommitted.
	/// </summary>
	private void OnRouteToOcBus(RawBusLineEntry entry)
	{
		if (!Vm600BusAgent.TryFindRelaySource(entry.SelectedConnectionUsage, out var rlc16Relay, out var relatedLogicalFunctions))
		{
			throw new ArgumentOutOfRangeException("entry.SelectedConnectionUsage", "Cannot find connected Rlc16 relay");
		}
		using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(SystemBus.SwitchedLineToOcBus))
		{
			if (relatedLogicalFunctions.Count() > 1)
			{
				// The old wiring is removed first, inside the same transaction as the re-add, so a
				// failed re-add is left uncommitted.
				Vm600BusAgent.RemoveLogicalFunction(SystemBusUsage.SystemUsage, rlc16Relay, relatedLogicalFunctions, removeRedlineStatusLine: false);
				if (Vm600BusAgent.TryAddLogicalFunction(SystemBusUsage.SystemUsage, rlc16Relay, relatedLogicalFunctions, includeRedlineStatusLine: false, out var _, BusType.OcBus))
				{
					transaction.Commit();
					// The row is dropped only after a successful commit, and the other rows are
					// not rebuilt.
					Lines.Remove(entry);
				}
				else
				{
					_dialogService.ShowErrorBox(SystemBus.UnableToSwitchLineToRawBus, "ERROR");
				}
			}
			else if (relatedLogicalFunctions.Count() == 1)
			{
				Mpc4g2LogicalFunction logicalFunction = relatedLogicalFunctions.Single();
				// Same remove-then-reconnect sequence as above, but for a single logical function.
				Vm600BusAgent.RemoveRlcRelay(SystemBusUsage.SystemUsage, rlc16Relay, logicalFunction, removeRedlineStatusLine: false);
				if (Vm600BusAgent.TryConnectRlcRelay(SystemBusUsage.SystemUsage, rlc16Relay, logicalFunction, includeRedlineStatusLine: false, out var _, BusType.OcBus))
				{
					transaction.Commit();
					// On success only this row leaves the grid. On failure an error box is shown
					// and the row stays.
					Lines.Remove(entry);
				}
				else
				{
					_dialogService.ShowErrorBox(SystemBus.UnableToSwitchLineToOcBus, "ERROR");
				}
			}
		}
	}
}
