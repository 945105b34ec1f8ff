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

	internal class HostConnect : BaseActionDescriptor
	{
		public static HostConnect Instance { get; } = new HostConnect();

		public override string Text => Resources.HostConnect_Text;

		public override Image Icon => Resources.HostIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private HostConnect()
			: base("HostConnect")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient != null && !host.HostServiceClient.IsConnected)
			{
				try
				{
					host.HostServiceClient.Connect();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, Text, ex);
				}
			}
		}
	}
}
