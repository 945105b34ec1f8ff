using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Server.Common;

namespace Lantaria.Server.Core.GeneralInformations
{
    public class GeneralInformationsManager : CoreComponent, IGeneralInformationsManager
    {
        private readonly IStorageManager _storageManager;

        public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.GeneralInformationManager;

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[] { ComponentIdentifierProvider.StorageManager };

        public event EventHandler<EventArgs<TimeZoneInfo>> CurrentTimeZoneInfoChanged;

        public GeneralInformationsManager(IStorageManager storageManager)
        {
            _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
        }

        public void SetCurrentTimeZone(TimeZoneInfo timeZoneInfo, bool supportsDst)
        {
            if (!supportsDst)
            {
                timeZoneInfo = TimeZoneInfo.CreateCustomTimeZone(timeZoneInfo.Id, timeZoneInfo.BaseUtcOffset, timeZoneInfo.DisplayName, timeZoneInfo.StandardName, timeZoneInfo.DaylightName, null, true);
            }
            _storageManager.GeneralInformationAccess.SetCurrentTimeZone(timeZoneInfo);
            CurrentTimeZoneInfoChanged?.Invoke(this, new EventArgs<TimeZoneInfo>(timeZoneInfo));
        }

        public TimeZoneInfo GetCurrentTimeZone()
        {
            return _storageManager.GeneralInformationAccess.TryGetCurrentTimeZone(out var timeZoneInfo) ? timeZoneInfo : TimeZoneInfo.Local;
        }

        public bool TryGetLastKnownServerTime(out DateTime lastKnownServerTime)
        {
            return _storageManager.GeneralInformationAccess.TryGetLastKnownServerTime(out lastKnownServerTime);
        }

        public void SetLastKnownServerTime(DateTime value)
        {
            _storageManager.GeneralInformationAccess.SetLastKnownServerTime(value);
        }

        public bool TryGetConfigurationIdentifier(out LantariaConfigurationIdentifier configurationIdentifier)
        {
            return _storageManager.GeneralInformationAccess.TryGetConfigurationIdentifier(out configurationIdentifier);
        }

        public void SetConfigurationIdentifier(LantariaConfigurationIdentifier configurationIdentifier)
        {
            _storageManager.GeneralInformationAccess.SetConfigurationIdentifier(configurationIdentifier);
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnUninitialize()
        {
        }

        protected override bool OnStart()
        {
            return true;
        }

        protected override void OnStop()
        {
        }
    }
}
