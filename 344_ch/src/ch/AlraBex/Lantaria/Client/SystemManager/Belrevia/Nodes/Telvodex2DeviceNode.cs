/*
 * Defines the tree node for one card and the type node that groups such cards. The device node's
 * label and action list are recomputed on each read from the live state of its network services.
 * An unreachable card shows only its serial number, and each action is offered only when the
 * service it uses is reachable. The icon, firmware filter and folder come from resources, and all
 * instances share one static node type.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes
{
	public class Telvodex2DeviceNode : VmDeviceNode<Telvodex2CardNetworkNode>
	{
		/// <summary>
		/// Holds the same object the base receives as its network node, since both come from the
		/// one constructor argument.
		/// </summary>
		private readonly Telvodex2CardNetworkNode _networkNode;

		private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType(KKRUKGYQPI.SEQUGERPPM(14056));

		internal static SystemManagerNodeType NodeType => _nodeType;

		public override string Text
		{
			get
			{
				// If no service at all is reachable, the label falls back to the bare serial
				// number.
				if (!_networkNode.NetworkNodeServices.Any((INetworkNodeService s) => s.IsReachable()))
				{
					return _networkNode.SerialNumber;
				}
				// Gathers the addresses of every end point of every service, including services
				// that are not reachable. Null end points are skipped and duplicate addresses are
				// dropped, so an address shared by two services is listed once.
				string text = TcpUtil.GetIpAddressesAsString((from ep in _networkNode.NetworkNodeServices.SelectMany((INetworkNodeService n) => n.EndPoints)
					where ep != null
					select ep.Address).Distinct());
				return _networkNode.SerialNumber + KKRUKGYQPI.SEQUGERPPM(13312) + text + KKRUKGYQPI.SEQUGERPPM(13428);
			}
		}

		public override Image Icon => Properties.Resources.Telvodex2CardIcon;

		public override IActionDescriptor[] AvailableActions
		{
			get
			{
				List<IActionDescriptor> list = new List<IActionDescriptor>();
				// Each reachability check enables its own actions. UDP configuration enables IP
				// configuration, TCP configuration enables firmware upgrade, and the main service
				// enables diagnostics and, with a recent enough command set, the station
				// description download.
				if (_networkNode.SysConfigUdpService.IsReachable())
				{
					list.Add(Singleton<Telvodex2IpConfigurationActionDescriptor>.Instance);
				}
				if (_networkNode.SysConfigTcpService.IsReachable())
				{
					list.Add(Singleton<Telvodex2FirmwareUpgradeActionDescriptor>.Instance);
				}
				if (_networkNode.MainService.IsReachable())
				{
					list.Add(Singleton<Telvodex2SaveDiagnosticsInfoActionDescriptor>.Instance);
					int? commandSetVersion = base.NetworkNode.MainService.CommandSetVersion;
					int minimumCommandSetVersion = Telvodex2DownloadStationDescriptionActionDescriptor.MinimumCommandSetVersion;
					// A null command set version fails the HasValue test, so the action from the
					// class Telvodex2DownloadStationDescriptionActionDescriptor is added only when the version is known and at least its
					// minimum.
					if (commandSetVersion.GetValueOrDefault() >= minimumCommandSetVersion && commandSetVersion.HasValue)
					{
						list.Add(Singleton<Telvodex2DownloadStationDescriptionActionDescriptor>.Instance);
					}
				}
				// A new array is built on each read, so the actions reflect reachability at the
				// moment of the call.
				return list.ToArray();
			}
		}

		public override SystemManagerNodeType Type => _nodeType;

		public override string FirmwareFileFilter => Properties.Resources.Telvodex2FirmwareFileFilter;

		public override string FirmwareFolder => Properties.Resources.Telvodex2FirmwareFolder;

		public Telvodex2DeviceNode(Telvodex2CardNetworkNode networkNode, ISystemManagerNode parent)
			: base(networkNode, parent)
		{
			_networkNode = networkNode;
		}
	}
}

/// <summary>
/// Groups the card device nodes in the tree. Its base receives null, and its type is a static node
/// type separate from the device node's field.
/// </summary>
internal class Telvodex2TypeNode : VmTypeNode<Telvodex2DeviceNode>
{
	private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(KKRUKGYQPI.SEQUGERPPM(13770));

	public override string Text => Resources.Telvodex2CardType;

	public override Image Icon => Resources.Telvodex2CardsIcon;

	public override SystemManagerNodeType Type => m_nodeType;

	internal Telvodex2TypeNode()
		: base(null)
	{
	}
}
