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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.AccessRights;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.AccessRights.ChangePassword;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostChangePassword : BaseStandardActionDescriptor
	{
		public static HostChangePassword Instance { get; } = new HostChangePassword();

		public override string Text => Resources.ChangePassword_Text;

		public override Image Icon => Resources.AccessRightsCategoryIcon;

		public override ICategoryDescriptor Category => AccessRightsCategoryDescriptor.Instance;

		private HostChangePassword()
			: base("HostChangePassword", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			IAccessRightsNode node = ExtractNode<HostNode>(nodes);
			if (node == null)
			{
				return;
			}
			ChangePasswordsHandler handler = new ChangePasswordsHandler(node);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new AccessRightsChangePasswordPane(AccessRightsChangePasswordResources.HostShortDescription, AccessRightsChangePasswordResources.HostLongDescription, handler))
			{
				Text = AccessRightsChangePasswordResources.WizardDialogText
			})
			{
				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					handler.Execute();
				}
			}
		}
	}
}
