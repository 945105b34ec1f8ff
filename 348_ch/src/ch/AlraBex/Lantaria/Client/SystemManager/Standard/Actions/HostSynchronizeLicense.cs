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
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseSystemInformation;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class HostSynchronizeLicense : BaseStandardActionDescriptor
	{
		public static HostSynchronizeLicense Instance { get; } = new HostSynchronizeLicense();

		public override string Text => Resources.HostSynchronizeLicense_Text;

		public override Image Icon => Resources.LicensingCategoryIcon;

		public override ICategoryDescriptor Category => LicensingCategoryDescriptor.Instance;

		private HostSynchronizeLicense()
			: base("HostSynchronizeLicense", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host?.HostServiceClient?.LicensingProvider == null)
			{
				return;
			}
			SaveLicenseSystemInformationAction action = new SaveLicenseSystemInformationAction(host.HostServiceClient.LicensingProvider);
			action.MacAddress = action.GetLicenseSystemInformation().MacAddress;
			action.Execute();
		}
	}
}
