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

	internal class HostDisconnect : BaseActionDescriptor
	{
		public static HostDisconnect Instance { get; } = new HostDisconnect();

		public override string Text => Resources.HostDisconnect_Text;

		public override Image Icon => Resources.hoststopped;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private HostDisconnect()
			: base("HostDisconnect")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient != null && host.HostServiceClient.IsConnected)
			{
				host.HostServiceClient.Disconnect();
			}
		}
	}
}
