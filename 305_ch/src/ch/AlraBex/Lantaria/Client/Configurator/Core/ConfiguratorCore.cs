/*
 * Coordinates one open configuration and the configuration source it came from: creating, opening,
 * saving, saving as, closing, reverting, validating and activating it. It raises events so the
 * user interface can react or answer questions. The Configuration and Source setters are where
 * state changes are announced. The Source setter also rewires the source's event handlers, adjusts
 * the current principal's roles and reinitializes ConfigurationSourceHelper. Most actions set
 * _isExecutingAction while they run, which suppresses connection-lost notifications from the
 * source. Activation goes through the registered package configurator cores in order: initialize,
 * confirm, save, send, activate and reload the source, then activate the packages.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Configurator.Core
{
    internal class ConfiguratorCore
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Configurator.ConfiguratorCore");

        #region Private Fields

        /// <summary>
        /// Used by SaveConfiguration when there is no source or the current source cannot save; set
        /// once in the constructor and never null.
        /// </summary>
        private readonly IConfigurationSourceProvider _defaultSavingSourceProvider;
        private Lantaria.Common.Configuration.IConfigurationRootNode _configuration;
        private ConfigurationSource _source;
        /// <summary>
        /// OnConfigurationSourceConnectionLost checks this flag and does not forward
        /// connection-lost events while it is true. Nested calls share the one flag, so an inner
        /// action's finally sets it to false while the outer action is still running.
        /// </summary>
        private bool _isExecutingAction;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// ConfigurationChanging and ConfigurationChanged are raised by the Configuration setter
        /// just before and just after the field changes.
        /// </summary>
        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationChanging;

        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationChanged;

        /// <summary>
        /// ConfigurationValidating and ConfigurationValidated surround every call to the private
        /// ValidateConfiguration. ActivateConfiguration raises ConfigurationValidated a second time
        /// when there are warnings.
        /// </summary>
        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationValidating;

        public event EventHandler<ConfiguratorCore, ValidationEventArgs> ConfigurationValidated;

        public event EventHandler<ConfiguratorCore, EventArgs> SourceChanging;

        public event EventHandler<ConfiguratorCore, EventArgs> SourceChanged;

        /// <summary>
        /// IsSaveRequired asks this event whether unsaved changes should be saved; with no
        /// subscriber, no save is requested.
        /// </summary>
        public event EventHandler<ConfiguratorCore, YesNoCancelEventArgs<bool>> HasToSaveConfiguration;

        public event EventHandler<ConfiguratorCore, YesNoCancelEventArgs> HasToActivateEvenWithWarnings;

        /// <summary>
        /// Forwarded from the source only when no action is running. Create, Open, Save and SaveAs
        /// also raise it directly when they fail with an unexpected exception.
        /// </summary>
        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationSourceConnectionLost;

        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationSourceConnectionRecovered;

        /// <summary>
        /// Raised when the source reports a changed configuration, before the current configuration
        /// is dropped and reloaded.
        /// </summary>
        public event EventHandler<ConfiguratorCore, EventArgs> ShowConfigurationChanged;

        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationSaveError;

        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationActivationError;

        /// <summary>
        /// Asked during activation when package cores have something to activate but the source is
        /// null or cannot activate; any response other than Yes aborts.
        /// </summary>
        public event EventHandler<ConfiguratorCore, YesNoCancelEventArgs> HasToActivateNotActivatableSource;

        /// <summary>
        /// Raised by RevertCurrentConfiguration when there is no source or the source keeps no
        /// configuration history.
        /// </summary>
        public event EventHandler<ConfiguratorCore, EventArgs> ConfigurationRevertingNotProvidingConfigurationHistory;

        #endregion Public Events

        #region Public Properties

        public Lantaria.Common.Configuration.IConfigurationRootNode Configuration
        {
            get => _configuration;

            private set
            {
                // Equals prevents the change events for an identical value, including setting null
                // when the field is already null.
                if (!Equals(_configuration, value))
                {
                    ConfigurationChanging?.Invoke(this, EventArgs.Empty);
                    _configuration = value;
                    ConfigurationChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public ConfigurationSource Source
        {
            get => _source;

            private set
            {
                // Setting the same source again does nothing and raises neither SourceChanging nor
                // SourceChanged.
                if (Equals(_source, value))
                {
                    return;
                }

                SourceChanging?.Invoke(this, EventArgs.Empty);

                // The old source is torn down first: its rights roles are removed from the current
                // principal, its handlers are detached, it is closed and ConfigurationSourceHelper
                // is reset. Only server sources have a prefix other than LocalHost, so only their
                // roles are removed.
                if (_source != null)
                {
                    var prinicipal = LantariaPrincipal.CurrentOrDefault;
                    if (GetPrefix(_source) != "LocalHost")
                    {
                        prinicipal.RemoveRoles(GetPrefix(_source));
                    }
                    // The principal is written back to Current after the role change, even when
                    // nothing was removed.
                    LantariaPrincipal.Current = prinicipal;
                    _source.ConnectionLost -= OnConfigurationSourceConnectionLost;
                    _source.ConnectionRecovered -= OnConfigurationSourceConnectionRecovered;
                    _source.ConfigurationChanged -= OnConfigurationSourceConfigurationChanged;
                    // On the CloseConfiguration path the source has already been closed there, so
                    // Close runs a second time here.
                    _source.Close();
                    ConfigurationSourceHelper.Initialize(null, true);
                }

                _source = value;

                // SourceChanged is raised in finally, so subscribers are notified even when the
                // new source fails to initialize and the exception propagates.
                try
                {
                    if (_source != null)
                    {
                        _source.ConnectionLost += OnConfigurationSourceConnectionLost;
                        _source.ConnectionRecovered += OnConfigurationSourceConnectionRecovered;
                        _source.ConfigurationChanged += OnConfigurationSourceConfigurationChanged;
                        try
                        {
                            // If initialization fails, the handlers are detached and the field is
                            // cleared before rethrowing, so the core is left with no source rather
                            // than a half-attached one.
                            ConfigurationSourceHelper.Initialize(_source);
                        }
                        catch
                        {
                            _source.ConnectionLost -= OnConfigurationSourceConnectionLost;
                            _source.ConnectionRecovered -= OnConfigurationSourceConnectionRecovered;
                            _source.ConfigurationChanged -= OnConfigurationSourceConfigurationChanged;
                            _source = null;
                            throw;
                        }
                    }
                }
                finally
                {
                    this.SourceChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True if the source itself can activate, or if any registered package has something to
        /// activate in an LantariaConfiguration.
        /// </summary>
        public bool HasActivableElements
        {
            get
            {
                // A source that can activate is enough. Package cores are consulted only for a
                // LantariaConfiguration; any other configuration type, or none, gives false.
                if (Source != null && Source.CanActivate)
                {
                    return true;
                }
                else if (Configuration is LantariaConfiguration configuration)
                {
                    // Reads take the same lock as RegisterPackageConfigurationCore.
                    lock (_packageConfiguratorCores)
                    {
                        return _packageConfiguratorCores.Values.Any(c => c.HasActivableElements(configuration));
                    }
                }

                return false;
            }
        }

        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Holds at most one core per PackageIdentifier, because a later registration replaces an
        /// earlier one. Guarded by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<PackageIdentifier, IPackageConfiguratorCore> _packageConfiguratorCores = [];

        #endregion Private Properties

        #region Public Constructors

        public ConfiguratorCore(IConfigurationSourceProvider defaultSavingSourceProvider)
        {
            // The provider is mandatory because SaveConfiguration falls back to it whenever the
            // source cannot save.
            _defaultSavingSourceProvider = defaultSavingSourceProvider ?? throw new ArgumentNullException(nameof(defaultSavingSourceProvider));
            new BindingChangesWatcher().StartWatch();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Closes the current configuration, offering a cancellable save, and unless cancelled
        /// replaces it with a fresh configuration. That is a default one when configurationType is
        /// null, otherwise one created by that type. It is named with its class descriptor's
        /// default object name and marked as changed.
        /// </summary>
        public void CreateNewConfiguration(IAlternativeConfigurationType? configurationType)
        {
            try
            {
                _isExecutingAction = true;
                // Null means the user cancelled and nothing changes. The close also drops the
                // source, so a later save of the new configuration goes through the default saving
                // provider.
                if (CloseConfiguration(true, false).HasValue)
                {
                    ConfigurationSourceHelper.Initialize(null);
                    var configuration = configurationType == null ? LantariaConfigurationHelper.GetNewDefaultConfiguration() : configurationType.CreateConfiguration();
                    configuration.Name = DescriptorProvider.GetClassDescriptor(configuration.GetType()).DefaultObjectName;
                    Configuration = configuration;
                    Helper.HasChanges = true;
                }
            }
            catch (ConfigurationValidationException)
            {
                // The save during close failed validation; the error is shown and the old
                // configuration and source stay open, because the close throws before dropping
                // them.
                LantariaMessageBox.ShowError(Properties.Resources.Msg_ConsistencyCheckOnSave);
            }
            catch
            {
                // Other exceptions are not rethrown. The flag is cleared first so
                // OnConfigurationSourceConnectionLost actually raises
                // ConfigurationSourceConnectionLost.
                _isExecutingAction = false;
                OnConfigurationSourceConnectionLost(_source, EventArgs.Empty);
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Offers to save unsaved changes, then asks openSourceProvider for a source and its active
        /// configuration and installs both. The provider chooses the source itself, or uses
        /// configurationFileName when one is given. Validation failures are rethrown unchanged;
        /// other failures raise ConfigurationSourceConnectionLost and are rethrown.
        /// </summary>
        public void OpenConfiguration(IConfigurationSourceProvider openSourceProvider, string? configurationFileName = null)
        {
            try
            {
                _isExecutingAction = true;
                if (openSourceProvider == null)
                {
                    throw new ArgumentNullException(nameof(openSourceProvider));
                }

                // Null means cancel and true means save first. With no changes or no
                // HasToSaveConfiguration subscriber, the result is false.
                var saveRequired = IsSaveRequired(true, false);
                if (!saveRequired.HasValue)
                {
                    return;
                }

                if (saveRequired.Value)
                {
                    // SaveConfiguration's finally clears _isExecutingAction, so the rest of this
                    // method runs with the flag false.
                    SaveConfiguration();
                }

                var result = !string.IsNullOrEmpty(configurationFileName) ? openSourceProvider.TryOpenSourceAndConfiguration(out var source, out var configuration, Lantaria.Common.Configuration.ConfigurationStatus.Active, configurationFileName) : openSourceProvider.TryOpenSourceAndConfiguration(out source, out configuration, Lantaria.Common.Configuration.ConfigurationStatus.Active);
                if (result == OpenResult.Cancelled)
                {
                    return;
                }

                // An error is only reported; the method goes on and installs whatever source and
                // configuration the provider returned.
                if (result == OpenResult.Error)
                {
                    LantariaMessageBox.ShowError(System.Windows.Forms.Form.ActiveForm, string.Format(Properties.Resources.Msg_CannotReadFile, openSourceProvider.DisplayedFileType));
                }

                // Unsaved changes were already handled above, so overrideUnsavedChanges is true
                // and no second prompt appears.
                CloseConfiguration(false, true);
                // Source is set before Configuration, so SourceChanged subscribers see the new
                // source while Configuration is still null.
                Source = source;
                Configuration = configuration;
                // A NewCreated result marks the configuration as having unsaved changes.
                if (result == OpenResult.NewCreated)
                {
                    Helper.HasChanges = true;
                }
            }
            catch (ConfigurationValidationException)
            {
                throw;
            }
            catch
            {
                _isExecutingAction = false;
                OnConfigurationSourceConnectionLost(_source, EventArgs.Empty);
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Validates the configuration, then writes it to the current source if that source can
        /// save. Otherwise it goes through the default saving provider, which may replace Source
        /// with the source it opened. On Success or Partial the last modification time is refreshed
        /// and HasChanges is cleared.
        /// </summary>
        public SaveResult SaveConfiguration()
        {
            try
            {
                _isExecutingAction = true;
                // Validation runs and raises its events even when there is nothing to save, so
                // blocking errors throw before the change check.
                var validationResults = ValidateConfiguration(ValidationResultLevel.ActivationError);
                if (validationResults.ContainsBlockingErrorForSaving())
                {
                    throw new ConfigurationValidationException(validationResults);
                }

                if (Helper.HasChanges == false)
                {
                    return SaveResult.NoChangeToSave;
                }

                // Reaching this point with a null Configuration returns Cancelled.
                if (Configuration != null && Helper.HasChanges)
                {
                    if (Source == null || !Source.CanSave)
                    {
                        // A Cancelled or failed result from the provider leaves Source and
                        // HasChanges unchanged and is passed back to the caller.
                        var saveResult = _defaultSavingSourceProvider.TryOpenSavingSourceAndSave(Configuration, false, out var source);
                        if (saveResult == SaveResult.Success || saveResult == SaveResult.Partial)
                        {
                            Source = source;
                            UpdateLastModification();
                            Helper.HasChanges = false;
                        }

                        return saveResult;
                    }
                    else
                    {
                        // A direct save to the current source reports Success; an exception from
                        // Save goes to the catch below.
                        Source.Save(Configuration);
                        UpdateLastModification();
                        Helper.HasChanges = false;
                        return SaveResult.Success;
                    }
                }
                else
                {
                    return SaveResult.Cancelled;
                }
            }
            catch (ConfigurationValidationException)
            {
                throw;
            }
            catch
            {
                _isExecutingAction = false;
                this.OnConfigurationSourceConnectionLost(_source, EventArgs.Empty);
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Works like SaveConfiguration but always goes through saveSourceProvider and skips the
        /// HasChanges check, so even an unchanged configuration is saved. With no configuration it
        /// returns Cancelled without validating.
        /// </summary>
        public SaveResult SaveAsConfiguration(IConfigurationSourceProvider saveSourceProvider)
        {
            ConfigurationSource savedSource = null;
            try
            {
                _isExecutingAction = true;
                if (Configuration != null)
                {
                    var validationResults = ValidateConfiguration(ValidationResultLevel.ActivationError);
                    if (validationResults.ContainsBlockingErrorForSaving())
                    {
                        throw new ConfigurationValidationException(validationResults);
                    }

                    var saveResult = saveSourceProvider.TryOpenSavingSourceAndSave(Configuration, true, out savedSource);
                    if (saveResult == SaveResult.Success || saveResult == SaveResult.Partial)
                    {
                        Source = savedSource;
                        UpdateLastModification();
                        Helper.HasChanges = false;
                    }

                    return saveResult;
                }
                else
                {
                    return SaveResult.Cancelled;
                }
            }
            catch (ConfigurationValidationException)
            {
                throw;
            }
            catch
            {
                _isExecutingAction = false;
                // The provider may have produced savedSource before failing while _source is still
                // null, so savedSource is then passed as the sender.
                this.OnConfigurationSourceConnectionLost(_source ?? savedSource, EventArgs.Empty);
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Returns null when the user or a package aborts before anything is sent. Returns false
        /// when packages fail to receive or activate the configuration, and true on success.
        /// Validation, access-rights and other failures are thrown.
        /// </summary>
        public bool? ActivateConfiguration()
        {
            if (Configuration == null)
            {
                _logger.Warning("Aborting activation process because Configuration is null");
                throw new InvalidOperationException("Aborting activation process because Configuration is null");
            }
            // ActivationError and Warning results are forced to be shown to ConfigurationValidated
            // subscribers.
            var validationResults = ValidateConfiguration(ValidationResultLevel.ActivationError, ValidationResultLevel.Warning);
            if (validationResults.ContainsBlockingErrorForActivation())
            {
                throw new ConfigurationValidationException(validationResults);
            }
            // Warnings need an explicit Yes from HasToActivateEvenWithWarnings. No aborts with
            // null; any other response, or having no subscriber, throws NotSupportedException.
            if (validationResults.WarningCount > 0)
            {
                this.ConfigurationValidated?.Invoke(this, new ValidationEventArgs(validationResults, ValidationResultLevel.Warning));
                if (this.HasToActivateEvenWithWarnings == null)
                {
                    throw new NotSupportedException("The event 'HasToActivateEvenWithWarnings' has never been subscribed to");
                }
                else
                {
                    var args = new YesNoCancelEventArgs();
                    this.HasToActivateEvenWithWarnings.Invoke(this, args);
                    var response = args.Response;
                    if (response is not YesNoCancel.Yes)
                    {
                        if (response is YesNoCancel.No)
                        {
                            _logger.Information("Activation process aborted on HasToActivateEvenWithWarnings");
                            return null;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }
                    }
                }
            }

            IPackageConfiguratorCore[] activableConfiguratorCores;
            // Only a LantariaConfiguration can have package-activable elements. The matching cores
            // are copied into an array under the lock, so the later steps work on a fixed list.
            if (_configuration is LantariaConfiguration configuration)
            {
                lock (_packageConfiguratorCores)
                {
                    activableConfiguratorCores = _packageConfiguratorCores.Values
                            .Where(p => p.HasActivableElements(configuration))
                            .ToArray();
                }
            }
            else
            {
                activableConfiguratorCores = Array.Empty<IPackageConfiguratorCore>();
            }

            // Example: the source's CanActivate is false and one core reports activable elements,
            // so the user must answer Yes to continue. If no core has anything to activate,
            // activation goes ahead without asking.
            if ((this.Source == null || !this.Source.CanActivate) && activableConfiguratorCores.Any())
            {
                var args = new YesNoCancelEventArgs();
                this.HasToActivateNotActivatableSource?.Invoke(this, args);
                if (args.Response != YesNoCancel.Yes)
                {
                    _logger.Information("Activation process aborted on HasToActivateNotActivatableSource");
                    return null;
                }
            }
            try
            {
                // From here on, failure paths call HandleUncompletedConfigurationActivation. The
                // exception is LantariaAccessRightsException, which is rethrown as is.
                this.InitializeConfigurationActivationCycle(activableConfiguratorCores);

                var confirmed = IsConfigurationActivationConfirmed(activableConfiguratorCores);
                if (!confirmed)
                {
                    _logger.Information("Activation process aborted on IsConfigurationActivationConfirmed()");
                    this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                    return null;
                }

                try
                {
                    // The save result is ignored; only an exception aborts. That exception also
                    // reaches the outer catch, so unless it is an access-rights exception,
                    // HandleUncompletedConfigurationActivation runs twice on this path.
                    this.SaveConfiguration();
                }
                catch
                {
                    this.ConfigurationSaveError?.Invoke(this, new EventArgs());
                    this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                    throw;
                }

                if (SendConfigurationToActivableElements(activableConfiguratorCores))
                {
                    try
                    {
                        // A null source also enters this block, where ActivateCurrent and
                        // ReloadConfiguration both do nothing. The flag hides connection-lost
                        // events while the source activates and reloads.
                        if (this.Source == null ||  this.Source.CanActivate)
                        {
                            _isExecutingAction = true;
                            this.Source?.ActivateCurrent();
                            this.ReloadConfiguration();
                            _isExecutingAction = false;
                        }

                        // Packages are activated even when the source step was skipped because
                        // CanActivate is false.
                        var result = ActivateConfigurationToActivableElements(activableConfiguratorCores);

                        if (!result)
                        {
                            this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                            return false;
                        }
                        return true;

                    }
                    catch (LantariaAccessRightsException)
                    {
                        throw;
                    }
                    catch
                    {
                        this.ConfigurationActivationError?.Invoke(this, EventArgs.Empty);
                        this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                        throw;
                    }
                }
                else
                {
                    this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                    return false;
                }
            }
            catch (LantariaAccessRightsException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e, "An unexpected error occurred during the activation process");
                this.HandleUncompletedConfigurationActivation(activableConfiguratorCores);
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Reverting needs a source that provides configuration history; otherwise subscribers are
        /// told and null is returned. On success the source's active configuration is reloaded into
        /// Configuration and true is returned; the method never returns false.
        /// </summary>
        public bool? RevertCurrentConfiguration()
        {
            if (this.Source == null || !this.Source.ProvidesConfigurationHistory)
            {
                this.ConfigurationRevertingNotProvidingConfigurationHistory?.Invoke(this, EventArgs.Empty);
                _logger.Information("Reverting process aborted");
                return null;
            }
            try
            {
                _isExecutingAction = true;
                // No unsaved-changes prompt comes first; the reload replaces the in-memory
                // configuration.
                this.Source.RevertToActiveConfiguration();
                this.ReloadConfiguration();
                return true;
            }
            catch (LantariaAccessRightsException)
            {
                throw;
            }
            catch (Exception e)
            {
                _logger.Error(e, "An unexpected error occurred during the reverting process");
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// With no save provider, a requested save uses SaveConfiguration.
        /// </summary>
        public bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges)
        {
            return CloseConfiguration(allowCancel, overrideUnsavedChanges, null);
        }

        /// <summary>
        /// Closes both the configuration and the source. When saveSourceProvider is given, a
        /// requested save goes through SaveAsConfiguration instead.
        /// </summary>
        public bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges, IConfigurationSourceProvider saveSourceProvider)
        {
            return CloseConfiguration(allowCancel, overrideUnsavedChanges, saveSourceProvider, true);
        }

        #endregion Public Methods

        /// <summary>
        /// Validates for display only: no level is forced shown, and the results reach callers only
        /// through ConfigurationValidated.
        /// </summary>
        public void ValidateConfiguration()
        {
            try
            {
                _isExecutingAction = true;
                _ = ValidateConfiguration(Array.Empty<ValidationResultLevel>());
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when validating the configuration");
                throw;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        #region Package configurator core management

        /// <summary>
        /// Registering a second core with the same PackageIdentifier replaces the first.
        /// </summary>
        public void RegisterPackageConfigurationCore(IPackageConfiguratorCore packageCore)
        {
            lock (_packageConfiguratorCores)
            {
                if (_packageConfiguratorCores.ContainsKey(packageCore.PackageIdentifier))
                {
                    _packageConfiguratorCores[packageCore.PackageIdentifier] = packageCore;
                }
                else
                {
                    _packageConfiguratorCores.Add(packageCore.PackageIdentifier, packageCore);
                }
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when no core is registered for the identifier.
        /// </summary>
        public IPackageConfiguratorCore GetPackageConfiguratorCore(PackageIdentifier packageIdentifier)
        {
            lock (_packageConfiguratorCores)
            {
                return _packageConfiguratorCores[packageIdentifier];
            }
        }

        #endregion Package configurator core management

        #region Private Methods

        /// <summary>
        /// Server sources use their RightsPrefix, and every other source maps to LocalHost, whose
        /// roles the Source setter leaves in place.
        /// </summary>
        private static string GetPrefix(ConfigurationSource source)
        {
            if (source is ServerConfigurationSource serverConfigurationSource)
            {
                return serverConfigurationSource.RightsPrefix;
            }
            else
            {
                return "LocalHost";
            }
        }

        /// <summary>
        /// A null configuration gives an empty collection, but both events are still raised.
        /// forcedShownLevels travels only in the event args.
        /// </summary>
        private ValidationResultCollection ValidateConfiguration(params ValidationResultLevel[] forcedShownLevels)
        {
            this.ConfigurationValidating?.Invoke(this, EventArgs.Empty);
            var results = _configuration == null ? new ValidationResultCollection() : _configuration.Validate();
            this.ConfigurationValidated?.Invoke(this, new ValidationEventArgs(results, forcedShownLevels));
            return results;
        }

        /// <summary>
        /// Prompts only when there is a configuration with unsaved changes, overriding is not
        /// requested and HasToSaveConfiguration has a subscriber. Otherwise it returns false,
        /// meaning no save and no cancel. The converted response may be null, which callers treat
        /// as cancel.
        /// </summary>
        private bool? IsSaveRequired(bool allowCancel, bool overrideUnsavedChanges)
        {
            if (_configuration != null && Helper.HasChanges && overrideUnsavedChanges == false && this.HasToSaveConfiguration != null)
            {
                var args = new YesNoCancelEventArgs<bool>(allowCancel);
                this.HasToSaveConfiguration.Invoke(this, args);
                return args.Response.ToBool();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Goes through the Configuration setter, so the change events fire. HasChanges is not
        /// touched.
        /// </summary>
        private void ReloadConfiguration()
        {
            if (this.Source != null)
            {
                this.Configuration = this.Source.Open(Lantaria.Common.Configuration.ConfigurationStatus.Active);
            }
        }

        /// <summary>
        /// Copies the source's last modification time only when the source's active version has the
        /// same revision and is not None. Example: revision 5 in memory against revision 6 on the
        /// source leaves LastModification unchanged.
        /// </summary>
        private void UpdateLastModification()
        {
            if (this.Source != null)
            {
                if (this.Configuration is LantariaConfiguration configuration)
                {
                    var dbVersionInfo = this.Source.GetVersionInfo(Lantaria.Common.Configuration.ConfigurationStatus.Active);
                    if (configuration.Revision == dbVersionInfo.Revision && !Equals(dbVersionInfo, LantariaConfigurationVersionInfo.None))
                    {
                        configuration.LastModification = dbVersionInfo.LastModification;
                    }
                }
            }
        }

        /// <summary>
        /// Prompts, saves if asked, drops the source when closeSource is true and always drops the
        /// configuration. Returns null only on cancel. An exception from the save propagates and
        /// leaves source and configuration in place.
        /// </summary>
        private bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges, IConfigurationSourceProvider saveSourceProvider, bool closeSource)
        {
            try
            {
                _isExecutingAction = true;
                var saveCycle = this.IsSaveRequired(allowCancel, overrideUnsavedChanges);
                if (!saveCycle.HasValue)
                {
                    return null;
                }
                if (saveCycle.Value)
                {
                    if (saveSourceProvider == null)
                    {
                        _ = SaveConfiguration();
                    }
                    else
                    {
                        _ = SaveAsConfiguration(saveSourceProvider);
                    }
                }
                if (closeSource)
                {
                    this.Source?.Close();
                    this.Source = null;
                }
                this.Configuration = null;
                return true;
            }
            finally
            {
                _isExecutingAction = false;
            }
        }

        /// <summary>
        /// Drops the in-memory configuration and reloads the active one from the same source. The
        /// close offers to save unsaved changes without a cancel option, and closeSource false
        /// keeps the source and its subscriptions.
        /// </summary>
        private void OnConfigurationSourceConfigurationChanged(ConfigurationSource sender, EventArgs<Lantaria.Common.Configuration.ConfigurationStatus> args)
        {
            ShowConfigurationChanged?.Invoke(this, EventArgs.Empty);
            this.CloseConfiguration(false, false, saveSourceProvider: null, closeSource: false);
            this.ReloadConfiguration();
        }

        /// <summary>
        /// Each core's cycle starts before confirmation is asked. An exception stops the loop and
        /// reaches ActivateConfiguration's outer catch.
        /// </summary>
        private void InitializeConfigurationActivationCycle(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
        {
            lock (packageConfiguratorCores)
            {
                foreach (var pkg in packageConfiguratorCores)
                {
                    pkg.InitializeConfigurationActivationCycle();
                }
            }
        }

        /// <summary>
        /// Stops at the first core that declines or throws, and a throwing core counts as a
        /// refusal. Example: for cores A, B, C where B returns false, the result is false and C is
        /// never asked.
        /// </summary>
        private bool IsConfigurationActivationConfirmed(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
        {
            bool result = true;
            lock (packageConfiguratorCores)
            {
                foreach (var pkg in packageConfiguratorCores)
                {
                    try
                    {
                        result &= pkg.IsConfigurationActivationConfirmed(this._configuration as LantariaConfiguration);
                        if (!result)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each core is called in turn and the combined result is not returned. An exception from
        /// one core stops the loop and propagates.
        /// </summary>
        private void HandleUncompletedConfigurationActivation(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
        {
            bool result = true;
            lock (packageConfiguratorCores)
            {
                foreach (var pkg in packageConfiguratorCores)
                {
                    result &= pkg.HandleConfigurationError();
                }
            }
        }

        /// <summary>
        /// Stops at the first core that returns false or throws, and then returns false. Returns
        /// true only when every core accepted, or when the list is empty.
        /// </summary>
        private bool SendConfigurationToActivableElements(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
        {
            bool eventProblem = false;
            lock (packageConfiguratorCores)
            {
                foreach (var pkg in packageConfiguratorCores)
                {
                    try
                    {
                        if (!pkg.SendConfigurationToActivableElements(this._configuration as LantariaConfiguration))
                        {
                            eventProblem = true;
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        eventProblem = true;
                        break;
                    }
                }
            }
            return !eventProblem;
        }

        /// <summary>
        /// The loop never breaks, but once result is false the &amp;&amp; skips every later core
        /// without calling it. An exception also sets result to false. Example: A returns true and
        /// B false, so C is never called and the result is false.
        /// </summary>
        private bool ActivateConfigurationToActivableElements(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
        {
            bool result = true;
            lock (packageConfiguratorCores)
            {
                foreach (var pkg in packageConfiguratorCores)
                {
                    try
                    {
                        result = result && pkg.ActivateConfigurationToActivableElements();
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Suppressed while an action runs; the actions that report their own failures clear the
        /// flag before calling this. The sender is ignored.
        /// </summary>
        private void OnConfigurationSourceConnectionLost(ConfigurationSource sender, EventArgs args)
        {
            if (!_isExecutingAction)
            {
                ConfigurationSourceConnectionLost?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Forwarded always, even while an action is running.
        /// </summary>
        private void OnConfigurationSourceConnectionRecovered(ConfigurationSource sender, EventArgs args)
        {
            ConfigurationSourceConnectionRecovered?.Invoke(this, new EventArgs());
        }

        #endregion Private Methods
    }
}
