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

	internal class ConnectActionDescriptor : BaseActionDescriptor
	{
		public static ConnectActionDescriptor Instance { get; } = new ConnectActionDescriptor();

		public override string Text => Resources.ServerConnect_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private ConnectActionDescriptor()
			: base("ConnectActionDescriptor")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ServerNode server = ExtractNode<ServerNode>(nodes);
			if (server?.ServerDataInterface == null || server.Connected)
			{
				return;
			}
			try
			{
				server.Connect();
			}
			catch (Exception ex)
			{
				LantariaMessageBox.ShowError(owner, Text, ex);
			}
		}
	}
}
