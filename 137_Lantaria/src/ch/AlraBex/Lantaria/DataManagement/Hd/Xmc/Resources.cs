namespace ch.AlraBex.Lantaria.DataManagement.Hd.Xmc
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

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataManagement.Hd.Xmc.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string IncorrectXACountPresence => ResourceManager.GetString("IncorrectXACountPresence", resourceCulture);

		internal static string IncorrectXACountValue => ResourceManager.GetString("IncorrectXACountValue", resourceCulture);

		internal static string IncorrectXCountPresence => ResourceManager.GetString("IncorrectXCountPresence", resourceCulture);

		internal static string IncorrectXCountValue => ResourceManager.GetString("IncorrectXCountValue", resourceCulture);

		internal static string IncorrectYACountPresence => ResourceManager.GetString("IncorrectYACountPresence", resourceCulture);

		internal static string IncorrectYACountValue => ResourceManager.GetString("IncorrectYACountValue", resourceCulture);

		internal static string IncorrectYCountPresence => ResourceManager.GetString("IncorrectYCountPresence", resourceCulture);

		internal static string IncorrectYCountValue => ResourceManager.GetString("IncorrectYCountValue", resourceCulture);

		internal static string NotSupportedDataType => ResourceManager.GetString("NotSupportedDataType", resourceCulture);

		internal static string XADataMismatch => ResourceManager.GetString("XADataMismatch", resourceCulture);

		internal static string XDataMismatch => ResourceManager.GetString("XDataMismatch", resourceCulture);

		internal static string YADataMismatch => ResourceManager.GetString("YADataMismatch", resourceCulture);

		internal static string YDataMismatch => ResourceManager.GetString("YDataMismatch", resourceCulture);
	}
}
