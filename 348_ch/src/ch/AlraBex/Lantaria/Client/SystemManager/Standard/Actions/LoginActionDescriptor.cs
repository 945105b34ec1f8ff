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

	internal class LoginActionDescriptor : BaseActionDescriptor
	{
		public static LoginActionDescriptor Instance { get; } = new LoginActionDescriptor();

		public override string Text => Resources.ServerLogin_Text;

		public override Image Icon => Resources.AccessRightsCategoryIcon;

		public override ICategoryDescriptor Category => AccessRightsCategoryDescriptor.Instance;

		private LoginActionDescriptor()
			: base("LoginActionDescriptor")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			IAccessRightsNode node = ExtractNode<ServerNode>(nodes);
			if (node == null)
			{
				return;
			}
			using (LantariaLoginDialog dialog = new LantariaLoginDialog
			{
				Text = Text
			})
			{
				dialog.SetDomainMode(DomainMode.DataInterface, node.Prefix);
				dialog.LoginValidating += new Login.LoginAndLogoutActionExecuter(node).OnLoginValidating;
				dialog.ShowDialog(owner);
			}
		}
	}
}
