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

	internal class ConnectToServerInstanceActionDescriptor : BaseActionDescriptor
	{
		public static ConnectToServerInstanceActionDescriptor Instance { get; } = new ConnectToServerInstanceActionDescriptor();

		public override string Text => Resources.ServerConnect_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => ServerControlCategoryDescriptor.Instance;

		private ConnectToServerInstanceActionDescriptor()
			: base("ConnectToServerInstanceActionDescriptor")
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ConnectActionDescriptor.Instance.Execute(owner, nodes);
		}
	}
}
