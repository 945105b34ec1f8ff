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

	internal class StopServerActionDescriptor : BaseStandardActionDescriptor
	{
		public static StopServerActionDescriptor Instance { get; } = new StopServerActionDescriptor();

		public override string Text => Resources.ServerStop_Text;

		public override Image Icon => Resources.ServerControlCategoryIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private StopServerActionDescriptor()
			: base("StopServerActionDescriptor", LantariaRole.Master, LantariaRole.Admin)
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
			StopServerAction action = new StopServerAction(server, server.Host.HostServiceClient.ServerManagementProvider);
			action.ServiceException += (sender, e) => LantariaMessageBox.ShowError(owner, Resources.ServiceControlTitle, e.Data);
			action.Execute();
		}
	}
}
