/*
 * Holds the current configuration source in static state and caches its rights prefix and source
 * type, reading each lazily on first access. Initialize swaps the source, moves the ConnectionLost
 * subscription, clears the caches and republishes the site time zones. A lost connection clears
 * only the caches, so the next property read queries the same source again.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public static class ConfigurationSourceHelper
    {
        #region Public static properties

        /// <summary>
        /// The prefix comes only from a ServerConfigurationSource. A null cache is read again on
        /// every access, while an empty one is kept. In both cases a string-table fallback is
        /// returned.
        /// </summary>
        public static string SourcePrefix
        {
            get
            {
                if (_sourcePrefix == null)
                {
                    var serverConfigurationSource = _configurationSource as ServerConfigurationSource;
                    if (serverConfigurationSource != null)
                    {
                        _sourcePrefix = serverConfigurationSource.RightsPrefix;
                    }
                }

                return string.IsNullOrEmpty(_sourcePrefix) ? StringTable.Get(39037) : _sourcePrefix;
            }
        }

        public static ConfigurationSource ConfigurationSource
        {
            get { return _configurationSource; }
        }

        /// <summary>
        /// The type is cached on first read; with no source it falls back to XmlFile.
        /// </summary>
        public static SourceType SourceType
        {
            get
            {
                if (!_sourceType.HasValue && (_configurationSource != null))
                {
                    _sourceType = _configurationSource.SourceType;
                }
                return _sourceType.GetValueOrDefault(SourceType.XmlFile);
            }
        }

        #endregion

        #region Public static methods

        public static void Initialize(ConfigurationSource configurationSource)
        {
            Initialize(configurationSource, false);
        }
        /// <summary>
        /// Unhooking the old source first stops a replaced source's connection loss from clearing
        /// the new source's caches.
        /// </summary>
        public static void Initialize(ConfigurationSource configurationSource, bool disabledIdProvider)
        {
            if (_configurationSource != null)
            {
                _configurationSource.ConnectionLost -= OnConfigurationSourceConnectionLost;
            }

            Initialize();

            if (configurationSource != null)
            {
                _configurationSource = configurationSource;
                configurationSource.ConnectionLost += OnConfigurationSourceConnectionLost;
            }
            else
            {
                _sourcePrefix = null;
                // With no source the type is pinned to XmlFile and the prefix stays null, so
                // SourcePrefix returns its string-table fallback.
                _sourceType = SourceType.XmlFile;
            }
            UpdateSiteTimeZoneInfos();
        }
        private static void Initialize()
        {
            _configurationSource = null;
            _sourceType = null;
            _sourcePrefix = null;
        }

        /// <summary>
        /// The source's time zone becomes the only available site time zone. The list is empty when
        /// there is no source or it has no time zone.
        /// </summary>
        private static void UpdateSiteTimeZoneInfos()
        {
            TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos =
                _configurationSource?.TimeZoneInfo != null
                    ? new[] {_configurationSource.TimeZoneInfo}
                    : Enumerable.Empty<TimeZoneInfo>();
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// The caches are cleared but the source is kept, so the next property read queries the
        /// source afresh.
        /// </summary>
        private static void OnConfigurationSourceConnectionLost(ConfigurationSource sender, EventArgs args)
        {
            _sourceType = null;
            _sourcePrefix = null;
        }

        #endregion

        #region Private static fields

        private static string _sourcePrefix;
        private static SourceType? _sourceType;
        private static ConfigurationSource _configurationSource;

        #endregion
    }
}
