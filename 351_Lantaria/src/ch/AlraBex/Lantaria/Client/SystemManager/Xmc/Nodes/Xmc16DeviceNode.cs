using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public abstract class Xmc16DeviceNode : VmDeviceNode<XmxDeviceNetworkNode>
	{
		private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType("XMC16");

		public override string Text => NetworkNode.SerialNumber;

		public override IActionDescriptor[] AvailableActions
		{
			get
			{
				List<IActionDescriptor> list = new List<IActionDescriptor>();
				if (NetworkNode.SysConfigTcpService.IsReachable())
				{
					list.Add(Singleton<Xmc16FirmwareUpgradeActionDescriptor>.Instance);
				}
				if (NetworkNode.SysConfigUdpService.IsReachable())
				{
					list.Add(Singleton<Xmc16IpConfigurationActionDescriptor>.Instance);
				}
				return list.ToArray();
			}
		}

		public override SystemManagerNodeType Type => _nodeType;

		public override string FirmwareFileFilter => Properties.Resources.Xmc16FirmwareFileFilter;

		public override string FirmwareFolder => Properties.Resources.Xmc16FirmwareFolder;

		protected Xmc16DeviceNode(XmxDeviceNetworkNode networkNode, ISystemManagerNode parent)
			: base(networkNode, parent)
		{
		}
	}
}
