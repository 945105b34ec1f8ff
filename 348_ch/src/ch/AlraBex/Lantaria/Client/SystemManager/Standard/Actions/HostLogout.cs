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

	internal class HostLogout : BaseActionDescriptor
	{
		public static HostLogout Instance { get; } = new HostLogout();

		public override string Text => Resources.HostLogout_Text;

		public override Image Icon => Resources.AccessRightsCategoryIcon;

		public override ICategoryDescriptor Category => AccessRightsCategoryDescriptor.Instance;

		private HostLogout()
			: base("HostLogout")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			IAccessRightsNode node = ExtractNode<HostNode>(nodes);
			node?.Logout();
		}
	}
}
