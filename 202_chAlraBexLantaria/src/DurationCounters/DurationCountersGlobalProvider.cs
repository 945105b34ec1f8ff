using System;
using System.Resources;

namespace ch.AlraBex.Lantaria.DurationCounters
{
    /// <summary>
    /// Provide resources related interfaces for the DurationCounters package.
    /// </summary>
    public static class DurationCountersGlobalProvider
    {
        #region Fields
        /// <summary>
        /// The unique identifier of the DurationCounters package.
        /// </summary>
        public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid(Resources.ADR_DurationCounters.DLLGUID));
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Registers the resource providers of the package.
        /// </summary>
        static DurationCountersGlobalProvider()
        {
            // Base name comes from the type's full name; one manager serves both identifiers
            // below.
            var globalResourceManager = new ResourceManager(typeof(DurationCountersGlobalProvider));
            Lantaria.Resources.LantariaResourceHelper.RegisterResourceProvider(DurationCounters.ProcessingUnits.ProcessingUnitPersistanceDefinition.Identifier, globalResourceManager);
            Lantaria.Resources.LantariaResourceHelper.RegisterResourceProvider(DurationCounters.ProcessingUnits.ProcessingUnitSettings.Identifier, globalResourceManager);
        }
        #endregion Constructor

		#region Methods

		/// <summary>
		/// Empty on purpose: calling any static member runs the static constructor, which registers
		/// the resource providers and sets PackageId.
		/// </summary>
		internal static void Register()
		{
		}
		
		#endregion
    }
}
