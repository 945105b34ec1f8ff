/*
 * Pairs a Try getter with a setter for three server-wide values: configuration identifier, current
 * time zone and last known server time; IStorageManager exposes it as GeneralInformationAccess.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IGeneralInformationAccess
    {
        bool TryGetConfigurationIdentifier(out LantariaConfigurationIdentifier configurationIdentifier);

        void SetConfigurationIdentifier(LantariaConfigurationIdentifier configurationIdentifier);
        
        bool TryGetCurrentTimeZone(out TimeZoneInfo timeZoneInfo);

        void SetCurrentTimeZone(TimeZoneInfo timeZoneInfo);

        bool TryGetLastKnownServerTime(out DateTime serverTime);

        void SetLastKnownServerTime(DateTime lastKnownServerTime);
    }
}
