namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Properties
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.DataInterfaces.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string DataInterfacesToUpdateCannotBeEmpty
		{
			get { return ResourceManager.GetString("DataInterfacesToUpdateCannotBeEmpty", resourceCulture); }
		}

		internal static string OperationInfoGetConfigFromDataSource
		{
			get { return ResourceManager.GetString("OperationInfoGetConfigFromDataSource", resourceCulture); }
		}

		internal static string OperationInfoMergeConfigurations
		{
			get { return ResourceManager.GetString("OperationInfoMergeConfigurations", resourceCulture); }
		}

		internal static string UpdateCanceled
		{
			get { return ResourceManager.GetString("UpdateCanceled", resourceCulture); }
		}

		internal static string UpdateDone
		{
			get { return ResourceManager.GetString("UpdateDone", resourceCulture); }
		}

		internal static string UpdateError
		{
			get { return ResourceManager.GetString("UpdateError", resourceCulture); }
		}
	}
}
