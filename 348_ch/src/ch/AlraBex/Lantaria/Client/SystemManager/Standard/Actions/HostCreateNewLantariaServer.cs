using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementCreate.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostCreateNewLantariaServer : BaseStandardActionDescriptor
	{
		public static HostCreateNewLantariaServer Instance { get; } = new HostCreateNewLantariaServer();

		public override string Text => Resources.HostCreateNewServer_Text;

		public override Image Icon => Resources.ServersManagementCategoryIcon;

		public override ICategoryDescriptor Category => ServerManagementCategoryDescriptor.Instance;

		private HostCreateNewLantariaServer()
			: base("HostCreateNewLantariaServer", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.ServerManagementProvider == null)
			{
				LantariaMessageBox.ShowError(owner, Text, Resources.ServerManagementServiceErrorMsg);
				return;
			}
			ServersManagementCreateAction action = new ServersManagementCreateAction(host.HostServiceClient.ServerManagementProvider, host.Host.IsLocalHost);
			using (ch.AlraBex.Lantaria.Forms.Wizard.WizardDialog dialog = new ch.AlraBex.Lantaria.Forms.Wizard.WizardDialog
			{
				Text = Text
			})
			{
				dialog.UserControls.Add(new ServersManagementCreatePane(action));
				dialog.UserControls.Add(new ServersManagementProgressPane(action));
				dialog.ShowDialog(owner);
			}
		}
	}
}
