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

	internal class DeleteServerAction : BaseStandardActionDescriptor
	{
		public static DeleteServerAction Instance { get; } = new DeleteServerAction();

		public override string Text => Actions.Delete.DeleteResources.DescriptorText;

		public override Image Icon => Actions.Delete.DeleteResources.DescriptorIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

		private DeleteServerAction()
			: base("ModbusServerDeleteServerAction", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ModbusServerNode node = ExtractNode<ModbusServerNode>(nodes);
			if (node == null)
			{
				return;
			}
			if (LantariaMessageBox.Show(owner, Actions.Delete.DeleteResources.DeleteActionMessage, Actions.Delete.DeleteResources.DeleteActionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			global::RalvaNex.ModbusServer.ModbusServerManagement.ModbusServerRemover remover = new global::RalvaNex.ModbusServer.ModbusServerManagement.ModbusServerRemover(node)
			{
				ServerName = node.ModbusServerDescription.InstanceName
			};
			try
			{
				remover.Execute();
			}
			catch (Exception ex)
			{
				LantariaMessageBox.ShowError(owner, Actions.Delete.DeleteResources.ServerDeletionErrorTitle, ex);
			}
		}
	}
}
