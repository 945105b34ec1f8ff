using System.Drawing;
using res = ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Actions
{
	public class ConfigurationCategoryDescriptor : BaseCategoryDescriptor
	{
		public override string Text => res.ActionCategoryConfiguration;
		public override Image Icon => res.ConfigurationCategoryIcon;

		private static ConfigurationCategoryDescriptor _instance = null;

		public static ConfigurationCategoryDescriptor Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ConfigurationCategoryDescriptor();
				}
				return _instance;
			}
		}

		public override int SortIndex => 0;

		private ConfigurationCategoryDescriptor() : base(OperationIds.CONFIGURATION_CATEGORY_NAME)
		{

		}
	}
}
