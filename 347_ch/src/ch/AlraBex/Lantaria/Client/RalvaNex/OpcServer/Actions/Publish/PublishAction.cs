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

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Publish
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;

	internal static class PublishAction
	{
		internal class Descriptor : BaseStandardActionDescriptor
		{
			public static Descriptor Instance { get; } = new Descriptor();

			public override string Text => PublishResources.DescriptorText;

			public override Image Icon => PublishResources.DescriptorIcon;

			public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

			private Descriptor()
				: base("OpcServerPublish", LantariaRole.Master, LantariaRole.Admin)
			{
			}

			public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
			{
				OpcServerNode node = ExtractNode<OpcServerNode>(nodes);
				if (node == null)
				{
					return;
				}
				if (LantariaMessageBox.Show(owner, PublishResources.PublishActionMessage, PublishResources.PublishActionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				PublishRequest request = new PublishRequest(node)
				{
					LiveDataAccessApplicationId = node.OpcServerDescription.LiveDataAccessApplicationId,
					HistoricalDataAccessApplicationId = node.OpcServerDescription.HistoricalDataAccessApplicationId
				};
				try
				{
					request.Execute();
					LantariaMessageBox.ShowInformation(owner, PublishResources.ServerPublishingSuccessTitle, PublishResources.ServerPublishingSuccessMessage);
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, PublishResources.ServerPublishingErrorTitle, ex);
				}
			}
		}
	}
}
