/*
 * Exposes the active configuration held in an HDA file as a read-only ConfigurationSource, through
 * an HdaDataInterface built from the file name. Open connects the data interface and checks
 * whether its content needs an update. If the update is optional, Open lets subscribers of
 * ConfigurationSourceUpdateNeeded cancel it before the active configuration is read. After a
 * configuration has loaded, the analysis parameters provider is captured and its change events are
 * forwarded to the base class, until Close removes the handler and disconnects. Saving,
 * activation, history and revert throw NotSupportedException, and logins go to the local-host
 * access rights supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public class HdaFileConfigurationSource: ConfigurationSource
    {
        /// <summary>
        /// Created once in the constructor and reused across every Open and Close cycle.
        /// </summary>
        private readonly HdaDataInterface _dataInterface;
        /// <summary>
        /// Stays null until an Open call has returned a configuration; GetAnalysisParameters
        /// depends on it being set.
        /// </summary>
        private IAnalysisParametersProvider _analysisParametersProvider;

        /// <summary>
        /// Raised from Open when an optional update is reported; a handler sets Cancel on the args
        /// to stop the open.
        /// </summary>
        public event EventHandler<DataInterfaceUpdateEventArgs> ConfigurationSourceUpdateNeeded;

        public override SourceType SourceType
        {
            get
            {
                return SourceType.HdaFile;
            }
        }

        public override string Name
        {
            get
            {
                // The readonly suffix is appended to the display name of the data interface, so
                // the source's name shows that it cannot be saved.
                return _dataInterface.DisplayName + Resources.ReadonlySuffix;
            }
        }

        public override bool CanActivate
        {
            get
            {
                return false;
            }
        }

        public override bool CanSave
        {
            get
            {
                return false;
            }
        }

        public override bool SupportAnalysisParameters
        {
            get
            {
                return true;
            }
        }

        public override bool ProvidesConfigurationHistory
        {
            get
            {
                return false;
            }
        }

        public override TimeZoneInfo TimeZoneInfo
        {
            get => _dataInterface?.TimeZoneInfo;
        }

        public HdaFileConfigurationSource(string fileName)
        {
            // Nothing connects here; the file is first accessed when Open calls Connect.
            _dataInterface = new HdaDataInterface(new HdaDataInterfaceIdentifier(fileName, null, null));
        }

        public override IConfigurationRootNode Open(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Active:
                case ConfigurationStatus.Current:
                    // Active and Current both read the file's active configuration, so they always
                    // return the same content.
                    return Open();

                default:
                    throw new NotSupportedException();
            }
        }

        public override LantariaConfigurationVersionInfo GetVersionInfo(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Active:
                case ConfigurationStatus.Current:
                    // Reading the version info runs the full Open, including the connection, the
                    // update check and the event subscription.
                    if (Open() is LantariaConfiguration config)
                    {
                        return new LantariaConfigurationVersionInfo(config.Revision, config.LastModification);
                    }
                    return LantariaConfigurationVersionInfo.None;

                default:
                    throw new NotSupportedException();
            }
        }

        public IConfigurationRootNode Open()
        {
            _dataInterface.Connect();

            // Three outcomes: no update needed, a mandatory update that stops the open, or an
            // optional update that event subscribers decide on.
            if (_dataInterface.IsUpdateRequired(out bool mustUpdate))
            {
                if (mustUpdate)
                    throw new InvalidOperationException(nameof(Resources.ErrorMessage_HDA_IncorrectVersion));

                var dataInterfaceUpdateEventArgs = new DataInterfaceUpdateEventArgs(_dataInterface);
                // Handlers run synchronously, so Cancel is read only after all of them have
                // returned.
                ConfigurationSourceUpdateNeeded?.Invoke(this, dataInterfaceUpdateEventArgs);

                if (dataInterfaceUpdateEventArgs.Cancel)
                {
                    throw new Exception(nameof(Resources.ErrorMessage_HDA_UpdateError));
                }
            }

            // The result infos and metadata outputs are discarded; only the configuration is used.
            var config = _dataInterface.ConfigurationProvider.GetActiveConfiguration(out IEnumerable<ResultInfo> _, out IConfigurationSourceMetadata _);
            // Returning here leaves the analysis parameters provider unset and no handler
            // attached, although the data interface stays connected.
            if (config == null) return null;

            config.UpdateStaticFields();

            _analysisParametersProvider = _dataInterface.AnalysisParametersProvider;
            // From here on, parameter changes in the file reach OnAnalysisParameterItemChanged.
            _analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;

            return config;
        }

        public override void Close()
        {
            // Removes the handler attached in Open before disconnecting, so no parameter change
            // events arrive after Close.
            _analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
            _dataInterface.Disconnect();
        }

        public override void Save(IConfigurationRootNode config)
        {
            throw new NotSupportedException();
        }

        public override void ActivateCurrent()
        {
            throw new NotSupportedException();
        }

        public override bool IsValidLogin(string userName, string password, out LantariaPrincipal principal)
        {
            return LocalHostAccessRightsSupplier.Instance.ValidateAccess(userName, password, out principal);
        }

        public override LantariaPrincipal LogOut()
        {
            return LocalHostAccessRightsSupplier.Instance.LogOut();
        }

        public override IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
        {
            // Throws until an Open call has returned a configuration and set the provider.
            if (_analysisParametersProvider == null) throw new InvalidOperationException(nameof(_analysisParametersProvider));

            // The identifiers are copied into an array before they are handed over, so a lazy
            // sequence is enumerated exactly once, here.
            return _analysisParametersProvider.GetAnalysisParameters(identifiers.ToArray());
        }

        public override IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            throw new NotSupportedException();
        }

        public override void RevertToActiveConfiguration()
        {
            throw new NotSupportedException();
        }

        private void OnAnalysisParameterItemChanged(IAnalysisParametersProvider sender, EventArgs<AnalysisParameterItemChangedNotification> args)
        {
            // Passes provider changes on to the base class notification, so listeners of this
            // source see them unchanged.
            NotifyAnalysisParameterItemChanged(args);
        }
    }
}
