using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Serialization {

  /// <summary>
  /// Defines the static informations relative to the Xtran configuration, such as the package id.
  /// </summary>
  public static class DmsXtranConfiguration {

    /// <summary>
    /// Gets the id of the protobuf package used by DmsXtran.
    /// </summary>
    public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("B79E36CD-97BE-4143-9740-00D6AAF2F6F9"));
  }
}
