using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// Gets the general informations access.
    /// </summary>
    /// <remarks>
    ///  Gets the <see cref="IGeneralInformationsAccess"/> instance that can be used to read and write general informations
    ///  to the <see cref="IDataRepository"/>.
    /// </remarks>
    public interface IGeneralInformationsAccess
    {
        /// <summary>
        /// Gets or sets the current time zone of the system (this property is stored in the data repository).
        /// </summary>
        TimeZoneInfo CurrentTimeZone { get; set; }
        /// <summary>
        /// The configuration identifier stored with the repository, next to the time zone.
        /// </summary>
        LantariaConfigurationIdentifier ConfigurationIdentifier { get; set; }
    }
}
