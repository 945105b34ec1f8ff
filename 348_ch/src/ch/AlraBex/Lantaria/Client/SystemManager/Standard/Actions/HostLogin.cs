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

	internal class HostLogin : BaseActionDescriptor
	{
		public static HostLogin Instance { get; } = new HostLogin();

		public override string Text => Resources.HostLogin_Text;

		public override Image Icon => Resources.AccessRightsCategoryIcon;

		public override ICategoryDescriptor Category => AccessRightsCategoryDescriptor.Instance;

		private HostLogin()
			: base("HostLogin")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			IAccessRightsNode node = ExtractNode<HostNode>(nodes);
			if (node == null)
			{
				return;
			}
			using (LantariaLoginDialog dialog = new LantariaLoginDialog
			{
				Text = Text
			})
			{
				dialog.SetDomainMode(DomainMode.LocalHost);
				dialog.LoginValidating += new Login.LoginAndLogoutActionExecuter(node).OnLoginValidating;
				dialog.ShowDialog(owner);
			}
		}
	}
}
