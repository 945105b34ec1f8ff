using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView.RawBus;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Helper.GridCustomColumns;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView;

public class OcBusLineViewModel : LantariaViewModel, ICustomDialogViewModel
{
	private readonly IDialogService _dialogService;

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

	public ObservableCollection<CustomColumn> Columns { get; } = new ObservableCollection<CustomColumn>();

	public ObservableCollection<RawBusLineEntry> Lines { get; } = new ObservableCollection<RawBusLineEntry>();

	public DelegateCommand OkCommand { get; }

	public SystemBusUsage SystemBusUsage { get; }

	public Vm600Rack Rack { get; }

	public DelegateCommand<RawBusLineEntry> RouteToRawBusCommand { get; }

	public bool IsMonitoringOnlyMode { get; }

	public OcBusLineViewModel(SystemBusUsage systemBusUsage, IDialogService dialogService, bool isMonitoringOnlyMode)
	{
		_dialogService = dialogService;
		SystemBusUsage = systemBusUsage;
		Rack = (Vm600Rack)systemBusUsage.SystemUsage.Parent;
		IsMonitoringOnlyMode = isMonitoringOnlyMode;
		GenerateColumns();
		UpdateRows();
		OkCommand = new DelegateCommand(OnOkCommand);
		RouteToRawBusCommand = new DelegateCommand<RawBusLineEntry>(OnRouteToRawBus);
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
			Columns.Add(new CustomColumn("Slot" + device.SlotNumber + "Column", "NameCategory", device.Name, device.Type.Name));
		}
		Columns.Add(new CustomColumn("RoutingColumn", "NameCategory", SystemBus.Bus_Routing, null));
	}

	private void UpdateRows()
	{
		var list = (from l in SystemBusUsage.Lines.Where((SystemBusLineUsage l) => !l.IsEmpty).SelectMany((SystemBusLineUsage l) => l.Connections).Distinct()
			group l by l.SystemBusLineUsage into g
			select g.First()).ToList();
		Lines.Clear();
		foreach (ConnectionUsage selectedConnectionUsage in list.OrderBy((ConnectionUsage c) => c.GetUsedLines().First().LineNumber))
		{
			RawBusLineEntry rawBusLineEntry = new RawBusLineEntry
			{
				SelectedConnectionUsage = selectedConnectionUsage,
				SlotInfo = Rack.Devices.ToDictionary((IDevice c) => c.SlotNumber.Value, (IDevice _) => new RawBusLineSlotEntry())
			};
			switch (rawBusLineEntry.SelectedConnectionUsage.ConnectionType)
			{
			case ConnectionType.Relay:
				UpdateRelayRow(rawBusLineEntry, rawBusLineEntry.SlotInfo);
				break;
			case ConnectionType.RedLine:
				RawBusLineViewModel.UpdateLineUsage(rawBusLineEntry, rawBusLineEntry.SlotInfo, Bus.Redline);
				break;
			case ConnectionType.Status:
				RawBusLineViewModel.UpdateLineUsage(rawBusLineEntry, rawBusLineEntry.SlotInfo, Bus.StatusLine);
				break;
			}
			Lines.Add(rawBusLineEntry);
		}
	}

	private static void UpdateRelayRow(RawBusLineEntry busLineEntry, Dictionary<int, RawBusLineSlotEntry> rawBusLineSlotEntries)
	{
		if (!Vm600BusAgent.TryFindRelaySource(busLineEntry.SelectedConnectionUsage, out var rlc16Relay, out var relatedLogicalFunctions))
		{
			return;
		}
		rawBusLineSlotEntries[((ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Card)rlc16Relay.Device).SlotNumber].FunctionName = rlc16Relay.Name;
		foreach (Mpc4g2LogicalFunction item in relatedLogicalFunctions)
		{
			rawBusLineSlotEntries[((ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Card)item.Device).SlotNumber].FunctionName = item.Name;
		}
		List<int> usedSlotNumbers = relatedLogicalFunctions.Select((Mpc4g2LogicalFunction lf) => ((ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Card)lf.Device).SlotNumber).Concat(new int[1] { ((ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Card)rlc16Relay.Device).SlotNumber }).ToList();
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

	private void OnRouteToRawBus(RawBusLineEntry entry)
	{
		if (entry.SelectedConnectionUsage.ConnectionType != ConnectionType.Relay)
		{
			return;
		}
		if (!Vm600BusAgent.TryFindRelaySource(entry.SelectedConnectionUsage, out var rlc16Relay, out var relatedLogicalFunctions))
		{
			throw new ArgumentOutOfRangeException("entry.SelectedConnectionUsage", "Cannot find connected Rlc16 relay");
		}
		using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(SystemBus.SwitchedLineToRawBus))
		{
			if (relatedLogicalFunctions.Count() > 1)
			{
				Vm600BusAgent.RemoveLogicalFunction(SystemBusUsage.SystemUsage, rlc16Relay, relatedLogicalFunctions, removeRedlineStatusLine: false);
				if (Vm600BusAgent.TryAddLogicalFunction(SystemBusUsage.SystemUsage, rlc16Relay, relatedLogicalFunctions, includeRedlineStatusLine: false, out var _, BusType.RawBus))
				{
					transaction.Commit();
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
				Vm600BusAgent.RemoveRlcRelay(SystemBusUsage.SystemUsage, rlc16Relay, logicalFunction, removeRedlineStatusLine: false);
				if (Vm600BusAgent.TryConnectRlcRelay(SystemBusUsage.SystemUsage, rlc16Relay, logicalFunction, includeRedlineStatusLine: false, out var _, BusType.RawBus))
				{
					transaction.Commit();
					Lines.Remove(entry);
				}
				else
				{
					_dialogService.ShowErrorBox(SystemBus.UnableToSwitchLineToRawBus, "ERROR");
				}
			}
		}
	}
}
