using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Nodes;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer
{
	using Resources = ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties.Resources;

	internal class ModifyServerConfigurationAction_Modbus : BaseStandardActionDescriptor
	{
		public static ModifyServerConfigurationAction_Modbus Instance { get; } = new ModifyServerConfigurationAction_Modbus();

		public override string Text => Resources.ModifyServerConfiguration_Text;

		public override Image Icon => Resources.ServerIcon;

		public override ICategoryDescriptor Category => SystemManager.Actions.ConfigurationCategoryDescriptor.Instance;

		private ModifyServerConfigurationAction_Modbus()
			: base("ModbusServerModifyServerConfigurationAction_Modbus", LantariaRole.Master, LantariaRole.Admin)
		{
		}

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			ModbusServerNode node = ExtractNode<ModbusServerNode>(nodes);
			if (node == null)
			{
				return;
			}
			using (OpenFileDialog dialog = new OpenFileDialog
			{
				Filter = Actions.Create.CreateResources.ServerConfigFileFilter,
				FileName = node.ModbusServerDescription.SystemConfigurationFile
			})
			{
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return;
				}
				NodeProviders.UpdateModbusServerConfigurationControl control = new NodeProviders.UpdateModbusServerConfigurationControl(node)
				{
					ServerName = node.ModbusServerDescription.InstanceName,
					ServerConfiguration = dialog.FileName
				};
				try
				{
					if (!control.IsValidConfiguration(dialog.FileName))
					{
						LantariaMessageBox.ShowError(owner, Text, Actions.Create.CreateResources.ErrorModbusServerConfigurationFileNotValid);
						return;
					}
					control.Execute();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowError(owner, Text, ex);
				}
			}
		}
	}
}
