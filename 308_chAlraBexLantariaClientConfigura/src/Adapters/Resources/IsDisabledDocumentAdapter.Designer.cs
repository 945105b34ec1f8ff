namespace ch.AlraBex.Lantaria.Client.Configurator.Adapters.Resources
{
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class IsDisabledDocumentAdapter
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal IsDisabledDocumentAdapter()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Adapters.Resources.IsDisabledDocumentAdapter", typeof(IsDisabledDocumentAdapter).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Disabled => ResourceManager.GetString("Disabled", resourceCulture);

		internal static string Enabled => ResourceManager.GetString("Enabled", resourceCulture);
	}
}
