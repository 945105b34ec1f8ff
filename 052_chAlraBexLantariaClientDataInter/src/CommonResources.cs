namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
	public static class CommonResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.DataInterfaces.CommonResources", typeof(CommonResources).Assembly);
				}
				return resourceMan;
			}
		}

		public static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string DataInterface_ConnectionState_ConnectedToServer
		{
			get { return ResourceManager.GetString("DataInterface_ConnectionState_ConnectedToServer", resourceCulture); }
		}

		public static string DataInterface_ConnectionState_Disconnected
		{
			get { return ResourceManager.GetString("DataInterface_ConnectionState_Disconnected", resourceCulture); }
		}

		public static string DataInterface_ConnectionState_TryingToConnectSince
		{
			get { return ResourceManager.GetString("DataInterface_ConnectionState_TryingToConnectSince", resourceCulture); }
		}
	}
}
