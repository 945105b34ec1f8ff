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

	internal class DisconnectServerAction : BaseStandardActionDescriptor
	{
		public static DisconnectServerAction Instance { get; } = new DisconnectServerAction();

		public override string Text => Resources.DisconnectServer_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.MaintenanceCategoryDescriptor.Instance;

		private DisconnectServerAction()
			: base("ModbusServerDisconnectServerAction", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ModbusServerNode node = ExtractNode<ModbusServerNode>(nodes);
			if (node != null && node.Connected)
			{
				node.Disconnect();
			}
		}
	}
}
