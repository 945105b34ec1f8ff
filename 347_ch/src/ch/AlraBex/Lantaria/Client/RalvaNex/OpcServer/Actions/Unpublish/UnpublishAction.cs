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

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Unpublish
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Properties.Resources;

	internal static class UnpublishAction
	{
		internal class Descriptor : BaseStandardActionDescriptor
		{
			public static Descriptor Instance { get; } = new Descriptor();

			public override string Text => UnpublishResources.DescriptorText;

			public override Image Icon => UnpublishResources.DescriptorIcon;

			public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

			private Descriptor()
				: base("OpcServerUnpublish", LantariaRole.Master, LantariaRole.Admin)
			{
			}

			public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
			{
				OpcServerNode node = ExtractNode<OpcServerNode>(nodes);
				if (node == null)
				{
					return;
				}
				if (LantariaMessageBox.Show(owner, UnpublishResources.UnpublishActionMessage, UnpublishResources.UnpublishActionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				UnpublishRequest request = new UnpublishRequest(node)
				{
					LiveDataAccessApplicationId = node.OpcServerDescription.LiveDataAccessApplicationId,
					HistoricalDataAccessApplicationId = node.OpcServerDescription.HistoricalDataAccessApplicationId
				};
				try
				{
					request.Execute();
					LantariaMessageBox.ShowInformation(owner, UnpublishResources.ServerUnpublishingSuccessTitle, UnpublishResources.ServerUnpublishingSuccessMessage);
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, UnpublishResources.ServerUnpublishingErrorTitle, ex);
				}
			}
		}
	}
}
