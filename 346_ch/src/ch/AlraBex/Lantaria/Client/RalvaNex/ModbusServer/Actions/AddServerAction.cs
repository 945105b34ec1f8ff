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

	internal class AddServerAction : BaseStandardActionDescriptor
	{
		public static AddServerAction Instance { get; } = new AddServerAction();

		public override string Text => Actions.Create.CreateResources.DescriptorText;

		public override Image Icon => Actions.Create.CreateResources.DescriptorIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

		private AddServerAction()
			: base("ModbusServerAddServerAction", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.ModbusServerManagementProvider == null)
			{
				LantariaMessageBox.ShowError(owner, Text, Actions.Create.CreateResources.ServerCreationManagementServiceErrorMessage);
				return;
			}
			Actions.Create.ModbusServerCreator creator = new Actions.Create.ModbusServerCreator(host);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new Actions.Create.Panes.CreatePane(creator))
			{
				Text = Actions.Create.CreateResources.WizardDialogText
			})
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				try
				{
					creator.Execute();
					LantariaMessageBox.ShowInformation(owner, Actions.Create.CreateResources.ServerCreationSuccessTitle, Actions.Create.CreateResources.ServerCreationSuccessMessage);
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, Actions.Create.CreateResources.ServerCreationErrorTitle, ex);
				}
			}
		}
	}
}
