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

	internal class HostStopService : BaseActionDescriptor
	{
		public static HostStopService Instance { get; } = new HostStopService();

		public override string Text => Resources.HostStopService_Text;

		public override Image Icon => Resources.hoststopped;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private HostStopService()
			: base("HostStopService")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			EventHandler<EventArgs<Exception>> onServiceException = (sender, e) => LantariaMessageBox.ShowError(owner, Resources.ServiceControlTitle, e.Data);
			global::RalvaNex.Standard.StopWindowsServiceNodeAction.ServiceException += onServiceException;
			try
			{
				global::RalvaNex.Standard.StopWindowsServiceNodeAction.Execute();
			}
			finally
			{
				global::RalvaNex.Standard.StopWindowsServiceNodeAction.ServiceException -= onServiceException;
			}
			host?.HostServiceClient?.CheckConnection();
		}
	}
}
