using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class ServerControlCategoryDescriptor : BaseCategoryDescriptor
	{
		public static ServerControlCategoryDescriptor Instance { get; } = new ServerControlCategoryDescriptor();

		public override string Text => Resources.ActionCategoryServerControl;

		public override Image Icon => Resources.ServerControlCategoryIcon;

		public override int SortIndex => 1;

		private ServerControlCategoryDescriptor()
			: base("ServerControl")
		{
		}
	}
}
