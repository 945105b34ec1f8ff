namespace ch.AlraBex.Lantaria.DataManagement.Database.Properties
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
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataManagement.Database.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string AdvancedStat_Avg => ResourceManager.GetString("AdvancedStat_Avg", resourceCulture);
		internal static string AdvancedStat_DataType => ResourceManager.GetString("AdvancedStat_DataType", resourceCulture);
		internal static string AdvancedStat_Duration => ResourceManager.GetString("AdvancedStat_Duration", resourceCulture);
		internal static string AdvancedStat_EndTime => ResourceManager.GetString("AdvancedStat_EndTime", resourceCulture);
		internal static string AdvancedStat_HardwareName => ResourceManager.GetString("AdvancedStat_HardwareName", resourceCulture);
		internal static string AdvancedStat_Id => ResourceManager.GetString("AdvancedStat_Id", resourceCulture);
		internal static string AdvancedStat_MachineryName => ResourceManager.GetString("AdvancedStat_MachineryName", resourceCulture);
		internal static string AdvancedStat_Max => ResourceManager.GetString("AdvancedStat_Max", resourceCulture);
		internal static string AdvancedStat_Min => ResourceManager.GetString("AdvancedStat_Min", resourceCulture);
		internal static string AdvancedStat_StartTime => ResourceManager.GetString("AdvancedStat_StartTime", resourceCulture);
		internal static string AdvancedStat_TableName => ResourceManager.GetString("AdvancedStat_TableName", resourceCulture);
		internal static string CreateDataRepositoryStatisticsReader_NotSupportedType => ResourceManager.GetString("CreateDataRepositoryStatisticsReader_NotSupportedType", resourceCulture);
	}
}
