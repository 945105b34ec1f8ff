using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
	using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;

	internal class ComputerCategoryDescriptor : BaseCategoryDescriptor
	{
		public static ComputerCategoryDescriptor Instance { get; } = new ComputerCategoryDescriptor();

		public override string Text => Resources.ActionCategoryComputer;

		public override Image Icon => Resources.ActionCategoryComputerIcon;

		public override int SortIndex => 4;

		private ComputerCategoryDescriptor()
			: base("Computer")
		{
		}
	}
}
