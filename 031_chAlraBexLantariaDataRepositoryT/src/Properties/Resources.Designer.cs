namespace ch.AlraBex.Lantaria.DataRepository.Tools.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataRepository.Tools.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string Cancelling => ResourceManager.GetString("Cancelling", resourceCulture);

		internal static string SubTask_OpeningConfigurationFile => ResourceManager.GetString("SubTask_OpeningConfigurationFile", resourceCulture);

		internal static string SubTask_CreatingDataRepository => ResourceManager.GetString("SubTask_CreatingDataRepository", resourceCulture);

		internal static string SubTask_WritingConfiguration => ResourceManager.GetString("SubTask_WritingConfiguration", resourceCulture);

		internal static string SubTask_WritingData => ResourceManager.GetString("SubTask_WritingData", resourceCulture);

		internal static string WritingDataProgress => ResourceManager.GetString("WritingDataProgress", resourceCulture);

		internal static string SubTask_Started => ResourceManager.GetString("SubTask_Started", resourceCulture);

		internal static string SubTask_Finished => ResourceManager.GetString("SubTask_Finished", resourceCulture);
	}
}
