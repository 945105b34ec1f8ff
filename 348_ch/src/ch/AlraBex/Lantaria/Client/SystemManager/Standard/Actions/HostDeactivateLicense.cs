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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseRemoval;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostDeactivateLicense : BaseStandardActionDescriptor
	{
		public static HostDeactivateLicense Instance { get; } = new HostDeactivateLicense();

		public override string Text => LicenseRemovalResources.DescriptorText;

		public override Image Icon => LicenseRemovalResources.DescriptorIcon;

		public override ICategoryDescriptor Category => LicensingCategoryDescriptor.Instance;

		private HostDeactivateLicense()
			: base("HostDeactivateLicense", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.LicensingProvider == null)
			{
				return;
			}
			RemoveLicenseAction action = new RemoveLicenseAction(host.HostServiceClient.LicensingProvider);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new LicenseRemovalPane(LicenseRemovalResources.ShortDescription, LicenseRemovalResources.LongDescription, action))
			{
				Text = LicenseRemovalResources.WizardDialogText
			})
			{
				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					action.Execute();
				}
			}
		}
	}
}
