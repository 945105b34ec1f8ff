using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Configure
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;

	internal static class ConfigureServerAction
	{
		internal class Descriptor : BaseStandardActionDescriptor
		{
			public static Descriptor Instance { get; } = new Descriptor();

			public override string Text => Resources.ConfigureServer_Text;

			public override Image Icon => Resources.ServerIcon;

			public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

			private Descriptor()
				: base("OpcServerConfigure", LantariaRole.Master, LantariaRole.Admin)
			{
			}

			public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
			{
				OpcServerNode node = ExtractNode<OpcServerNode>(nodes);
				if (node == null)
				{
					return;
				}
				using (OpenFileDialog dialog = new OpenFileDialog
				{
					Filter = Resources.ConfigurationFileFilter
				})
				{
					if (dialog.ShowDialog(owner) != DialogResult.OK)
					{
						return;
					}
					ConfigureServerServiceRequest request = new ConfigureServerServiceRequest(node)
					{
						ServerConfiguration = dialog.FileName,
						OpcServerDescription = node.OpcServerDescription
					};
					try
					{
						if (!request.IsValidConfiguration(dialog.FileName, out string localizedInvalidityMessage))
						{
							LantariaMessageBox.ShowError(owner, Text, localizedInvalidityMessage);
							return;
						}
						request.Execute();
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
