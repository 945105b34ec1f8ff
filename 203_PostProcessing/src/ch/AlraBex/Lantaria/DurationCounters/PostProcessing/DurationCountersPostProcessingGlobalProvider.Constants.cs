/*
 * Holds the package identifier built from a fixed Guid. Its static constructor runs on first use
 * of the class and registers this type's resource manager under the name
 * DurationCountersPostProcessing.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing {
	public static class DurationCountersPostProcessingGlobalProvider {
		#region Fields


		public static readonly ch.AlraBex.Lantaria.PackageIdentifier PackageId;

		#endregion Fields
		#region Constructors



		static DurationCountersPostProcessingGlobalProvider() {
			PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("929035c6-1ec6-4cb0-99ec-c17707190902"));
			System.Resources.ResourceManager resourceProvider = new System.Resources.ResourceManager(typeof(DurationCountersPostProcessingGlobalProvider));
			LantariaResourceHelper.RegisterResourceProvider("DurationCountersPostProcessing", resourceProvider);
		}
		#endregion Constructors
	}
}
