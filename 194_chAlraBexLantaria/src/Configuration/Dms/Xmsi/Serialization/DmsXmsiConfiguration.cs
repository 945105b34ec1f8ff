using ch.AlraBex.Lantaria;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Serialization
{
    /// <summary>Contains constants for serializing Dms Xmsi configuration models.</summary>
    public static class DmsXmsiConfiguration
    {
        /// <summary>Dms Xmsi configuration package identifier.</summary>
        public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("0c6d1f8d-8641-44cc-a4c5-a714a83ff6d8"));
    }
}
