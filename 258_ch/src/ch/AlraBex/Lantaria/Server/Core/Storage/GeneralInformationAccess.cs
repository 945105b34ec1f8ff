/*
 * Reads and writes the general information that the repository stores: the configuration
 * identifier, the current time zone and the last known server time. Each getter follows the Try
 * pattern, reporting a value as missing instead of throwing an exception. Each setter writes its
 * value straight to the repository.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Server.Common;

using System;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    internal class GeneralInformationAccess : IGeneralInformationAccess
    {
        private readonly HdfDataRepository _dataRepository;
        
        public GeneralInformationAccess(HdfDataRepository dataRepository)
        {
            _dataRepository = dataRepository;
        }

        /// <summary>
        /// A null identifier from the repository means none is stored, and the method returns
        /// false.
        /// </summary>
        public bool TryGetConfigurationIdentifier(out LantariaConfigurationIdentifier configurationIdentifier)
        {
            configurationIdentifier = _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier;

            return configurationIdentifier != null;
        }

        public void SetConfigurationIdentifier(LantariaConfigurationIdentifier configurationIdentifier)
        {
            // Null is rejected before anything is stored, so a stored identifier can never be
            // cleared through this method.
            _dataRepository.GeneralInformationsAccess.ConfigurationIdentifier = configurationIdentifier ?? throw new ArgumentNullException(nameof(configurationIdentifier));
        }

        public bool TryGetCurrentTimeZone(out TimeZoneInfo timeZoneInfo)
        {
            // Any exception raised while reading the time zone is swallowed. It is reported as
            // false with a null result.
            try
            {
                timeZoneInfo = _dataRepository.GeneralInformationsAccess.CurrentTimeZone;
            }
            catch (Exception)
            {
                timeZoneInfo = null;
            }

            return timeZoneInfo != null;
        }

        public void SetCurrentTimeZone(TimeZoneInfo timeZoneInfo)
        {
            // Unlike SetConfigurationIdentifier, this setter does no null check.
            _dataRepository.GeneralInformationsAccess.CurrentTimeZone = timeZoneInfo;
        }

        public bool TryGetLastKnownServerTime(out DateTime serverTime)
        {
            serverTime = _dataRepository.GeneralInformationsAccess.LastKnownServerTime;

            // default(DateTime), which is DateTime.MinValue, counts as unset. A stored MinValue is
            // therefore reported as missing.
            return serverTime != default(DateTime);
        }

        public void SetLastKnownServerTime(DateTime lastKnownServerTime)
        {
            _dataRepository.GeneralInformationsAccess.LastKnownServerTime = lastKnownServerTime;
        }
    }
}
