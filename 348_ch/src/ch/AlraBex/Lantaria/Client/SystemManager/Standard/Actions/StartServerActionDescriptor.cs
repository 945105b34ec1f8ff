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

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class StartServerActionDescriptor : BaseStandardActionDescriptor
	{
		public static StartServerActionDescriptor Instance { get; } = new StartServerActionDescriptor();

		public override string Text => Resources.ServerStart_Text;

		public override Image Icon => Resources.ServerControlCategoryIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private StartServerActionDescriptor()
			: base("StartServerActionDescriptor", LantariaRole.Master, LantariaRole.Admin)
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
			NavigationBarControl.Nodes.Actions.StartServerAction action = new NavigationBarControl.Nodes.Actions.StartServerAction(server, server.Host.HostServiceClient.ServerManagementProvider);
			action.ServiceException += (sender, e) => LantariaMessageBox.ShowError(owner, Resources.ServiceControlTitle, e.Data);
			action.Execute();
		}
	}
}
