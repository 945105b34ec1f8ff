using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class ServerManagementCategoryDescriptor : BaseCategoryDescriptor
	{
		public static ServerManagementCategoryDescriptor Instance { get; } = new ServerManagementCategoryDescriptor();

		public override string Text => Resources.ActionCategoryServerManagement;

		public override Image Icon => Resources.ServersManagementCategoryIcon;

		public override int SortIndex => 2;

		private ServerManagementCategoryDescriptor()
			: base("ServerManagement")
		{
		}
	}
}
