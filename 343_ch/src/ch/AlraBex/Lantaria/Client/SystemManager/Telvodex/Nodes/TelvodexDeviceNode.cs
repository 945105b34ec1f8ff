/*
 * Represents one discovered card in the system manager tree. Its label and offered actions are
 * recomputed on every read from the current reachability of the card's network services. The label
 * adds the card's IP addresses when any service is reachable. Each reachable service (UDP system
 * configuration, TCP system configuration, main) unlocks its own group of actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.RebootCard;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Telvodex.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;

public class TelvodexDeviceNode : VmDeviceNode<TelvodexCardNetworkNode>
{
	/// <summary>
	/// One static instance is shared by every card node, so all cards report the same node type.
	/// </summary>
	internal static SystemManagerNodeType NodeType { get; } = new SystemManagerNodeType(EncodedStrings.Get(7343));

	private readonly TelvodexCardNetworkNode _networkNode;

	public override string Text
	{
		get
		{
			// The label includes addresses only if at least one service answers the reachability
			// check. Otherwise it is the bare serial number.
			if (_networkNode.NetworkNodeServices.Any((ch.AlraBex.Lantaria.Configuration.Utils.Discovery.INetworkNodeService s) => s.IsReachable()))
			{
				// Endpoints from all services are merged, null endpoints are dropped, and only
				// addresses are kept. Distinct makes an address shared by two services appear
				// once.
				string ipAddressesAsString = _networkNode.NetworkNodeServices.SelectMany((ch.AlraBex.Lantaria.Configuration.Utils.Discovery.INetworkNodeService n) => n.EndPoints).Where((System.Net.IPEndPoint ep) => ep != null)
					.Select((System.Net.IPEndPoint ep) => ep.Address)
					.Distinct()
					.GetIpAddressesAsString();
				return string.Format(EncodedStrings.Get(6733), _networkNode.SerialNumber, ipAddressesAsString);
			}
			return _networkNode.SerialNumber;
		}
	}

	public override Image Icon => Properties.Resources.TelvoDexCardIcon;

	public override IActionDescriptor[] AvailableActions
	{
		get
		{
			// A new list is built on each read, so menus reflect reachability at that moment. A
			// card with no reachable service offers no actions.
			List<IActionDescriptor> list = new List<IActionDescriptor>();
			if (_networkNode.SysConfigUdpService.IsReachable())
			{
				list.Add(Singleton<TelvodexIpConfigurationActionDescriptor>.Instance);
				list.Add(RebootCardActionDescriptor.Instance);
				list.Add(SetModbusConfigurationDescriptor.Instance);
			}
			// The TCP group includes time reference configuration, which connects through this
			// same SysConfigTcpService.
			if (_networkNode.SysConfigTcpService.IsReachable())
			{
				list.Add(Singleton<FirmwareUpgradeActionDescriptor>.Instance);
				list.Add(Singleton<TimeReferenceConfigurationActionDescriptor>.Instance);
				list.Add(GetModbusConfigurationActionDescriptor.Instance);
			}
			if (_networkNode.MainService.IsReachable())
			{
				list.Add(Singleton<TelvodexSaveDiagnosticsInfoActionDescriptor>.Instance);
				list.Add(SaveDataLogsActionDescriptor.Instance);
			}
			return list.ToArray();
		}
	}

	public override SystemManagerNodeType Type => NodeType;

	public override string FirmwareFileFilter => Properties.Resources.TelvoDexFirmwareFileFilter;

	public override string FirmwareFolder => Properties.Resources.TelvoDexFirmwareFolder;

	public TelvodexDeviceNode(TelvodexCardNetworkNode networkNode, ISystemManagerNode parent)
		: base(networkNode, parent)
	{
		// Keeps a typed reference so the properties above can reach the card's services directly.
		_networkNode = networkNode;
	}
}
