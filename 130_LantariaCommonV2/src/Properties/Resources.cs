namespace ch.AlraBex.Lantaria.DataManagement.Dms.Properties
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
					resourceMan = new global::System.Resources.ResourceManager("LantariaCommonV2.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string DataType_DmsFrequencyLineData
		{
			get { return ResourceManager.GetString("DataType_DmsFrequencyLineData", resourceCulture); }
		}

		internal static string DataType_DmsOrbitData
		{
			get { return ResourceManager.GetString("DataType_DmsOrbitData", resourceCulture); }
		}

		internal static string DataType_DmsPhasorData
		{
			get { return ResourceManager.GetString("DataType_DmsPhasorData", resourceCulture); }
		}

		internal static string DataType_DmsScalarData
		{
			get { return ResourceManager.GetString("DataType_DmsScalarData", resourceCulture); }
		}

		internal static string DataType_DmsSpectrumData
		{
			get { return ResourceManager.GetString("DataType_DmsSpectrumData", resourceCulture); }
		}

		internal static string DataType_DmsVectorData
		{
			get { return ResourceManager.GetString("DataType_DmsVectorData", resourceCulture); }
		}

		internal static string DataType_DmsWaveformData
		{
			get { return ResourceManager.GetString("DataType_DmsWaveformData", resourceCulture); }
		}
	}
}
