namespace ch.AlraBex.Lantaria.DataRepository.Hydro.Properties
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
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataRepository.Hydro.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string DataRepositoryContent_HydroLayerRotorData => ResourceManager.GetString("DataRepositoryContent_HydroLayerRotorData", resourceCulture);

		internal static string DataRepositoryContent_HydroPoleData => ResourceManager.GetString("DataRepositoryContent_HydroPoleData", resourceCulture);

		internal static string DataRepositoryContent_HydroRotorData => ResourceManager.GetString("DataRepositoryContent_HydroRotorData", resourceCulture);

		internal static string DataRepositoryContent_HydroScalarData => ResourceManager.GetString("DataRepositoryContent_HydroScalarData", resourceCulture);

		internal static string DataRepositoryContent_HydroStatorShapeWaveformData => ResourceManager.GetString("DataRepositoryContent_HydroStatorShapeWaveformData", resourceCulture);

		internal static string DataRepositoryContent_HydroVectorData => ResourceManager.GetString("DataRepositoryContent_HydroVectorData", resourceCulture);

		internal static string DataRepositoryContent_HydroWaveformData => ResourceManager.GetString("DataRepositoryContent_HydroWaveformData", resourceCulture);
	}
}
