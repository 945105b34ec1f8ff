using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties.Resources;

	internal class StopServerAction : BaseStandardActionDescriptor
	{
		public static StopServerAction Instance { get; } = new StopServerAction();

		public override string Text => Resources.StopServer_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.MaintenanceCategoryDescriptor.Instance;

		private StopServerAction()
			: base("ModbusServerStopServerAction", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ModbusServerNode node = ExtractNode<ModbusServerNode>(nodes);
			if (node == null)
			{
				return;
			}
			NodeProviders.StopModbusServerControl control = new NodeProviders.StopModbusServerControl(node)
			{
				ServerName = node.ModbusServerDescription.InstanceName
			};
			try
			{
				control.Execute();
			}
			catch (Exception ex)
			{
				LantariaMessageBox.ShowError(owner, Text, ex);
			}
			node.RefreshServerStatus();
		}
	}
}
