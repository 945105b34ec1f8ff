namespace ch.AlraBex.Lantaria.Vm600.Xnp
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
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Vm600.Xnp.Resources", typeof(Resources).Assembly);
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

		internal static string ConfigurationIsEqualTo => ResourceManager.GetString("ConfigurationIsEqualTo", resourceCulture);

		internal static string ConfigurationOnRouteTo => ResourceManager.GetString("ConfigurationOnRouteTo", resourceCulture);

		internal static string ConnectionEndPointForHost => ResourceManager.GetString("ConnectionEndPointForHost", resourceCulture);

		internal static string CouldNotDetermineSchemaVersion => ResourceManager.GetString("CouldNotDetermineSchemaVersion", resourceCulture);

		internal static string CouldntDeserializeDeviceVersions => ResourceManager.GetString("CouldntDeserializeDeviceVersions", resourceCulture);

		internal static string CouldntGetDeviceInfo => ResourceManager.GetString("CouldntGetDeviceInfo", resourceCulture);

		internal static string CouldntResolveHost => ResourceManager.GetString("CouldntResolveHost", resourceCulture);

		internal static string DebugInfoRequestNotSupported => ResourceManager.GetString("DebugInfoRequestNotSupported", resourceCulture);

		internal static string DebugInfoRequestUnknownError => ResourceManager.GetString("DebugInfoRequestUnknownError", resourceCulture);

		internal static string HostHasTheFollowingAdresses => ResourceManager.GetString("HostHasTheFollowingAdresses", resourceCulture);

		internal static string IsDifferentFromTheProject => ResourceManager.GetString("IsDifferentFromTheProject", resourceCulture);

		internal static string LookingForTheFirstAddressRespondingToAPingForTheMainService => ResourceManager.GetString("LookingForTheFirstAddressRespondingToAPingForTheMainService", resourceCulture);

		internal static string ResolvedCpuEndPoints => ResourceManager.GetString("ResolvedCpuEndPoints", resourceCulture);

		internal static string SupportedVersionWhenMonitoringIsBooted => ResourceManager.GetString("SupportedVersionWhenMonitoringIsBooted", resourceCulture);

		internal static string TryingToLocateANonXnpDevice => ResourceManager.GetString("TryingToLocateANonXnpDevice", resourceCulture);

		internal static string TryingToResolveCpu => ResourceManager.GetString("TryingToResolveCpu", resourceCulture);

		internal static string TryingToResolveHost => ResourceManager.GetString("TryingToResolveHost", resourceCulture);

		internal static string UnsuccessfulMessageDebugInfo => ResourceManager.GetString("UnsuccessfulMessageDebugInfo", resourceCulture);

		internal static string UnsuccessfulMessageDeviceVersions => ResourceManager.GetString("UnsuccessfulMessageDeviceVersions", resourceCulture);

		internal static string _WillContinueSearching => ResourceManager.GetString("_WillContinueSearching", resourceCulture);
	}
}
