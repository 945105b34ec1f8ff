/*
 * Keeps the configuration the configurator is editing, together with the source it was loaded from
 * or saved to, and runs the create, open, save, save-as, close, validate, revert and activate
 * actions on that pair. Every change to the configuration or the source goes through the private
 * property setters, which raise changing and changed events and, for sources, move the event
 * subscriptions and rights roles from the old source to the new one. Package configurator cores
 * are registered by package identifier and take part in activation in a fixed order: initialise
 * the cycle, confirm, save, send, activate the source, then activate the elements, with rollback
 * on failure. User decisions are obtained by raising events whose handlers fill in a response. The
 * _isExecutingAction flag is set during these actions so that connection-lost notifications caused
 * by the provider's own calls are not passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

class ConfigurationProvider
{
    /// <summary>
    /// One shared logger for every instance, used for activation, revert and validation messages.
    /// </summary>
    static readonly Logger _logger = LoggerProvider.GetLogger("Configuration");
    /// <summary>
    /// Fallback used by SaveConfiguration when there is no source or the current source cannot
    /// save.
    /// </summary>
    readonly DefaultSavingSourceProvider _defaultSavingSourceProvider;
    IConfigurationRootNode _configuration;
    ConfigurationSource _source;
    /// <summary>
    /// Set while an action runs so OnConfigurationSourceConnectionLost stays quiet. It is a plain
    /// flag, so a nested call such as CloseConfiguration inside CreateNewConfiguration sets it back
    /// to false when it returns.
    /// </summary>
    bool _isExecutingAction;

    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationChanging;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationChanged;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationValidating;
    public event EventHandler<ConfigurationProvider, ConfigurationValidatedEventArgs> ConfigurationValidated;
    public event EventHandler<ConfigurationProvider, System.EventArgs> SourceChanging;
    public event EventHandler<ConfigurationProvider, System.EventArgs> SourceChanged;
    /// <summary>
    /// Raised to ask whether unsaved changes should be saved; with no handler, IsSaveRequired never
    /// prompts and reports that no save is needed.
    /// </summary>
    public event EventHandler<ConfigurationProvider, ObjectEventArgs<bool>> HasToSaveConfiguration;
    /// <summary>
    /// ActivateConfiguration throws NotSupportedException when warnings exist and no handler is
    /// registered, so a handler is required for that path.
    /// </summary>
    public event EventHandler<ConfigurationProvider, UserActionRequiredEventArgs> HasToActivateEvenWithWarnings;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationSourceConnectionLost;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationSourceConnectionRecovered;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ShowConfigurationChanged;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationSaveError;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationActivationError;
    /// <summary>
    /// Raised when cores have activatable elements but the source cannot activate; with no handler
    /// the response stays unset and activation is cancelled.
    /// </summary>
    public event EventHandler<ConfigurationProvider, UserActionRequiredEventArgs> HasToActivateNotActivatableSource;
    public event EventHandler<ConfigurationProvider, System.EventArgs> ConfigurationRevertingNotProvidingConfigurationHistory;

    public IConfigurationRootNode Configuration
    {
        get => _configuration;
        private set
        {
            // Assigning the same instance raises no events.
            if (Equals(_configuration, value))
                return;

            // Listeners see the old configuration in Changing and the new one in Changed.
            ConfigurationChanging?.Invoke(this, System.EventArgs.Empty);
            _configuration = value;
            ConfigurationChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }

    public ConfigurationSource Source
    {
        get => _source;
        private set
        {
            // Assigning the same source does nothing, so the old source is neither closed nor
            // resubscribed.
            if (Equals(_source, value))
                return;

            // The old source is torn down before the new one is assigned, so at most one source is
            // subscribed at a time.
            SourceChanging?.Invoke(this, System.EventArgs.Empty);

            if (_source != null)
            {
                var principal = LantariaPrincipal.CurrentOrDefault;
                // GetPrefix gives "" for non-server sources, so those remove roles under an empty
                // prefix; only the admin role name is kept.
                if (GetPrefix(_source) != Constants.AdminRoleName)
                {
                    principal.RemoveRoles(GetPrefix(_source));
                }
                // Writes the principal back so the role removal takes effect for the current
                // principal.
                LantariaPrincipal.Current = principal;

                _source.ConnectionLost -= OnConfigurationSourceConnectionLost;
                _source.ConnectionRecovered -= OnConfigurationSourceConnectionRecovered;
                _source.ConfigurationChanged -= OnConfigurationSourceConfigurationChanged;
                _source.Close();
                // Resets the helper before the new source is initialised.
                ConfigurationSourceHelper.Initialize(null, true);
            }

            _source = value;

            try
            {
                // Subscriptions are added before the helper is initialised so that the catch below
                // can undo them.
                if (_source != null)
                {
                    _source.ConnectionLost += OnConfigurationSourceConnectionLost;
                    _source.ConnectionRecovered += OnConfigurationSourceConnectionRecovered;
                    _source.ConfigurationChanged += OnConfigurationSourceConfigurationChanged;
                    try
                    {
                        ConfigurationSourceHelper.Initialize(_source);
                    }
                    catch
                    {
                        // On a failed initialisation the source is unsubscribed and dropped, but
                        // it is not closed; the exception still reaches the caller.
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
                // Runs on success and on failure, so listeners always get a SourceChanged matching
                // each SourceChanging.
                SourceChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// True when the source itself can activate, or when any registered package core reports
    /// activatable elements. The package check only runs for an LantariaConfiguration; any other
    /// configuration type yields false here.
    /// </summary>
    public bool HasActivatableElements
    {
        get
        {
            // An activatable source is enough on its own; the package cores are asked only when it
            // is not.
            if (Source != null && Source.CanActivate)
                return true;
            if (_configuration is LantariaConfiguration lantariaConfiguration)
            {
                // The registry is locked here as in every other access, because
                // RegisterPackageConfigurationCore may add to it at the same time.
                lock (_packageConfiguratorCores)
                {
                    return _packageConfiguratorCores.Values.Any(c => c.HasActivatableElements(lantariaConfiguration));
                }
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Registry of package cores keyed by package identifier; each identifier holds at most one
    /// core, and a later registration replaces the earlier one.
    /// </summary>
    readonly Dictionary<PackageIdentifier, IPackageConfiguratorCore> _packageConfiguratorCores = new Dictionary<PackageIdentifier, IPackageConfiguratorCore>();

    public ConfigurationProvider(DefaultSavingSourceProvider defaultSavingSourceProvider)
    {
        // A null provider fails at construction, so SaveConfiguration can rely on the fallback
        // being present.
        _defaultSavingSourceProvider = defaultSavingSourceProvider ?? throw new ArgumentNullException(nameof(defaultSavingSourceProvider));

        // The watcher is started here and no reference to it is kept in a field.
        new BindingChangesWatcher().StartWatch();
    }

    public void CreateNewConfiguration(IAlternativeConfigurationType configurationType)
    {
        try
        {
            // Set first so the connection-lost handler is silent during the close and create
            // steps.
            _isExecutingAction = true;

            // Prompts to save with cancel allowed; a null result means the user cancelled and the
            // current configuration stays open. On success the source is closed and set to null.
            var action = CloseConfiguration(true, false);
            if (!action.HasValue) return;

            ConfigurationSourceHelper.Initialize(null);

            // Because the close above sets Source to null, _source is null here and a new
            // IdProvider is used.
            var idProvider = _source?.IdProvider ?? new IdProvider();
            
            // A null configurationType gives the default Lantaria configuration.
            var newConfiguration = configurationType?.CreateConfiguration(idProvider) ?? LantariaConfigurationHelper.GetNewDefaultConfiguration(idProvider);
            newConfiguration.Name = DescriptorProvider.GetClassDescriptor(newConfiguration.GetType()).DefaultObjectName;
            Configuration = newConfiguration;
            // Marks the new configuration as unsaved so a later close or open prompts the user to
            // save it.
            Helper.HasChanges = true;
        }
        catch (ConfigurationSaveException)
        {
            // A save run from the prompt above that failed validation shows the consistency-check
            // message instead of propagating.
            LantariaMessageBox.ShowError(Resources.Msg_ConsistencyCheckOnSave);
        }
        catch
        {
            // Cleared before the call below so the handler does not suppress the notification; any
            // other exception is then swallowed.
            _isExecutingAction = false;

            OnConfigurationSourceConnectionLost(_source, System.EventArgs.Empty);
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    public void OpenConfiguration(DefaultSavingSourceProvider openSourceProvider, string configurationFileName = null)
    {
        bool allowCancel = true;
        bool overrideUnsavedChanges = false;
        try
        {
            _isExecutingAction = true;

            if (openSourceProvider == null)
            {
                throw new ArgumentNullException(nameof(openSourceProvider));
            }

            ConfigurationSource source;
            IConfigurationRootNode newConfiguration;
            OpenResult result;

            // Asks about unsaved changes before the open dialog; null cancels, true saves first.
            var action = IsSaveRequired(allowCancel, overrideUnsavedChanges);

            if (!action.HasValue)
                return;
            if (action.Value == true)
                SaveConfiguration();

            // With no file name the provider chooses the file itself, otherwise the given file is
            // opened.
            result = string.IsNullOrEmpty(configurationFileName) ? openSourceProvider.TryOpenSourceAndConfiguration(out source, out newConfiguration) : openSourceProvider.TryOpenSourceAndConfiguration(out source, out newConfiguration, fileName: configurationFileName);
            // Aborted leaves the current configuration and source as they were.
            if (result == OpenResult.Aborted)
            {
                return;
            }

            if (result == OpenResult.FileCannotBeOpened)
            {
                LantariaMessageBox.ShowError(
                    Form.ActiveForm,
                    string.Format(
                        Resources.Msg_CannotReadFile,
                        openSourceProvider.DisplayedFileType
                        )
                    );
            }

            // The save decision was already made above, so this close does not prompt and discards
            // unsaved changes.
            CloseConfiguration(false, true);
            // The source is assigned before the configuration so listeners of ConfigurationChanged
            // see the new source.
            Source = source;
            Configuration = newConfiguration;
            // A converted file differs from what is stored, so it is marked as unsaved.
            if (result == OpenResult.Converted)
            {
                Helper.HasChanges = true;
            }
        }
        catch (ConfigurationSaveException)
        {
            LantariaMessageBox.ShowError(Resources.Msg_ConsistencyCheckOnSave);
        }
        catch
        {
            _isExecutingAction = false;

            // As in CreateNewConfiguration, other failures are reported as a lost connection and
            // not rethrown.
            OnConfigurationSourceConnectionLost(_source, System.EventArgs.Empty);
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    public SaveResult SaveConfiguration()
    {
        try
        {
            _isExecutingAction = true;

            // Validation runs and listeners are notified even when nothing has changed; only
            // blocking errors stop the save.
            var results = ValidateConfiguration(new[] { ValidationResultLevel.ActivationError });
            if (results.ContainsBlockingErrorForSaving())
            {
                throw new ConfigurationSaveException(results);
            }

            // No changes gives Aborted without touching any source.
            if(!Helper.HasChanges)
            {
                return SaveResult.Aborted;
            }

            if (_configuration != null && Helper.HasChanges)
            {
                // Without a source that can save, the default provider picks a target, as a plain
                // save rather than save-as.
                if (Source == null || !Source.CanSave)
                {
                    var result = _defaultSavingSourceProvider.TryOpenSavingSourceAndSave(_configuration, saveAs: false, out var newSource);
                    // Only Default and ConflictOverwritten adopt the new source and clear the
                    // change flag; any other result leaves state as it was and is returned
                    // unchanged.
                    if (result == SaveResult.Default || result == SaveResult.ConflictOverwritten)
                    {
                        Source = newSource;
                        UpdateLastModification();
                        Helper.HasChanges = false;
                    }

                    return result;
                }

                // Saves through the current source, then takes its last-modification time and
                // clears the change flag.
                Source.Save(_configuration);
                UpdateLastModification();
                Helper.HasChanges = false;
                return SaveResult.Default;
            }

            // Disposed means there was no configuration to save.
            return SaveResult.Disposed;
        }
        catch (ConfigurationSaveException)
        {
            // Validation failures pass through without a connection-lost notification.
            throw;
        }
        catch
        {
            // Cleared first so the notification below is not suppressed; the exception is rethrown
            // afterwards.
            _isExecutingAction = false;

            OnConfigurationSourceConnectionLost(_source, System.EventArgs.Empty);

            throw;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    public SaveResult SaveAsConfiguration(DefaultSavingSourceProvider saveSourceProvider)
    {
        ConfigurationSource tempSource = null;
        try
        {
            _isExecutingAction = true;

            // Unlike SaveConfiguration, save-as does not check for changes, so an unchanged
            // configuration can still be written to a new target.
            if (_configuration != null)
            {
                var results = ValidateConfiguration(new[] { ValidationResultLevel.ActivationError });
                if (results.ContainsBlockingErrorForSaving())
                {
                    throw new ConfigurationSaveException(results);
                }

                // tempSource is declared outside the try so the catch below can report it when
                // there was no current source.
                var result = saveSourceProvider.TryOpenSavingSourceAndSave(_configuration, saveAs: true, out tempSource);
                // Same adoption rule as in SaveConfiguration: only Default and ConflictOverwritten
                // switch the source.
                if (result == SaveResult.Default || result == SaveResult.ConflictOverwritten)
                {
                    Source = tempSource;
                    UpdateLastModification();
                    Helper.HasChanges = false;
                }

                return result;
            }

            return SaveResult.Disposed;
        }
        catch
        {
            _isExecutingAction = false;

            OnConfigurationSourceConnectionLost(_source ?? tempSource, System.EventArgs.Empty);

            throw;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    /// <summary>
    /// Returns null when the user or a core cancels, false when sending or element activation did
    /// not complete, and true on success; other failures are thrown.
    /// </summary>
    public bool? ActivateConfiguration()
    {
        if (Configuration == null)
        {
            _logger.Warning("Called activation action with no loaded configuration");

            throw new InvalidOperationException(
                "Called activation action with no loaded configuration");
        }

        // Warnings are forced visible as well as activation errors, because they lead to the
        // confirmation prompt below.
        var results = ValidateConfiguration(new[] { ValidationResultLevel.ActivationError, ValidationResultLevel.Warning });
        if (results.ContainsBlockingErrorForActivation())
        {
            throw new ConfigurationSaveException(results);
        }

        // Warnings raise ConfigurationValidated a second time with Information also forced
        // visible, before the user is asked.
        if (results.WarningCount > 0)
        {
            ConfigurationValidated?.Invoke(
                this,
                new ConfigurationValidatedEventArgs(
                    results,
                    new[] { ValidationResultLevel.Information }));
            if (HasToActivateEvenWithWarnings == null)
            {
                throw new NotSupportedException(
                    $"Handler for event {nameof(HasToActivateEvenWithWarnings)} must be registered");
            }

            var args = new UserActionRequiredEventArgs();
            HasToActivateEvenWithWarnings(this, args);
            // Only Yes and No are handled; any other response throws NotSupportedException.
            switch (args.Response)
            {
                case OptionResponse.Yes:
                    break;

                case OptionResponse.No:
                    _logger.Information("User refused to activate with warnings");
                    return null;

                default:
                    throw new NotSupportedException();
            }
        }

        IPackageConfiguratorCore[] packageConfiguratorCores;
        // Only a LantariaConfiguration can reach the package cores; any other type gets an empty
        // list, so the core steps below do nothing.
        if (_configuration is LantariaConfiguration configuration)
        {
            lock (_packageConfiguratorCores)
            {
                // A snapshot is taken under the lock, so cores registered after this point do not
                // take part in this activation.
                packageConfiguratorCores = _packageConfiguratorCores.Values.Where(p => p.HasActivatableElements(configuration)).ToArray();
            }
        }
        else
        {
            packageConfiguratorCores = new IPackageConfiguratorCore[0];
        }

        // The user is asked only when the source cannot activate and at least one core has
        // something to activate; with no such cores activation continues without asking.
        if (Source == null || !Source.CanActivate)
        {
            if (packageConfiguratorCores.Any())
            {
                var args = new UserActionRequiredEventArgs();
                HasToActivateNotActivatableSource?.Invoke(this, args);
                if (args.Response != OptionResponse.Yes)
                {
                    _logger.Information(
                        "Cancelling activation process because the used configuration source cannot activate but user aborted");
                    return null;
                }
            }
        }

        try
        {
            // Every core in the snapshot starts its cycle before any of them is asked to confirm.
            InitializeConfigurationActivationCycle(packageConfiguratorCores);
            if (!IsConfigurationActivationConfirmed(packageConfiguratorCores))
            {
                _logger.Information(
                    "Cancelling configuration activation process because the configuration has not been confirmed");
                return null;
            }

            try
            {
                // The configuration is saved before anything is sent, so elements get the stored
                // state; a save failure raises ConfigurationSaveError and rolls back the cores.
                SaveConfiguration();
            }
            catch
            {
                ConfigurationSaveError?.Invoke(this, new System.EventArgs());
                HandleUncompletedConfigurationActivation(packageConfiguratorCores);
                throw;
            }

            if (SendConfigurationToActivableElements(packageConfiguratorCores))
            {
                try
                {
                    // With no source this step only skips activation; with a source that can
                    // activate, the active configuration is read back after activation.
                    if (Source == null || Source.CanActivate)
                    {
                        _isExecutingAction = true;
                        Source?.ActivateCurrent();
                        ReloadConfiguration();
                        _isExecutingAction = false;
                    }

                    // The source may already be activated at this point; a failure here rolls back
                    // only the cores.
                    if (!ActivateConfigurationToActivableElements(packageConfiguratorCores))
                    {
                        HandleUncompletedConfigurationActivation(packageConfiguratorCores);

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
                    ConfigurationActivationError?.Invoke(this, System.EventArgs.Empty);
                    HandleUncompletedConfigurationActivation(packageConfiguratorCores);

                    throw;
                }
            }

            // Reached when sending failed for a core, so the cores are rolled back and false is
            // returned.
            HandleUncompletedConfigurationActivation(packageConfiguratorCores);

            return false;
        }
        catch (LantariaAccessRightsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error while activating configuration");
            HandleUncompletedConfigurationActivation(packageConfiguratorCores);

            throw;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    public bool? RevertCurrentConfiguration()
    {
        // Without a source that keeps history, listeners are told and null is returned without
        // touching the configuration.
        if (Source == null || !Source.ProvidesConfigurationHistory)
        {
            ConfigurationRevertingNotProvidingConfigurationHistory?.Invoke(this, System.EventArgs.Empty);

            _logger.Information(
                        $"Cancelling revert process because configuration source does not provide configuration history");
            return null;
        }

        try
        {
            _isExecutingAction = true;

            // Restores the active configuration on the source, then loads it into Configuration.
            Source.RevertToActiveConfiguration();

            ReloadConfiguration();

            return true;
        }
        catch (LantariaAccessRightsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error while reverting configuration");

            throw;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    /// <summary>
    /// Closes both the configuration and the source, saving through the current source if the user
    /// asks.
    /// </summary>
    public bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges)
    {
        return CloseConfiguration(allowCancel, overrideUnsavedChanges, null);
    }

    public bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges, DefaultSavingSourceProvider saveSourceProvider)
    {
        // Always closes the source; only the private overload can keep it.
        return CloseConfiguration(allowCancel, overrideUnsavedChanges, saveSourceProvider, true);
    }

    public void ValidateConfiguration()
    {
        try
        {
            _isExecutingAction = true;

            // No levels are forced visible; listeners decide what to show.
            ValidateConfiguration(new ValidationResultLevel[0]);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error while validating configuration");

            throw;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }

    public void RegisterPackageConfigurationCore(IPackageConfiguratorCore packageCore)
    {
        lock (_packageConfiguratorCores)
        {
            // Registering an identifier again replaces the earlier core instead of throwing.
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

    public IPackageConfiguratorCore GetPackageConfiguratorCore(PackageIdentifier packageIdentifier)
    {
        lock (_packageConfiguratorCores)
        {
            // An unregistered identifier throws KeyNotFoundException from the dictionary indexer.
            return _packageConfiguratorCores[packageIdentifier];
        }
    }

    static string GetPrefix(ConfigurationSource source)
    {
        // Only server sources have a rights prefix; every other source, and null, gives an empty
        // string.
        if (!(source is ServerConfigurationSource serverConfigurationSource))
        {
            return "";
        }
        return serverConfigurationSource.RightsPrefix;
    }

    ValidationResultCollection ValidateConfiguration(ValidationResultLevel[] forcedShownLevels)
    {
        // Validating is raised even when there is no configuration, which then gives an empty
        // result collection.
        ConfigurationValidating?.Invoke(this, System.EventArgs.Empty);

        var validationResults =
            _configuration != null ? _configuration.Validate() : new ValidationResultCollection(0);

        ConfigurationValidated?.Invoke(
            this,
            new ConfigurationValidatedEventArgs(validationResults, forcedShownLevels));

        return validationResults;
    }

    bool? IsSaveRequired(bool allowCancel, bool overrideUnsavedChanges)
    {
        // Asks only when there is a configuration with unsaved changes, the caller did not choose
        // to discard them and a handler exists; otherwise the answer is false, meaning no save.
        if (_configuration != null && Helper.HasChanges && !overrideUnsavedChanges && HasToSaveConfiguration != null)
        {
            var args = new ObjectEventArgs<bool>(allowCancel);
            HasToSaveConfiguration(this, args);
            // The handler's response is converted by ToBool, and callers treat a null result as a
            // cancel.
            return args.Response.ToBool();
        }
        return false;
    }

    void ReloadConfiguration()
    {
        // Without a source the current configuration is left as it is.
        if (Source != null)
        {
            Configuration = Source.Open(ConfigurationStatus.Active);
        }
    }

    void UpdateLastModification()
    {
        if (Source != null)
        {
            if (Configuration is LantariaConfiguration lantariaConfiguration)
            {
                var versionInfo = Source.GetVersionInfo(ConfigurationStatus.Active);
                // The time is copied only when the stored active revision is the one in memory and
                // the source returned real version info, so a save that produced another revision
                // leaves the old time.
                if (lantariaConfiguration.Revision == versionInfo.Revision && !Equals(versionInfo, LantariaConfigurationVersionInfo.None))
                {
                    lantariaConfiguration.LastModification = versionInfo.LastModification;
                }
            }
        }
    }

    /// <summary>
    /// closeSource false keeps the source open and subscribed, for reloads triggered by the source
    /// itself.
    /// </summary>
    bool? CloseConfiguration(bool allowCancel, bool overrideUnsavedChanges, DefaultSavingSourceProvider saveSourceProvider, bool closeSource)
    {
        try
        {
            _isExecutingAction = true;

            var action = IsSaveRequired(allowCancel, overrideUnsavedChanges);

            if (!action.HasValue)
                return null;
            // A save failure is thrown before anything is closed, so the configuration stays open.
            if (action.Value == true)
            {
                if(saveSourceProvider == null)
                {
                    SaveConfiguration();
                }
                else
                {
                    SaveAsConfiguration(saveSourceProvider);
                }
            }

            if (closeSource)
            {
                // Setting Source to null then also runs the setter's teardown: role removal,
                // unsubscription and helper reset.
                Source?.Close();
                Source = null;
            }
            Configuration = null;

            return true;
        }
        finally
        {
            _isExecutingAction = false;
        }
    }
    
    void OnConfigurationSourceConfigurationChanged(ConfigurationSource sender, EventArgs<ConfigurationStatus> args)
    {
        // Listeners are told first, then unsaved edits may be saved after a prompt that cannot be
        // cancelled.
        ShowConfigurationChanged?.Invoke(this, System.EventArgs.Empty);

        CloseConfiguration(false, false, null, false);

        // Reloads the active configuration from the source that raised the event.
        ReloadConfiguration();
    }

    void InitializeConfigurationActivationCycle(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
    {
        lock (packageConfiguratorCores)
        {
            // Runs in snapshot order with no error handling, so an exception from one core stops
            // the rest and reaches ActivateConfiguration's outer catch.
            foreach (var packageCore in packageConfiguratorCores)
            {
                packageCore.InitializeConfigurationActivationCycle();
            }
        }
    }

    bool IsConfigurationActivationConfirmed(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
    {
        // An empty list counts as confirmed.
        bool isConfigurationActivationConfirmed = true;
        lock (packageConfiguratorCores)
        {
            foreach (var packageCore in packageConfiguratorCores)
            {
                try
                {
                    // The cast holds because cores are only chosen when the configuration is a
                    // LantariaConfiguration.
                    isConfigurationActivationConfirmed &=
                        packageCore.IsConfigurationActivationConfirmed((LantariaConfiguration)_configuration);
                }
                catch
                {
                    // A core that throws counts as a refusal instead of aborting activation.
                    isConfigurationActivationConfirmed = false;
                }

                // Stops at the first refusal, so later cores are not asked.
                if (!isConfigurationActivationConfirmed)
                {
                    break;
                }
            }
        }

        return isConfigurationActivationConfirmed;
    }

    void HandleUncompletedConfigurationActivation(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
    {
        bool cancellationSucceeded = true;
        lock (packageConfiguratorCores)
        {
            // Every core is told about the error, whether or not an earlier one reported success.
            foreach (var packageCore in packageConfiguratorCores)
            {
                cancellationSucceeded &= packageCore.HandleConfigurationError();
            }
        }
    }

    bool SendConfigurationToActivableElements(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
    {
        bool sendConfigurationToActivableElementsFailed = false;
        lock (packageConfiguratorCores)
        {
            foreach (var packageCore in packageConfiguratorCores)
            {
                try
                {
                    // Stops at the first core that returns false or throws; cores after it get
                    // nothing, and an empty list counts as success.
                    if (!packageCore.SendConfigurationToActivableElements((LantariaConfiguration)_configuration))
                    {
                        sendConfigurationToActivableElementsFailed = true;

                        break;
                    }
                }
                catch
                {
                    sendConfigurationToActivableElementsFailed = true;

                    break;
                }
            }
        }

        return !sendConfigurationToActivableElementsFailed;
    }

    bool ActivateConfigurationToActivableElements(IEnumerable<IPackageConfiguratorCore> packageConfiguratorCores)
    {
        bool activateConfigurationToActivableElementsSucceeded = true;
        lock (packageConfiguratorCores)
        {
            foreach (var packageCore in packageConfiguratorCores)
            {
                try
                {
                    // The && short-circuits, so after the first failure the remaining cores are
                    // looped over but not called.
                    activateConfigurationToActivableElementsSucceeded =
                        activateConfigurationToActivableElementsSucceeded &&
                        packageCore.ActivateConfigurationToActivableElements();
                }
                catch
                {
                    // A throwing core counts as a failure; the loop continues without calling
                    // later cores.
                    activateConfigurationToActivableElementsSucceeded = false;
                }
            }
        }
        return activateConfigurationToActivableElementsSucceeded;
    }

    void OnConfigurationSourceConnectionLost(ConfigurationSource sender, System.EventArgs args)
    {
        // avoid sending message as a result of internal action
        if (_isExecutingAction)
            return;

        ConfigurationSourceConnectionLost?.Invoke(this, new System.EventArgs());
    }

    void OnConfigurationSourceConnectionRecovered(ConfigurationSource sender, System.EventArgs args)
    {
        // Recovery is always passed on, even while an action is running.
        ConfigurationSourceConnectionRecovered?.Invoke(this, new System.EventArgs());
    }
}
