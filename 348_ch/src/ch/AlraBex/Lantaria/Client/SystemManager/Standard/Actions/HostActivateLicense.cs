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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostActivateLicense : BaseStandardActionDescriptor
	{
		public static HostActivateLicense Instance { get; } = new HostActivateLicense();

		public override string Text => LicenseActivationResources.DescriptorText;

		public override Image Icon => LicenseActivationResources.DescriptorIcon;

		public override ICategoryDescriptor Category => LicensingCategoryDescriptor.Instance;

		private HostActivateLicense()
			: base("HostActivateLicense", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.LicensingProvider == null)
			{
				return;
			}
			global::RalvaNex.Standard.LicenseActivationAction action = new global::RalvaNex.Standard.LicenseActivationAction(host.HostServiceClient.LicensingProvider);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new LicenseActivationPane(LicenseActivationResources.ShortDescription, LicenseActivationResources.LongDescription, action))
			{
				Text = LicenseActivationResources.WizardDialogText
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
