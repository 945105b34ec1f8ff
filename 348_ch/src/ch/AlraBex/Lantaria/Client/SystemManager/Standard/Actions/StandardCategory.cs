using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class StandardCategory : BaseCategoryDescriptor
	{
		public static StandardCategory Instance { get; } = new StandardCategory();

		public override string Text => Resources.ActionCategoryDatabase;

		public override Image Icon => Resources.StandardCategoryIcon;

		private StandardCategory()
			: base("Database")
		{
		}
	}
}
