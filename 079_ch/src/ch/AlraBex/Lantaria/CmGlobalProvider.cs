/*
 * Provides the package identifier that the spectrum data item reports. Its static constructor
 * registers one ResourceManager, built for this class, with the resource helper under two provider
 * keys.
 */
using System;
using System.Resources;
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
  public partial class CmGlobalProvider
  {
    public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("E4F8E369-42B2-4E21-93FE-8FEC5AE847D9"));

    static CmGlobalProvider()
    {
      var manager = new ResourceManager(typeof(CmGlobalProvider));
      LantariaResourceHelper.RegisterResourceProvider(".well-known/.LantariaCm-Cm.Common", manager);
      LantariaResourceHelper.RegisterResourceProvider(".well-known/Lantaria.CombustionMonitoring.Common", manager);
    }

    #region Methods

    /// <summary>
    /// The body is empty, but calling a static member first runs the static constructor, so calling
    /// this triggers the resource registration.
    /// </summary>
    internal static void Register()
    {
    }
    #endregion
  }
}
