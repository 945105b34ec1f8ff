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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementUnregister;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class RemoveServerActionDescriptor : BaseStandardActionDescriptor
	{
		public static RemoveServerActionDescriptor Instance { get; } = new RemoveServerActionDescriptor();

		public override string Text => Resources.ServerRemove_Text;

		public override Image Icon => Resources.ServersManagementCategoryIcon;

		public override ICategoryDescriptor Category => ServerManagementCategoryDescriptor.Instance;

		private RemoveServerActionDescriptor()
			: base("RemoveServerActionDescriptor", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ServerNode server = ExtractNode<ServerNode>(nodes);
			if (server?.Host?.HostServiceClient?.ServerManagementProvider == null)
			{
				LantariaMessageBox.ShowError(owner, Text, Resources.ServerManagementServiceErrorMsg);
				return;
			}
			Forms.Terminal.ServerInstanceUnregistererAccessor action = new Forms.Terminal.ServerInstanceUnregistererAccessor(server.Host);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new ServersManagementUnregisterPane(Text, Text, action))
			{
				Text = Text
			})
			{
				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					try
					{
						action.Execute();
					}
					catch (Exception ex)
					{
						LantariaMessageBox.ShowError(owner, Text, ex);
					}
				}
			}
		}
	}
}
