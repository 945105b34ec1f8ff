using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public abstract class Xmc16DeviceNode : SystemManagerBaseNode, IFirmwareUpgradeNode
	{
		private readonly XmxDeviceNetworkNode _networkNode;

		public XmxDeviceNetworkNode NetworkNode => _networkNode;

		public override string Text => _networkNode.SerialNumber;

		public string FirmwareFileFilter => Properties.Resources.Xmc16FirmwareFileFilter;

		public string FirmwareFolder => Properties.Resources.Xmc16FirmwareFolder;

		protected Xmc16DeviceNode(XmxDeviceNetworkNode networkNode)
		{
			if (networkNode == null)
			{
				throw new ArgumentNullException("networkNode");
			}
			_networkNode = networkNode;
		}
	}
}
