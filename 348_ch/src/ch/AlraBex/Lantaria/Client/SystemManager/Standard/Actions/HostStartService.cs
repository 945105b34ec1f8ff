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

	internal class HostStartService : BaseActionDescriptor
	{
		public static HostStartService Instance { get; } = new HostStartService();

		public override string Text => Resources.HostStartService_Text;

		public override Image Icon => Resources.HostIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private HostStartService()
			: base("HostStartService")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			EventHandler<EventArgs<Exception>> onServiceException = (sender, e) => LantariaMessageBox.ShowError(owner, Resources.ServiceControlTitle, e.Data);
			StartHostServiceCommand.ServiceException += onServiceException;
			try
			{
				StartHostServiceCommand.Execute();
			}
			finally
			{
				StartHostServiceCommand.ServiceException -= onServiceException;
			}
			host?.HostServiceClient?.CheckConnection();
		}
	}
}
