namespace ch.AlraBex.Lantaria.DataManagement.Hydro.Properties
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
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataManagement.Hydro.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string DataType_HydroLayerRotorData => ResourceManager.GetString("DataType_HydroLayerRotorData", resourceCulture);
		internal static string DataType_HydroPoleData => ResourceManager.GetString("DataType_HydroPoleData", resourceCulture);
		internal static string DataType_HydroRotorData => ResourceManager.GetString("DataType_HydroRotorData", resourceCulture);
		internal static string DataType_HydroScalarData => ResourceManager.GetString("DataType_HydroScalarData", resourceCulture);
		internal static string DataType_HydroStatorShapeWaveformData => ResourceManager.GetString("DataType_HydroStatorShapeWaveformData", resourceCulture);
		internal static string DataType_HydroVectorData => ResourceManager.GetString("DataType_HydroVectorData", resourceCulture);
	}
}
