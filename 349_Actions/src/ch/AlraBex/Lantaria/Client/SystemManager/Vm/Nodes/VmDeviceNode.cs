using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes
{
	public abstract class VmDeviceNode : SystemManagerBaseNode, IFirmwareUpgradeNode
	{
		public virtual string FirmwareFileFilter => null;

		public virtual string FirmwareFolder => null;

		protected VmDeviceNode(ISystemManagerNode parent)
			: base(parent)
		{
		}
	}
}
