using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Provider
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;

	internal class OpcServerHostServiceActionsDescriptor : BaseStandardActionDescriptor
	{
		public static OpcServerHostServiceActionsDescriptor Instance { get; } = new OpcServerHostServiceActionsDescriptor();

		public override string Text => Resources.CreateServer_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

		private OpcServerHostServiceActionsDescriptor()
			: base("OpcServerCreate", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.OpcServerManagementProvider == null)
			{
				return;
			}
			GenericPlugin.Opc.Server.CreateOpcServerOperation operation = new GenericPlugin.Opc.Server.CreateOpcServerOperation(host);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new Actions.Create.Panes.CreatePane(operation))
			{
				Text = Text
			})
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				try
				{
					operation.Execute();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, Text, ex);
				}
			}
		}
	}
}
