/*
 * Reads the current configuration straight from a device that the user picks in a data-interface
 * wizard. Open and GetVersionInfo both go through TryOpen, which shows the wizard, keeps the
 * created data interface in a list and reads the configuration through that interface's provider.
 * Close later disconnects and disposes every interface kept so far. Saving, activation, history
 * and analysis parameters throw NotSupportedException, and logins are checked against the local
 * host access-rights supplier. Read errors are shown in a message box and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    /// <summary>
    /// A <see cref="ConfigurationSource"/> for configuration from the actual XAM.
    /// </summary>
    [Guid("585B5FF7-4D1F-46C5-B45E-6383B695BA2F")]
    public class DeviceConfigurationSource : ConfigurationSource
    {
        #region Fields

        /// <summary>
        /// Handed to every message-box call made through _mainForm.Execute.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DeviceConfigurationSource");
        /// <summary>
        /// Owner window for the wizard and all message boxes. The constructor rejects null.
        /// </summary>
        private readonly IWin32Window _mainForm;
        /// <summary>
        /// One entry is added per successful wizard run. Entries accumulate across TryOpen calls
        /// until Close releases them.
        /// </summary>
        private readonly List<IDataInterface> _dataInterfaces = new List<IDataInterface>();

        #endregion

        #region Properties

        public override SourceType SourceType
        {
            get
            {
                return SourceType.Device;
            }
        }

        public override string Name
        {
            get
            {
                return Resources.SourceType_Device;
            }
        }

        public override bool CanActivate
        {
            get
            {
                // False, which matches ActivateCurrent throwing NotSupportedException.
                return false;
            }
        }

        /// <inheritdoc/>
        public override bool CanSave => false;

        public override bool SupportAnalysisParameters
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public override bool ProvidesConfigurationHistory => false;

        public override TimeZoneInfo TimeZoneInfo
        {
            get
            {
                // Callers must expect null here, because this source supplies no time zone.
                return null;
            }
        }

        #endregion

        #region Constructor

        public DeviceConfigurationSource(IWin32Window mainForm)
        {
            _mainForm = mainForm ?? throw new ArgumentNullException("mainForm");
        }

        #endregion

        #region ConfigurationSource implementation

        /// <summary>
        /// Current and Active read the same live configuration. The OpenResult is discarded, so a
        /// cancelled wizard, a declined load warning or a missing configuration all return null.
        /// </summary>
        public override IConfigurationRootNode Open(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Current:
                case ConfigurationStatus.Active:
                    TryOpen(out IConfigurationRootNode config);
                    return config;

                default:
                    throw new NotSupportedException();
            }
        }

        public override LantariaConfigurationVersionInfo GetVersionInfo(ConfigurationStatus status)
        {
            switch (status)
            {
                case ConfigurationStatus.Current:
                case ConfigurationStatus.Active:
                    // Each call runs the wizard again, so asking for version info shows a dialog
                    // and adds another data interface to the list.
                    TryOpen(out IConfigurationRootNode config);
                    if (config is null)
                    {
                        // A missing configuration, for example after a cancel, maps to None
                        // instead of an exception.
                        return LantariaConfigurationVersionInfo.None;
                    }

                    // Assumes the device always yields an LantariaConfiguration; any other root type
                    // throws InvalidCastException.
                    var lantariaConfig = (LantariaConfiguration)config;
                    return new LantariaConfigurationVersionInfo(lantariaConfig.Revision, lantariaConfig.LastModification);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns Cancelled when the wizard is not confirmed or the user declines the load
        /// warning. Returns Succeeded when a configuration was read, and Error when the provider
        /// returned null without raising an error. Exceptions are shown and then rethrown.
        /// </summary>
        public OpenResult TryOpen(out IConfigurationRootNode configuration)
        {
            configuration = null;
            try
            {
                // The filter limits the wizard to the device data-interface type. The wizard is
                // disposed at the end of the using block, while the interface it created lives on
                // in the list.
                using (var creator = new GuiDataInterfaceCreatorWizard(f => Equals(f.Type, DevicesDataInterfaceIdentifier.DataInterfaceType), false))
                {
                    if (creator.ShowDialog(_mainForm) != DialogResult.OK)
                    {
                        return OpenResult.Cancelled;
                    }

                    // Single throws if the wizard did not produce exactly one interface, and the
                    // general catch then shows the unknown-error text. The interface is stored
                    // before its configuration is read, so Close still releases it if reading
                    // fails.
                    var dataInterface = creator.CreatedDataInterfaces.Single();
                    _dataInterfaces.Add(dataInterface);

                    configuration = dataInterface.ConfigurationProvider.GetCurrentConfiguration(out IEnumerable<ResultInfo> results);

                    // Only ErrorLoadingProject results trigger the warning. For two such results
                    // with messages A and B, the text lists "- A" and "- B" on separate lines.
                    if (results.Any(r => r.Result == Result.ErrorLoadingProject))
                    {
                        // Starts at Cancel, so if the lambda never runs the load counts as
                        // declined.
                        DialogResult dialogResult = DialogResult.Cancel;
                        _mainForm.Execute(
                                () =>
                                    dialogResult = LantariaMessageBox.ShowErrorYesNo(_mainForm,
                                            Resources.LoadingConfigurationTitle,
                                            string.Format(
                                                    Resources.LoadingConfigurationWarningMessage,
                                                    string.Join(Environment.NewLine,
                                                                results.Where(r => r.Result == Result.ErrorLoadingProject)
                                                                       .Select(r => $"- {r.Message}")
                                                                       .ToArray()))),
                                _logger);
                        // When the user declines, Cancelled is returned and the partial
                        // configuration is not handed back through the out parameter.
                        if (dialogResult != DialogResult.Yes)
                        {
                            configuration = null;
                            return OpenResult.Cancelled;
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // Each catch shows a message and then rethrows with throw, which keeps the
                // original stack. SocketException gets the connection-error text.
                _mainForm.Execute(() => LantariaMessageBox.ShowError(_mainForm, Resources.ReaderError_Title, Resources.ReaderError_Message_ConnectionError), _logger);
                throw;
            }
            catch (InvalidVersionException)
            {
                // A version mismatch gets its own text.
                _mainForm.Execute(() => LantariaMessageBox.ShowError(_mainForm, Resources.ReaderError_Title, Resources.ReaderError_Message_InvalidVersionError), _logger);
                throw;
            }
            catch (XnpException ex)
            {
                // XnpException shows the exception's own message instead of a resource text.
                _mainForm.Execute(() => LantariaMessageBox.ShowError(_mainForm, Resources.ReaderError_Title, ex.Message), _logger);
                throw;
            }
            catch (Exception)
            {
                // Any remaining exception, including one from Single, gets the generic text.
                _mainForm.Execute(() => LantariaMessageBox.ShowError(_mainForm, Resources.ReaderError_Title, Resources.ReaderError_Message_UnknownError), _logger);
                throw;
            }

            // Reached only when the using block exits normally. A null configuration here means
            // the provider gave none.
            if (configuration is not null)
            {
                return OpenResult.Succeeded;
            }
            return OpenResult.Error;
        }

        public override void Close()
        {
            // Every interface created by earlier TryOpen calls is disconnected and then disposed.
            _dataInterfaces.ForEach(dataInterface =>
            {
                // This call disconnects the suppriven components also from the configuration provider which release all resources again. 
                dataInterface.Disconnect();
                dataInterface.Dispose();
            });
            // Clearing means a second Close does nothing, and a later TryOpen starts with an empty
            // list.
            _dataInterfaces.Clear();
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
            // The credentials go to the local host supplier, not to the device.
            return LocalHostAccessRightsSupplier.Instance.ValidateAccess(userName, password, out principal);
        }

        public override LantariaPrincipal LogOut()
        {
            return LocalHostAccessRightsSupplier.Instance.LogOut();
        }

        #region ConfigurationsHistory

        /// <inheritdoc/>
        public override IEnumerable<ConfigurationInformation> GetConfigurationsHistory()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public override void RevertToActiveConfiguration()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region AnalysisParameters

        public override IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}
