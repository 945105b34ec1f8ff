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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementRegister;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostManageLantariaServers : BaseStandardActionDescriptor
	{
		public static HostManageLantariaServers Instance { get; } = new HostManageLantariaServers();

		public override string Text => ServersManagementRegisterResources.DescriptorText;

		public override Image Icon => ServersManagementRegisterResources.DescriptorIcon;

		public override ICategoryDescriptor Category => ServerManagementCategoryDescriptor.Instance;

		private HostManageLantariaServers()
			: base("HostManageLantariaServers", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.ServerManagementProvider == null)
			{
				LantariaMessageBox.ShowError(owner, Text, Resources.ServerManagementServiceErrorMsg);
				return;
			}
			ServersManagementRegisterAction action = new ServersManagementRegisterAction(host);
			using (WizardDialogBaseOld dialog = new WizardDialogBaseOld(new ServersManagementRegisterPane(ServersManagementRegisterResources.ShortDescription, ServersManagementRegisterResources.LongDescription, action))
			{
				Text = ServersManagementRegisterResources.WizardDialogText
			})
			{
				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					try
					{
						action.Execute();
					}
					catch (Exception ex)
					{
						LantariaMessageBox.ShowError(owner, Text, ex);
					}
				}
			}
		}
	}
}
