using System;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Allows to get or update information that do not belongs to a specific category.
    /// </summary>
    public interface IGeneralInformationsManager : IManager
    {
        /// <summary>
        /// Occurs when [current time zone information is changed].
        /// </summary>
        event EventHandler<EventArgs<TimeZoneInfo>>? CurrentTimeZoneInfoChanged;

    	/// <summary>
    	/// Sets the time zone information for the server.
    	/// </summary>
    	/// <param name="timeZoneInfo">The time zone information.</param>
    	/// <param name="supportsDst">True if the time zone supports DST.</param>
    	void SetCurrentTimeZone( TimeZoneInfo timeZoneInfo, bool supportsDst );

    	/// <summary>
    	/// Gets the time zone information for the server.
    	/// </summary>
    	/// <returns>Returns the time zone information for the server.</returns>
    	TimeZoneInfo GetCurrentTimeZone();

    	/// <summary>
    	/// Tries to get the last known server time that was recorded before a shutdown.
    	/// </summary>
    	/// <param name="lastKnownServerTime">The last known server time (if the method returns true).</param>
    	/// <returns>Returns true if the information is available and false otherwise.</returns>
    	bool TryGetLastKnownServerTime( out DateTime lastKnownServerTime );

    	/// <summary>
    	/// Sets the last known server time.
    	/// </summary>
    	/// <param name="value">The value.</param>
    	void SetLastKnownServerTime( DateTime value );

        /// <summary>
        /// Tries to get the configuration identifier used by the server's instance.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier (if the method returns true).</param>
        /// <returns>True if the configuration identifier is available, false otherwise.</returns>
        bool TryGetConfigurationIdentifier( out LantariaConfigurationIdentifier configurationIdentifier );

        /// <summary>
        /// Sets the configuration identifier to use for the server.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        void SetConfigurationIdentifier( LantariaConfigurationIdentifier configurationIdentifier );
    }
}
