namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows
{
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class Languages
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Languages()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows.Languages", typeof(Languages).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Checks_ActivationErrors => ResourceManager.GetString("Checks_ActivationErrors", resourceCulture);

		internal static string Checks_SavingErrors => ResourceManager.GetString("Checks_SavingErrors", resourceCulture);

		internal static string Checks_Warnings => ResourceManager.GetString("Checks_Warnings", resourceCulture);
	}
}
