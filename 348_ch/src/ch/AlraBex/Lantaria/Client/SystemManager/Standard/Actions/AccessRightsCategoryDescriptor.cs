using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class AccessRightsCategoryDescriptor : BaseCategoryDescriptor
	{
		public static AccessRightsCategoryDescriptor Instance { get; } = new AccessRightsCategoryDescriptor();

		public override string Text => Resources.ActionCategoryAccessRights;

		public override Image Icon => Resources.AccessRightsCategoryIcon;

		public override int SortIndex => 3;

		private AccessRightsCategoryDescriptor()
			: base("AccessRights")
		{
		}
	}
}
