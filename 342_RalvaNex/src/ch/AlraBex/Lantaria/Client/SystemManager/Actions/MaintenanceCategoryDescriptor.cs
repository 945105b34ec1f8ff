using System.Drawing;
using res = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public class MaintenanceCategoryDescriptor : BaseCategoryDescriptor
	{
		public override string Text => res.ActionCategoryMaintenance;
		public override Image Icon => res.MaintenanceCategoryIcon;

		private static MaintenanceCategoryDescriptor _instance = null;

		public static MaintenanceCategoryDescriptor Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new MaintenanceCategoryDescriptor();
				}
				return _instance;
			}
		}

		public override int SortIndex => 1;

		private MaintenanceCategoryDescriptor() : base(OperationIds.MAINTENANCE_CATEGORY_NAME)
		{

		}
	}
}
