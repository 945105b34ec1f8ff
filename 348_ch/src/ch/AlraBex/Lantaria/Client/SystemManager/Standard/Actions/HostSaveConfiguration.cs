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

	internal class HostSaveConfiguration : BaseStandardActionDescriptor
	{
		public static HostSaveConfiguration Instance { get; } = new HostSaveConfiguration();

		public override string Text => Resources.HostSaveConfiguration_Text;

		public override Image Icon => Resources.ActionCategoryComputerIcon;

		public override ICategoryDescriptor Category => ComputerCategoryDescriptor.Instance;

		private HostSaveConfiguration()
			: base("HostSaveConfiguration", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			HostNode host = ExtractNode<HostNode>(nodes);
			if (host == null)
			{
				return;
			}
			ChangeDataDirectory.ChangeDataDirectoryActionExecuter executer = new ChangeDataDirectory.ChangeDataDirectoryActionExecuter(host);
			try
			{
				using (FolderBrowserDialog dialog = new FolderBrowserDialog
				{
					SelectedPath = executer.GetCurrentDataDirectory(true)
				})
				{
					if (dialog.ShowDialog(owner) == DialogResult.OK)
					{
						executer.SetDataDirectory(dialog.SelectedPath);
					}
				}
			}
			catch (ApplicationException ex)
			{
				LantariaMessageBox.ShowError(owner, Text, ex.Message);
			}
		}
	}
}
