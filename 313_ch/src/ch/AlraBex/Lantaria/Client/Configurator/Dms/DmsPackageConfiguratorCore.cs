/*
 * Runs one configuration cycle for the active modules of the DMS measurement blocks: confirm,
 * send, activate, then either release alarm bypass or roll back. Sending resolves a network end
 * point for each module, reads back each module's current configuration, and puts unchanged
 * modules into alarm bypass when something they depend on will be reconfigured. It then sends the
 * new configuration only to modules whose readback differs. Activation and error handling release
 * that bypass, waiting for reconfigured modules to report an operational state. Parallel tasks
 * share the result lists, the end point dictionary and the reconfigure list under locks, and
 * InitializeConfigurationActivationCycle must reset them before each cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Dms.Driver;
using ch.AlraBex.Lantaria.Dms.Xnp;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RollbackConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetConfiguration;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
    /// <summary>
    /// Implements the package configurator contract for DMS modules and also acts as a data
    /// consumer controller, because it passes itself as the consumer when it attaches a state
    /// entity controller to a module's operating mode during the bypass release checks.
    /// </summary>
    public class DmsPackageConfiguratorCore : IPackageConfiguratorCore, IDataConsumerController
    {
        /// <summary>
        /// Send-phase outcome per module. It holds AlreadyConfigured for unchanged modules, the
        /// bypass result for dependent modules, and Configured, Unreachable or ConfigurationFailed
        /// from sending. Parallel tasks append to it under its own lock.
        /// ActivateConfigurationToActivableElements and HandleConfigurationError read it
        /// afterwards.
        /// </summary>
        private readonly List<ConfigurationResult> _configurationSetResults = new List<ConfigurationResult>();
        /// <summary>
        /// Activation-phase outcome per module. The activate action fills it, and the send phase's
        /// AlreadyConfigured entries are copied in. HandleConfigurationError seeds it from the set
        /// results when activation never ran. Bypass release may replace entries in place.
        /// </summary>
        private readonly List<ConfigurationResult> _configurationActivationResults = new List<ConfigurationResult>();
        /// <summary>
        /// Rollback-phase outcome per module. The rollback action and the bypass release calls made
        /// from HandleConfigurationError fill it, and it is the list shown to the user when
        /// rollback fails or leaves warnings.
        /// </summary>
        private readonly List<ConfigurationResult> _configurationRollbackResults = new List<ConfigurationResult>();
        /// <summary>
        /// Resolved end point per module. A null value means the module could not be resolved and
        /// is treated as Unreachable. Most later steps read it with the indexer, so a module with
        /// no entry makes them throw KeyNotFoundException inside their task.
        /// </summary>
        private readonly Dictionary<DmsModule, IPEndPoint> _modulesResolvedEndPoints = new Dictionary<DmsModule, IPEndPoint>();

        /// <summary>
        /// Maps each active module to the modules it depends on, as returned by
        /// GetModulesDependencies. After SelectModulesToBypass, the keys that remain are the
        /// unchanged modules that have at least one dependency being reconfigured. Those are the
        /// modules put into alarm bypass.
        /// </summary>
        private readonly Dictionary<DmsModule, List<DmsModule>> _dependentModules =
            new Dictionary<DmsModule, List<DmsModule>>();

        /// <summary>
        /// Modules whose readback configuration differs from the wanted one or could not be read.
        /// Only these are sent a new configuration. Readback tasks append to it concurrently, each
        /// under a lock on the list.
        /// </summary>
        private readonly List<DmsModule> _modulesToReconfigure = new List<DmsModule>();

        public PackageIdentifier PackageIdentifier
        {
            get { return DmsGlobalProvider.PackageId; }
        }
        private static readonly Logger _logger = LoggerProvider.GetLogger("VmEvd1TfDwM$yUpkIsBz)[cCO$tLMApX");

        /// <summary>
        /// Applied separately to service resolution and to each module's end point resolution in
        /// the discovery connection mode. A single module can therefore wait up to 30 s in each of
        /// those two steps.
        /// </summary>
        private static readonly TimeSpan _resolvingTimeout = TimeSpan.FromSeconds(30);


        /// <summary>
        /// Gets the consumed entity controllers.
        /// </summary>
        /// <value>
        /// The consumed entity controllers.
        /// </value>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; }

        #region Events

        /// <summary>
        /// Occurs when [configuration activation confirmation required].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, ConfigurationActivationConfirmationEventArgs> ActivationConfirmationRequired;

        /// <summary>
        /// Occurs when [rollback confirmation required].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, ConfigurationSetErrorEventArgs> RollbackConfirmationRequired;

        /// <summary>
        /// Occurs when [rollback failed].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, EventArgs<List<ConfigurationResult>>> RollbackFailed;

        /// <summary>
        /// Occurs when [configuration with warning].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, EventArgs<List<ConfigurationResult>>> ConfigurationWithWarning;

        /// <summary>
        /// Occurs when [alarm bypass still active].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, ConfigurationSetErrorEventArgs> AlarmBypassStillActive;

        /// <summary>
        /// Occurs when [rollback failed and alarm bypass still active].
        /// </summary>
        public event EventHandler<DmsPackageConfiguratorCore, ConfigurationSetErrorEventArgs> RollbackFailedAndAlarmBypassStillActive;

        /// <summary>
        /// Occurs when [controller created].
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        /// <summary>
        /// Occurs when [controller removed].
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        #endregion

        /// <summary>
        /// Determines whether this instance has activable elements in the specified configuration.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public bool HasActivableElements(LantariaConfiguration configuration)
        {
            // Returns true when at least one module of any DMS measurement block is active.
            // Hardware devices of other types are ignored, and a configuration with no such module
            // returns false.
            return configuration.HardwareDevices.OfType<DmsMeasurementBlock>()
                .SelectMany(m => m.Modules)
                .Any(m => m.IsActive);
        }

        /// <summary>
        /// Initializes the configuration activation cycle.
        /// </summary>
        public void InitializeConfigurationActivationCycle()
        {
            // Clears every per-cycle collection. This call is required: CreateDependentModulesList
            // and GetConnectionEndPoints use Dictionary.Add, which throws for a module already
            // present from a previous cycle.
            _configurationSetResults.Clear();
            _configurationActivationResults.Clear();
            _configurationRollbackResults.Clear();
            _modulesResolvedEndPoints.Clear();
            _modulesToReconfigure.Clear();
            _dependentModules.Clear();
        }

        /// <summary>
        /// We obtain confirmation from the user, which modules are going to be configured.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        public bool IsConfigurationActivationConfirmed(LantariaConfiguration configuration)
        {
            // Only active Xtran modules flagged with ApplySafetyConstraints need the user's
            // consent. The query is lazy and is evaluated again both by Any and inside the event
            // args.
            var modulesToActivate = configuration.HardwareDevices.OfType<DmsMeasurementBlock>()
               .SelectMany(m => m.Modules)
               .OfType<DmsXtranModule>()
               .Where(m => m.IsActive && m.ApplySafetyConstraints);

            var doAbort = false;
            if (modulesToActivate.Any())
            {
                // Once any such module exists, the default is to abort. Only a subscriber clearing
                // DoAbort lets activation continue, so with no subscriber the activation is
                // refused. With no such module, the method confirms without asking anyone.
                doAbort = true;

                if (ActivationConfirmationRequired != null)
                {
                    var configurationActivationConfirmationEventArgs = new ConfigurationActivationConfirmationEventArgs(modulesToActivate);

                    ActivationConfirmationRequired(this, configurationActivationConfirmationEventArgs);
                    // The handler runs synchronously, so its decision is already stored in the
                    // args when this line reads it.
                    doAbort = configurationActivationConfirmationEventArgs.DoAbort;
                }
            }
            if (doAbort)
            {
                _logger.Information("DmsPackageConfiguratorCore.IsConfigurationActivationConfirmed - Configuration activation doesn't confirmed by user, operation aborted!");
            }
            // Returns true when the user confirmed or no confirmation was needed.
            return !doAbort;
        }

        /// <summary>
        /// Sends the configuration to activable elements.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        public bool SendConfigurationToActivableElements(LantariaConfiguration configuration)
        {
            // The query is lazy and is enumerated again by every step below, so the configuration
            // must not change while this method runs.
            var modulesToActivate = configuration.HardwareDevices.OfType<DmsMeasurementBlock>()
                .SelectMany(m => m.Modules)
                .Where(m => m.IsActive);

            // The dependency map covers every active module first. SelectModulesToBypass prunes it
            // only after the readback comparison has filled _modulesToReconfigure.
            CreateDependentModulesList(modulesToActivate);

            var setModuleConfigurationTasks = new List<Task>();

            // We resolve the end points grouped by module type:

            foreach (var grouping in modulesToActivate.GroupBy(m => m.GetType()))
            {
                // One resolution task per module runtime type, because GetConnectionEndPoints
                // rejects a mixed group. For example, three Xtran and two Xmsi modules give two
                // tasks.
                setModuleConfigurationTasks.Add(MonitoredTask.ExecuteTask(
                                                    () => GetConnectionEndPoints(grouping),
                                                    $"Get the connection end points for the {grouping.First().Type} modules."));

                // Waits 5 s after starting each type's task, so the groups start staggered. With
                // two module types this loop alone takes about 10 s.
                Thread.Sleep(5000);
            }

            // Every end point must be stored before the readback step, because GetConfigString and
            // the later steps read _modulesResolvedEndPoints by module.
            Task.WaitAll(setModuleConfigurationTasks.ToArray());

            setModuleConfigurationTasks.Clear();

            // Compare the readback configuration of each module:
            foreach (var module in modulesToActivate)
            {
                // Nested to capture the instance of module in the task
                var tmpModule = module;
                // Compares each module's readback in parallel. A module with a null end point
                // fails to connect inside GetConfigString, gets a null configuration string, and
                // is added to the reconfigure list. SendModuleConfiguration later records it as
                // Unreachable.
                var task = MonitoredTask.ExecuteTask(() => CompareModuleReadbackConfiguration(tmpModule), $"Compare readback config of {tmpModule.Name}");
                setModuleConfigurationTasks.Add(task);
            }
            Task.WaitAll(setModuleConfigurationTasks.ToArray());

            setModuleConfigurationTasks.Clear();
            
            // Must run only after all comparisons have finished, since pruning reads the complete
            // _modulesToReconfigure list.
            SelectModulesToBypass();
            foreach (var module in _dependentModules.Keys)
            {
                // Nested to capture the instance of module in the task
                var tmpModule = module;
                // Bypass results go into the set results. A successful bypass is recorded as
                // AlreadyConfigured with the alarm bypass note, which the release methods later
                // use to find bypassed modules.
                var task = MonitoredTask.ExecuteTask(() => SetBypassOnModule(tmpModule, _configurationSetResults), $"Set bypass on dependant module {tmpModule.Name}");
                setModuleConfigurationTasks.Add(task);
            }
            Task.WaitAll(setModuleConfigurationTasks.ToArray());

            setModuleConfigurationTasks.Clear();

            // Modules that are neither reconfigured nor bypassed are recorded as AlreadyConfigured
            // without being contacted again.
            foreach (var module in modulesToActivate.Where(module => !_modulesToReconfigure.Contains(module) && !_dependentModules.Keys.Contains(module)))
            {
                _configurationSetResults.Add(new ConfigurationResult
                {
                    ConfigurationNode = module,
                    ConfigurationState = ConfigurationState.AlreadyConfigured
                });
            }
            // Sends the new configuration only to the modules whose readback differed or was
            // unavailable, one parallel task each.
            foreach (var module in _modulesToReconfigure)
            {
                // Nested to capture the instance of module in the task
                var tmpModule = module;
                setModuleConfigurationTasks.Add(MonitoredTask.ExecuteTask(() => SendModuleConfiguration(tmpModule),
                                                                          "Send module configuration for module " +
                                                                          tmpModule.Name));
            }

            Task.WaitAll(setModuleConfigurationTasks.ToArray());

            setModuleConfigurationTasks.Clear();

            // Succeeds only when every set result is Configured or AlreadyConfigured, and an empty
            // list counts as success. Unreachable or ConfigurationFailed entries, including failed
            // bypasses, make it false. Firmware mismatches are recorded as Configured with an info
            // text, so they do not cause a failure here.
            return _configurationSetResults.All(r => r.ConfigurationState == ConfigurationState.Configured
                                                     || r.ConfigurationState == ConfigurationState.AlreadyConfigured
                                                     || r.ConfigurationState == ConfigurationState.AlreadyConfigured);
        }
        #region Members needed for xmlconfig part of the mitool.

        /// <summary>
        /// Handles the configuration error.
        /// </summary>

        public bool HandleConfigurationError()
        {
            // Returns whether the user chose rollback. The method returns false without doing
            // anything when nobody handles RollbackConfirmationRequired or the send phase produced
            // no result.
            bool doRollback = false;

            if (this.RollbackConfirmationRequired != null && _configurationSetResults.Count > 0)
            {
                //If the user didn't get the chance to accept the activation we need to set it to false by default
                if (_configurationActivationResults.Count == 0)
                {
                    foreach (var resultForActivationResults in _configurationSetResults)
                    {
                        _configurationActivationResults.Add(new ConfigurationResult
                        {
                            ConfigurationNode = resultForActivationResults.ConfigurationNode,
                            ConfigurationState = resultForActivationResults.ConfigurationState,
                            AdditionalInfo = resultForActivationResults.AdditionalInfo,
                            Exception = resultForActivationResults.Exception
                        });
                    }
                }
                var eventArg = new ConfigurationSetErrorEventArgs(_configurationActivationResults);
                RollbackConfirmationRequired(this, eventArg);
                // The handler's DoRollback value selects between rolling back and only releasing
                // the bypass.
                doRollback = eventArg.DoRollback;

                if (doRollback)
                {
                    // Rollback configuration:
                    var rollbackTasks = new List<Task>();

                    // A single rollback closure is shared by all modules. Each call appends its
                    // outcome to _configurationRollbackResults under the lock.
                    Action<DmsModule> rollbackAction = GetDmsModuleConfigurationRollbackAction();

                    // Bypass is applied again to every remaining dependent module before rollback.
                    // The module's first activation entry is removed so that the new bypass result
                    // replaces it in the activation results.
                    foreach (var module in _dependentModules.Keys)
                    {
                        // Nested to capture the instance of module in the task
                        var tmpModule = module;
                        // FirstOrDefault removes only the first entry matching the module.
                        var resultToRemove =
                            _configurationActivationResults.FirstOrDefault(r => r.ConfigurationNode.Equals(tmpModule));
                        if (resultToRemove != null)
                        {
                            _configurationActivationResults.Remove(resultToRemove);
                        }
                        var task = MonitoredTask.ExecuteTask(() => SetBypassOnModule(tmpModule, _configurationActivationResults), "Set bypass on dependant module " + tmpModule.Name + " in order to allow rollback");
                        rollbackTasks.Add(task);
                    }

                    Task.WaitAll(rollbackTasks.ToArray());

                    rollbackTasks.Clear();


                    // Lazy query over the activation results. It is enumerated here and again when
                    // passed to ReleaseModulesFromAlarmBypass, so it reflects the list as it
                    // stands at each use.
                    var modulesConfigurationToRollback = _configurationActivationResults
                         .Where(r => r.CanBeRollback()).Select(r => r.ConfigurationNode).OfType<DmsModule>();

                    foreach (var dmsModule in modulesConfigurationToRollback)
                    {
                        // Nested to capture the instance of module in the task
                        var tmpDmsmodule = dmsModule;


                        // The rollback runs in parallel per module. A successful rollback is
                        // recorded as Activated, and a failure as RollbackFailed or Unreachable.
                        rollbackTasks.Add(MonitoredTask.ExecuteTask(() => rollbackAction(tmpDmsmodule), "Rollback configuration of module " + tmpDmsmodule.Name));
                    }

                    Task.WaitAll(rollbackTasks.ToArray());

                    rollbackTasks.Clear();

                    // Raise event for rollback failures, so we can confirm release of the alarm bypass

                    if (RollbackFailed != null)
                    {
                        if (_configurationRollbackResults.Any(r => r.ConfigurationState == ConfigurationState.RollbackFailed))
                        {

                            //update config state for rollback
                            foreach (var rbr in _configurationActivationResults.Where(ar => !_configurationRollbackResults.Select(r => r.ConfigurationNode).Contains(ar.ConfigurationNode)))
                            {
                                _configurationRollbackResults.Add(rbr);
                            }

                            //We can deal with the cases where at least one module is still in alarm bypass
                            if (_configurationRollbackResults.Any(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
                            {
                                var doRollbackEvtArgs = new ConfigurationSetErrorEventArgs(_configurationRollbackResults);
                                RollbackFailedAndAlarmBypassStillActive?.Invoke(this, doRollbackEvtArgs);

                                // Here DoRollback means the user agreed to release the remaining
                                // bypasses despite the failed rollback.
                                if (doRollbackEvtArgs.DoRollback)
                                {
                                    // Releases every AlreadyConfigured module of the activation
                                    // results and replaces its rollback entry with the release
                                    // outcome.
                                    ReleaseAllModulesFromAlarmBypass(_configurationActivationResults, _configurationRollbackResults);
                                    //If some module where reconfigured properly and some not, we need to notify the user
                                    if (!_configurationRollbackResults.All(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured ||
                                                                                r.ConfigurationState == ConfigurationState.RollbackFailed || r.ConfigurationState == ConfigurationState.Activated))
                                    {
                                        ConfigurationWithWarning?.Invoke(this, new EventArgs<List<ConfigurationResult>>(_configurationRollbackResults));
                                    }
                                }
                            }
                            else
                            {
                                // When no module is left in bypass, only the failure is reported.
                                RollbackFailed(this, new EventArgs<List<ConfigurationResult>>(_configurationRollbackResults));
                            }
                            // Returns false here even though the user chose rollback, because at
                            // least one rollback failed.
                            return false;
                        }
                    }

                    // After a rollback with no failures, releases the bypassed modules once the
                    // rolled-back ones report an operational state. The rolled-back results start
                    // as Activated, which is the state the release method checks.
                    ReleaseModulesFromAlarmBypass(modulesConfigurationToRollback, _configurationActivationResults,
                                                  _configurationRollbackResults);

                    // Raise event for rollback success but alarm bypass maintained, so we can confirm release of the alarm bypass
                    if (!_configurationRollbackResults.All(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured || r.ConfigurationState == ConfigurationState.Activated))
                    {
                        ConfigurationWithWarning?.Invoke(this, new EventArgs<List<ConfigurationResult>>(_configurationRollbackResults));
                    }
                }
                else
                {
                    // Release modules from alarm bypass

                    ReleaseAllModulesFromAlarmBypass(_configurationActivationResults, _configurationRollbackResults);

                    // Raise event for rollback not done but alarm bypass maintained, so we can confirm release of the alarm bypass
                    if (!_configurationRollbackResults.All(
                            r => r.ConfigurationState == ConfigurationState.AlreadyConfigured || r.ConfigurationState == ConfigurationState.Activated))
                    {
                        ConfigurationWithWarning?.Invoke(this, new EventArgs<List<ConfigurationResult>>(_configurationRollbackResults));
                    }
                }
            }
            // True only when rollback was chosen and no handled rollback failure cut the flow
            // short above.
            return doRollback;
        }
        /// <summary>
        /// Activates the configuration to activable elements.
        /// </summary>
        /// <returns></returns>
        public bool ActivateConfigurationToActivableElements()
        {
            // Activate configuration:

            var dmsModulesConcerned = _configurationSetResults.Where(r => r.ConfigurationState == ConfigurationState.Configured).Select(r => r.ConfigurationNode).OfType<DmsModule>();

            // Activation targets only modules whose send result is Configured, which includes
            // modules that were reported with a firmware mismatch note.
            var activateAction = GetDmsModuleConfigurationActivateAction();

            var activateTasks = new List<Task>();

            foreach (var dmsModule in dmsModulesConcerned)

            {
                // Nested to capture the instance of module in the task
                var tmpDmsmodule = dmsModule;

                // Activation runs in parallel per module. Each task appends Activated,
                // ActivationFailed or Unreachable to _configurationActivationResults.
                activateTasks.Add(MonitoredTask.ExecuteTask(() => activateAction(tmpDmsmodule), "Activation of configuration on module " + tmpDmsmodule.Name + " in progress"));
            }

            Task.WaitAll(activateTasks.ToArray());

            activateTasks.Clear();

            // Copies the unchanged and bypassed modules into the activation results, so that list
            // now covers both the activated modules and those kept as they were.
            foreach (var confSetResult in _configurationSetResults.Where(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
            {
                _configurationActivationResults.Add(new ConfigurationResult
                {
                    ConfigurationNode = confSetResult.ConfigurationNode,
                    ConfigurationState = confSetResult.ConfigurationState,
                    AdditionalInfo = confSetResult.AdditionalInfo,
                    Exception = confSetResult.Exception
                });
            }
            // Success path: every activation entry is Activated or AlreadyConfigured. An empty
            // list also passes this check.
            if (_configurationActivationResults.All(r => r.ConfigurationState == ConfigurationState.Activated || r.ConfigurationState == ConfigurationState.AlreadyConfigured))
            {
                // Waits for the reconfigured modules to become operational before lifting the
                // bypass on their dependents. The AlreadyConfigured set entries decide which
                // modules are released, and the outcomes land in the activation results.
                ReleaseModulesFromAlarmBypass(_modulesToReconfigure, _configurationSetResults,
                                              _configurationActivationResults);
                // A Configured entry at this point marks a module whose operational state was not
                // confirmed, because the release step downgrades Activated entries to Configured
                // with a StatusNotAvailable note before checking. The bypass was therefore kept.
                if (_configurationActivationResults.Any(r => r.ConfigurationState == ConfigurationState.Configured))
                {
                    var eventArgs = new ConfigurationSetErrorEventArgs(_configurationActivationResults);
                    // The handler decides through DoRollback whether to release the bypass anyway.
                    AlarmBypassStillActive?.Invoke(this, eventArgs);

                    if (eventArgs.DoRollback)
                    {
                        // Releases every bypassed module regardless of state and replaces each
                        // one's activation entry with the release outcome.
                        ReleaseAllModulesFromAlarmBypass(_configurationSetResults, _configurationActivationResults);
                        if (!_configurationActivationResults.All(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured || r.ConfigurationState == ConfigurationState.Configured || r.ConfigurationState == ConfigurationState.Activated))
                        {
                            ConfigurationWithWarning?.Invoke(this, new EventArgs<List<ConfigurationResult>>(_configurationActivationResults));
                        }
                    }
                }
                else if (!_configurationActivationResults.All(r => r.ConfigurationState == ConfigurationState.Activated && r.AdditionalInfo == null))
                {
                    ConfigurationWithWarning?.Invoke(this, new EventArgs<List<ConfigurationResult>>(_configurationActivationResults));
                }


                // Clears the info text and exception of the AlreadyConfigured set entries. The
                // state assignment leaves the state as it was.
                foreach (var confSetResult in _configurationSetResults.Where(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
                {
                    confSetResult.ConfigurationState = ConfigurationState.AlreadyConfigured;
                    confSetResult.AdditionalInfo = null;
                    confSetResult.Exception = null;
                }

                return true;
            }

            //configuration was not ok for activation so we need to restore one state here.

            foreach (var confSetResult in _configurationSetResults.Where(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
            {
                confSetResult.ConfigurationState = ConfigurationState.AlreadyConfigured;
                confSetResult.AdditionalInfo = null;
                confSetResult.Exception = null;

                _configurationActivationResults.Add(new ConfigurationResult
                {
                    ConfigurationNode = confSetResult.ConfigurationNode,
                    ConfigurationState = ConfigurationState.AlreadyConfigured,
                    AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleInAlarmBypass
                });
            }


            // Returns false because at least one activation entry is neither Activated nor
            // AlreadyConfigured.
            return false;

        }

        /// <summary>
        /// Registers the data provider.
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            //Nothing to do
        }

        /// <summary>
        /// Unregisters the data provider.
        /// </summary>
        /// <param name="dataProvider"></param>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            //Nothing to do
        }

        #endregion


        /// <summary>
        /// A minimal data provider over one module's state entities. ReleaseModulesFromAlarmBypass
        /// builds one per module so that a status parser and a consumer controller can report the
        /// module's operating mode.
        /// </summary>
        private class DmsPackageDataProvider : IDataProvider, IDataHandler, IDataProviderEntityControllersProvider
        {
            private readonly DataProviderEntityControllers _dataProviderEntityControllers;

            #region Constructor
            /// <summary>
            /// Initializes a new instance of the <see cref="DmsPackageDataProvider"/> class.
            /// </summary>
            /// <param name="providedEntities">The provided entities.</param>
            internal DmsPackageDataProvider(IEnumerable<ILantariaEntity> providedEntities)
            {
                // GetSourceDataControllers always returns an empty list, so no source data
                // controllers are linked to the provided entities.
                _dataProviderEntityControllers = new DataProviderEntityControllers(this, providedEntities, GetSourceDataControllers);

                // Controllers are initialised in the constructor, so the lookups below work as
                // soon as the object exists.
                this._dataProviderEntityControllers.InitializeControllers();
            }
            #endregion

            #region IDataProvider Members


            /// <summary>
            /// Occurs when [minimum update rate changed].
            /// </summary>
            public event EventHandler MinimumUpdateRateChanged;


            /// <summary>
            /// Gets the provided entities.
            /// </summary>
            /// <value>
            /// The provided entities.
            /// </value>
            public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities => _dataProviderEntityControllers.ProvidedEntities;

            #endregion

            #region IDataHandler Members

            /// <summary>
            /// Gets the name of the provider.
            /// </summary>
            /// <value>
            /// The name of the provider.
            /// </value>
            public string ProviderName => "DmsPackageDataProvider";


            /// <summary>
            /// Gets the entity controller by entity identifier.
            /// </summary>
            /// <value>
            /// The entity controller by entity identifier.
            /// </value>
            public IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> EntityControllerByEntityIdentifier
                => _dataProviderEntityControllers.EntityControllerByEntityIdentifier;

            /// <summary>
            /// Gets the identifier.
            /// </summary>
            /// <value>
            /// The identifier.
            /// </value>
            public DataHandlerIdentifier Identifier { get; } =
                new DataHandlerIdentifier(Guid.NewGuid());

            /// <summary>
            /// Gets the minimum update rate.
            /// </summary>
            /// <value>
            /// The minimum update rate.
            /// </value>
            public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;

            /// <summary>
            /// Registers the data consumer.
            /// </summary>
            /// <param name="dataConsumer">The data consumer.</param>
            /// <exception cref="System.InvalidOperationException">Unable to find a global disc spool if there is global disc source in use.</exception>
            public void RegisterDataConsumer(IDataConsumer dataConsumer)
            {
                if (_dataProviderEntityControllers == null)
                {
                    throw new InvalidOperationException("Unable to find a global disc spool if there is global disc source in use.");
                }
                _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
            }

            /// <summary>
            /// Unregisters the data consumer.
            /// </summary>
            /// <param name="dataConsumer">The data consumer.</param>
            public void UnregisterDataConsumer(IDataConsumer dataConsumer)
            {
                // The null-conditional makes unregistering a no-op when no controllers exist.
                _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
            }

            #endregion
            #region IDataProviderEntityControllersProvider Members

            /// <summary>
            /// Tries the get entity controller.
            /// </summary>
            /// <param name="identifier">The identifier.</param>
            /// <param name="controller">The controller.</param>
            /// <returns></returns>
            public bool TryGetEntityController(ILantariaDataEntityIdentifier identifier, out IDataProviderDataEntityController controller)
            {
                // Each TryGetEntityController overload forwards to the shared controller
                // collection for its own kind of identifier.
                return _dataProviderEntityControllers.TryGetEntityController(identifier, out controller);
            }

            /// <summary>
            /// Tries the get entity controller.
            /// </summary>
            /// <param name="identifier">The identifier.</param>
            /// <param name="controller">The controller.</param>
            /// <returns></returns>
            public bool TryGetEntityController(ILantariaStateEntityIdentifier identifier, out IDataProviderStateEntityController controller)
            {
                return _dataProviderEntityControllers.TryGetEntityController(identifier, out controller);
            }

            /// <summary>
            /// Tries the get entity controller.
            /// </summary>
            /// <param name="identifier">The identifier.</param>
            /// <param name="controller">The controller.</param>
            /// <returns></returns>
            public bool TryGetEntityController(ILantariaEventEntityIdentifier identifier, out IDataProviderEventEntityController controller)
            {
                return _dataProviderEntityControllers.TryGetEntityController(identifier, out controller);
            }

            /// <summary>
            /// Tries the get entity controller.
            /// </summary>
            /// <param name="identifier">The identifier.</param>
            /// <param name="controller">The controller.</param>
            /// <returns></returns>
            public bool TryGetEntityController(ILantariaStatusEntityIdentifier identifier, out IDataProviderStatusEntityController controller)
            {
                return _dataProviderEntityControllers.TryGetEntityController(identifier, out controller);
            }
            #endregion



            /// <summary>
            /// Gets the source data controllers.
            /// </summary>
            /// <param name="entity">The entity.</param>
            /// <returns></returns>
            private static IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity entity)
            {
                // Returns a new empty list for every entity.
                return new List<IDataConsumerEntityController>();
            }
        }
        #region private methods


        /// <summary>
        /// Do the pairing of the client with the module, so we allow it to modify settings, etc...
        /// </summary>
        /// <param name="socket"></param>
        private static void DoPairing(XnpTcpSocket socket)
        {
            // Identifies this client on the module as machine name, domain and user. For machine
            // HOST, domain DOMAIN and user USER, the name is "HOST-DOMAIN\USER".
            var nameOnDevice = $"{Environment.MachineName}-{Environment.UserDomainName}\\{Environment.UserName}";
            // When the module refuses, pairingNameOnDevice holds the name of the current holder
            // and is put into the message. The resulting XnpException with ModuleLocked is caught
            // by each caller's XnpException handler.
            if (!RequestPairing.Execute(socket, nameOnDevice, out var pairingNameOnDevice))
            {
                throw new XnpException(XnpErrorCode.ModuleLocked, "Configuration is not available because already configured by user " + pairingNameOnDevice + ". Please wait and retry later");
            }
        }

        /// <summary>
        /// Obtain the network node identifier for the module, in order to find te ip address on the netwoek.
        /// </summary>
        /// <param name="modules"></param>
        /// <returns></returns>
        private void GetConnectionEndPoints(IEnumerable<DmsModule> modules)
        {
            // Only Xtran and Xmsi modules, including derived types, are accepted. Any other module
            // makes the whole group fail before anything is resolved.
            if (modules.Any(m => !(m is DmsXtranModule) && !(m is DmsXmsiModule)))
            {
                var firstModule = modules.First(m => !(m is DmsXtranModule) && !(m is DmsXmsiModule));
                throw new NotSupportedException($"The dms module type \"{firstModule.GetType()}\" is not supported.");
            }

            // Every module must share the runtime type of the first one, because a single
            // discovery provider is chosen from that first module.
            if (modules.Any(m => m.GetType() != modules.First().GetType()))
            {
                throw new NotSupportedException("We expect that all modules are from the same type.");
            }

            var endPoints = new Dictionary<DmsModule, IPEndPoint>();
            // Modules of one type may use different connection modes, and each mode is resolved
            // separately.
            foreach (var connectionModeGroup in modules.GroupBy(m => m.ConnectionMode))
            {
                switch (connectionModeGroup.Key)
                {
                    case ConnectionMode.HostNameOrIpAddress:
                        foreach (var module in connectionModeGroup)
                        {
                            try
                            {
                                _logger.Trace("DmsPackageConfiguratorCore.GetConnectionEndPoints - \"{0}\" (Connection mode: TCP/IP)", module.SerialNumber);

                                // DNS may return several addresses. Each becomes an end point on
                                // the module's port, and GetFirstRespondingEndPoint picks the one
                                // to keep.
                                var addresses = Dns.GetHostAddresses(module.HostNameOrAddress);
                                _logger.Trace("DmsPackageConfiguratorCore.GetConnectionEndPoints - \"{0}\" module resolved as {1}",
                                              module.SerialNumber,
                                              (string.Join(",", addresses.Select(a => a.ToString()))));
                                var portNumber = module.GetPortNumber();
                                _logger.Trace("DmsPackageConfiguratorCore.GetConnectionEndPoints - Trying to establish a connection to module \"{0}\"...", module.SerialNumber);

                                endPoints.Add(module, addresses.Select(a => new IPEndPoint(a, portNumber)).GetFirstRespondingEndPoint());
                                _logger.Trace("DmsPackageConfiguratorCore.GetConnectionEndPoints - Successfully resolved address for module \"{0}\": {1}", module.SerialNumber, endPoints[module]);
                            }
                            catch (Exception ex)
                            {
                                _logger.Warning(ex, "Unable to resolve the address \"" + module.HostNameOrAddress + "\", we set it to null");
                                // Any resolution or connection failure stores null, which later
                                // steps treat as Unreachable instead of stopping the whole group.
                                endPoints.Add(module, null);
                            }
                        }

                        break;
                    case ConnectionMode.BonjourDiscovery:
                        _logger.Trace("DmsPackageConfiguratorCore.GetConnectionEndPoints - Modules concerned: {0} (Connection mode: XCoDeR)",
                                      string.Join(",", connectionModeGroup));

                        // The provider and identifier type follow the first module's type. This is
                        // valid because all modules in the group share that type.
                        var module0 = connectionModeGroup.First();
                        NetworkNodeProvider<DmsModuleNetworkNode> provider;
                        Dictionary<DmsModule, INetworkNodeIdentifier> networkNodeIdentifierByModule;

                        switch (module0)
                        {
                            case DmsXstatModule _:
                                provider = new XstatDmsModuleNetworkNodeProvider();
                                networkNodeIdentifierByModule = connectionModeGroup.ToDictionary(m => m, m => (INetworkNodeIdentifier)new XstatDmsModuleNetworkNodeIdentifier(m.SerialNumber));
                                break;
                            case DmsXtranModule _:
                                provider = new XtranDmsModuleNetworkNodeProvider();
                                networkNodeIdentifierByModule = connectionModeGroup.ToDictionary(m => m, m => (INetworkNodeIdentifier)new XtranDmsModuleNetworkNodeIdentifier(m.SerialNumber));
                                break;
                            default:
                                provider = new XmsiDmsModuleNetworkNodeProvider();
                                networkNodeIdentifierByModule = connectionModeGroup.ToDictionary(m => m, m => (INetworkNodeIdentifier)new XmsiDmsModuleNetworkNodeIdentifier(m.SerialNumber));
                                break;
                        }

                        // Services for all modules in the group are resolved in one call bounded
                        // by the resolving timeout.
                        var networkNodeServiceByNetworkNodeIdentifier = GetModuleNetworkNodeServices(provider, networkNodeIdentifierByModule);

                        foreach (var keyValuePair in networkNodeIdentifierByModule)
                        {
                            // No service found for the module's identifier means a null end point.
                            if (networkNodeServiceByNetworkNodeIdentifier[keyValuePair.Value] == null)
                            {
                                endPoints.Add(keyValuePair.Key, null);
                            }
                            else
                            {
                                IEnumerable<IPEndPoint> foundEndPoints;
                                // Each module gets its own 30 s token for end point resolution.
                                using (var cts = new CancellationTokenSource(_resolvingTimeout))
                                    // Timeout because the discovery can take a long time...
                                {
                                    if (networkNodeServiceByNetworkNodeIdentifier[keyValuePair.Value].TryResolveEndPoints(cts.Token, out foundEndPoints))
                                    {
                                        endPoints.Add(keyValuePair.Key, foundEndPoints.GetFirstRespondingEndPoint());
                                    }
                                    else
                                    {
                                        endPoints.Add(keyValuePair.Key, null);
                                    }
                                }
                            }
                        }

                        break;
                    default:
                        // Any other connection mode throws, and the exception ends this group's
                        // task without storing any of its end points.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // End points are collected locally and published under the lock, because the tasks for
            // different module types run in parallel. Add throws if a module already has an entry.
            foreach (var moduleEndPointPair in endPoints)
            {
                lock (_modulesResolvedEndPoints)
                {
                    _modulesResolvedEndPoints.Add(moduleEndPointPair.Key, moduleEndPointPair.Value);
                }
            }
        }

        /// <summary>
        /// Gets the module network node service.
        /// </summary>
        /// <param name="networkNodeIdentifier">The network node identifier.</param>
        /// <returns></returns>
        private Dictionary<INetworkNodeIdentifier, DmsModuleNetworkNodeService> GetModuleNetworkNodeServices(NetworkNodeProvider<DmsModuleNetworkNode> provider, Dictionary<DmsModule, INetworkNodeIdentifier> networkNodeIdentifiers)
        {
            // A single token bounds the whole service resolution. It is disposed once the call
            // returns.
            var cts = new CancellationTokenSource(_resolvingTimeout);
            var token = cts.Token;
            var availableServicesDictionary =
                provider.TryResolveServices<DmsModuleNetworkNodeService>(networkNodeIdentifiers.Values, DmsModuleNetworkNode.MainServiceType, token);
            cts.Dispose();
            return availableServicesDictionary;
        }

        /// <summary>
        /// Sends the module configuration.
        /// </summary>
        /// <param name="module">The module.</param>
        private void SendModuleConfiguration(DmsModule module)
        {
            // Read before the try block, so a module with no entry throws out of this method
            // instead of being recorded as failed.
            var endPoint = _modulesResolvedEndPoints[module];

            _logger.Trace($"DmsPackageConfiguratorCore.SendModuleConfiguration - Sending configuration to module \"{module.Name}\" started...");
            try
            {
                // A null end point is recorded as Unreachable without any connection attempt.
                if (endPoint != null)
                {
                    _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Sending configuration to module \"{module.Name}\" over network...");
                    ConfigureModule(module, endPoint);
                }
                else
                {
                    AddConfigurationSetResult(
                        new ConfigurationResult()
                        {
                            ConfigurationNode = module,
                            ConfigurationState = ConfigurationState.Unreachable
                        });
                    _logger.Warning($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module \"{module.Name}\" was not resolved in the network, we skip it.");
                    return;
                }
            }
            catch (Exception ex)
            {
                // Catches what ConfigureModule lets through, such as connection errors or an
                // unknown compatibility value, and records ConfigurationFailed with a generic
                // text. ArgumentException and XnpException are recorded inside ConfigureModule
                // instead.
                AddConfigurationSetResult(
                   new ConfigurationResult()
                   {
                       ConfigurationNode = module,
                       ConfigurationState = ConfigurationState.ConfigurationFailed,
                       AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_UnknownError
                   });

                _logger.Error(ex, $"DmsPackageConfiguratorCore.SendModuleConfiguration - Module \"{module.Name}\" configuration send failed");
            }
            finally
            {
                _logger.Trace($"DmsPackageConfiguratorCore.SendModuleConfiguration - Sending configuration to module \"{module.Name}\" done...");
            }
            return;
        }

        /// <summary>
        /// Configures the module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="endPoint">The end point.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        private void ConfigureModule(DmsModule module, IPEndPoint endPoint)
        {
            // A new socket per module is disposed when configuration ends, whatever the outcome.
            using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
            {
                ConfigurationResult result;

                try
                {
                    // Serialized before connecting. An ArgumentException raised here is caught
                    // below and its message becomes the result text.
                    var configurationAsString = module.GetSerializedXmlConfigurationString();

                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Connecting to module ({module.Name})...");
                    socket.Connect(endPoint);
                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) connection established");

                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Check the module ({module.Name}) firmware compatibility...");
                    var getDeviceInformationCommand = module.GetDeviceInformationCommand();
                    CompatibilityResult compatibilityResult;
                    // The device information command reports firmware compatibility through its
                    // out argument.
                    getDeviceInformationCommand(socket, out compatibilityResult);
                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) configuration sent with device information command");

                    switch (compatibilityResult)
                    {
                        // On a firmware mismatch, nothing is paired or sent. The module is still
                        // recorded as Configured with a note, so the activation step will also try
                        // to activate it.
                        case CompatibilityResult.TooRecent:
                            result = new ConfigurationResult()
                            {
                                ConfigurationNode = module,
                                ConfigurationState = ConfigurationState.Configured,
                                AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleFirmwareTooRecent,
                            };
                            _logger.Warning($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) firmware is too recent");
                            break;
                        case CompatibilityResult.TooOld:
                            result = new ConfigurationResult()
                            {
                                ConfigurationNode = module,
                                ConfigurationState = ConfigurationState.Configured,
                                AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleFirmwareTooOld,
                            };
                            _logger.Warning($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) firmware is too old");
                            break;
                        case CompatibilityResult.Compatible:
                            _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) firmware is compatible");

                            // Pairing must succeed before the configuration is set. A refusal
                            // throws XnpException ModuleLocked, which the outer handler records as
                            // ConfigurationFailed.
                            DoPairing(socket);
                            _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) pairing performed");

                            try
                            {
                                _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Set configuration to module ({module.Name})...");
                                SetConfiguration.Execute(socket, configurationAsString);
                                result = new ConfigurationResult()
                                         {
                                             ConfigurationNode = module,
                                             ConfigurationState = ConfigurationState.Configured
                                         };
                                _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) configuration set successfully");
                                _logger.Trace(
                                    $"DmsPackageConfiguratorCore.ConfigureModule - The configuration that was sent to the module {module.Name} is {configurationAsString}");
                            }
                            catch (XnpException xnpException)
                            {
                                // Only an Xmsi module rejected with ConfigurationError gets a
                                // second attempt. Every other XnpException is rethrown to the
                                // outer handler.
                                if (xnpException.ErrorCode == XnpErrorCode.ConfigurationError
                                    && module is DmsXmsiModule)
                                {
                                    // Module has an external device with Continuous Sensor connector attached.
                                    // ==> Reducing the XMSi module's configuration and sending it again...
                                    var filter = new PersistanceFilterSet(
                                        new GenericPersistanceFilter<CommunicationInterface>((p, s) => true)
                                        {
                                        });

                                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Set reduced configuration to module ({module.Name})...");
                                    SetConfiguration.Execute(socket, module.GetSerializedXmlConfigurationString(filter));
                                    result = new ConfigurationResult()
                                             {
                                                 ConfigurationNode = module,
                                                 ConfigurationState = ConfigurationState.Configured,
                                                 AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_XmsiConfigurationReduced
                                             };
                                    _logger.Information($"DmsPackageConfiguratorCore.ConfigureModule - Module ({module.Name}) configuration set successfully");
                                    _logger.Trace(
                                        $"DmsPackageConfiguratorCore.ConfigureModule - The configuration that was sent to the module {module.Name} is {configurationAsString}");
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            break;
                        default:
                            // Any other compatibility value throws, and SendModuleConfiguration
                            // records the module as ConfigurationFailed.
                            throw new NotSupportedException();
                    }
                }
                catch (ArgumentException argEx)
                {
                    // Invalid parameter values found during serialization or sending are reported
                    // with the exception's own message.
                    result = new ConfigurationResult()
                    {
                        ConfigurationNode = module,
                        ConfigurationState = ConfigurationState.ConfigurationFailed,
                        AdditionalInfo = argEx.Message
                    };

                    _logger.Error(argEx, $"DmsPackageConfiguratorCore.ConfigureModule - Module \"{module.Name}\" configuration set failed because a specified parameter was beyond the range of valid values. {argEx.Message}");
                }
                catch (XnpException xnpEx)
                {
                    result = new ConfigurationResult()
                    {
                        ConfigurationNode = module,
                        ConfigurationState = ConfigurationState.ConfigurationFailed,
                        Exception = xnpEx
                    };

                    _logger.Error(xnpEx, $"DmsPackageConfiguratorCore.ConfigureModule - Module \"{module.Name}\" configuration set failed : {xnpEx.ErrorCode.ToLocalizedString()}");
                }
                // Each path that reaches this line has assigned result. Exceptions of other types
                // skip it and are recorded by SendModuleConfiguration.
                AddConfigurationSetResult(result);
            }
        }

        /// <summary>
        /// Gets the DMS module configuration activate action.
        /// </summary>
        /// <returns></returns>
        private Action<DmsModule> GetDmsModuleConfigurationActivateAction()
        {
            // The closure reads _modulesResolvedEndPoints and writes to
            // _configurationActivationResults, so it must run after end point resolution in the
            // same cycle.
            return
                module =>
                {
                    ConfigurationResult result = null;
                    try
                    {
                        _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module's ({module.Name}) configuration activation starting ...");


                        using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
                        {
                            // Waits up to 90 s for each reply, giving the module time to apply the
                            // configuration before it answers.
                            socket.RequestReceiveTimeout = TimeSpan.FromSeconds(90);
                            IPEndPoint endPoint;
                            // TryGetValue treats a missing entry the same as a null end point,
                            // giving Unreachable instead of an exception.
                            if (_modulesResolvedEndPoints.TryGetValue(module, out endPoint) && endPoint != null)
                            {
                                try
                                {
                                    _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Connecting to module ({module.Name}) for configuration activation ...");
                                    socket.Connect(endPoint);
                                    _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module's ({module.Name}) connection established");

                                    _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module's ({module.Name}) performing pairing ...");
                                    DoPairing(socket);
                                    _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module ({module.Name}) pairing performed");

                                    _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module \"{module.Name}\" Activating configuration...");
                                    // Activation re-pairs but does not check firmware
                                    // compatibility again.
                                    ActivateConfiguration.Execute(socket);
                                    result = new ConfigurationResult()
                                    {
                                        ConfigurationNode = module,
                                        ConfigurationState = ConfigurationState.Activated
                                    };

                                    _logger.Information($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module's ({module.Name}) configuration have been activated");

                                }
                                catch (XnpException xnpEx)
                                {
                                    result = new ConfigurationResult()
                                    {
                                        ConfigurationNode = module,
                                        Exception = xnpEx,
                                        ConfigurationState = ConfigurationState.ActivationFailed
                                    };
                                    _logger.Error(xnpEx, $"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module \"{module.Name}\" configuration activation failed because of {xnpEx.ErrorCode} error, bypass is possibly still on this module");
                                }
                            }
                            else
                            {
                                result = new ConfigurationResult()
                                {
                                    ConfigurationNode = module,
                                    ConfigurationState = ConfigurationState.Unreachable
                                };
                                _logger.Warning($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module \"{module.Name}\" was not resolved in the network, we skip it.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures outside the protocol, such as socket or connection
                        // errors, and records ActivationFailed with a generic text.
                        result = new ConfigurationResult()
                        {
                            ConfigurationNode = module,
                            AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_UnknownError,
                            ConfigurationState = ConfigurationState.ActivationFailed
                        };

                        _logger.Error(ex, $"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module \"{module.Name}\" configuration activation failed for an unknown reason, bypass is possibly still on this module");
                    }
                    finally
                    {
                        _logger.Trace($"DmsPackageConfiguratorCore.ActivateDmsModuleConfiguration - Module's ({module.Name}) configuration activation done...");
                        // Recording in finally stores exactly one activation result per call,
                        // whichever path was taken.
                        AddConfigurationActivatedResult(result);
                    }
                };
        }

        /// <summary>
        /// Gets the DMS module configuration rollback action.
        /// </summary>
        /// <returns></returns>
        private Action<DmsModule> GetDmsModuleConfigurationRollbackAction()
        {
            // Has the same structure as the activate action, but writes to
            // _configurationRollbackResults and sends a rollback command.
            return
                module =>
                {
                    ConfigurationResult result = null;
                    try
                    {
                        _logger.Trace($"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module's {module.Name} configuration activation rollback starting ...");

                        using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
                        {
                            IPEndPoint endPoint;
                            // We perform the rollback on each module with a network service available.
                            if (_modulesResolvedEndPoints.TryGetValue(module, out endPoint) && endPoint != null)
                            {
                                try
                                {
                                    socket.Connect(endPoint);
                                    _logger.Debug($"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} connection established");

                                    DoPairing(socket);
                                    _logger.Debug($"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} pairing performed");

                                    RollbackConfiguration.Execute(socket);

                                    // A successful rollback is recorded as Activated, the state
                                    // that the later warning checks accept as good.
                                    result = new ConfigurationResult()
                                    {
                                        ConfigurationNode = module,
                                        ConfigurationState = ConfigurationState.Activated
                                    };
                                    _logger.Information(
                                        $"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} configuration rollback performed");
                                }
                                catch (XnpException xnpEx)
                                {
                                    result = new ConfigurationResult()
                                    {
                                        ConfigurationNode = module,
                                        Exception = xnpEx,
                                        ConfigurationState = ConfigurationState.RollbackFailed
                                    };
                                    _logger.Error(xnpEx, $"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} configuration rollback failed because of {xnpEx.ErrorCode} error");
                                }
                            }
                            else
                            {
                                // An unresolved module is recorded as Unreachable and no rollback
                                // is attempted for it.
                                result = new ConfigurationResult()
                                {
                                    ConfigurationNode = module,
                                    ConfigurationState = ConfigurationState.Unreachable
                                };
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        result = new ConfigurationResult()
                        {
                            ConfigurationNode = module,
                            ConfigurationState = ConfigurationState.RollbackFailed,
                            AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_UnknownError
                        };
                        _logger.Error(ex, $"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} configuration rollback failed for an unknown reason");
                    }
                    finally
                    {
                        _logger.Trace($"DmsPackageConfiguratorCore.RollbackDmsModuleConfiguration - Module {module.Name} configuration activation rollback done...");
                        // Recorded in finally, so each call adds one rollback result.
                        AddConfigurationRollbackResult(result);
                    }
                };
        }

        /// <summary>
        /// Adds the configuration set result.
        /// </summary>
        /// <param name="setResult">The set result.</param>
        private void AddConfigurationSetResult(ConfigurationResult setResult)
        {
            // Set results are appended from parallel tasks, hence the lock. The same applies to
            // the two helpers below.
            lock (_configurationSetResults)
            {
                _configurationSetResults.Add(setResult);
            }
        }

        /// <summary>
        /// Adds the configuration activated result.
        /// </summary>
        /// <param name="activateResult">The activate result.</param>
        private void AddConfigurationActivatedResult(ConfigurationResult activateResult)
        {
            lock (_configurationActivationResults)
            {
                _configurationActivationResults.Add(activateResult);
            }
        }

        /// <summary>
        /// Adds the configuration rollback result.
        /// </summary>
        /// <param name="rollbackResult">The rollback result.</param>
        private void AddConfigurationRollbackResult(ConfigurationResult rollbackResult)
        {
            lock (_configurationRollbackResults)
            {
                _configurationRollbackResults.Add(rollbackResult);
            }
        }

        /// <summary>
        /// Answers the question: Should this module be reconfigured ?
        /// </summary>
        /// <param name="module">The module.</param>
        private void CompareModuleReadbackConfiguration(DmsModule module)
        {
            // Null when the module cannot be reached, its firmware is incompatible or reading
            // fails. Any of these sends the module down the reconfigure path.
            var configStr = GetConfigString(module);
            if (null != configStr)
            {
                try
                {
                    var currentConfigStr = module.GetSerializedXmlConfigurationString();
                    // The comparison manager decides equality between the wanted and the read
                    // configuration. Unequal configurations, or an ArgumentException from
                    // serialization or comparison, mark the module for reconfiguration.
                    var comparisonResult =
                        ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore.ConfigurationComparisonManager.Instance.AreConfigurationEquals(
                            currentConfigStr, configStr, module, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore.ConfigurationType.Device, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore.ConfigurationSection.Unknown);
                    if (!comparisonResult)
                    {
                        lock (_modulesToReconfigure)
                        {
                            _modulesToReconfigure.Add(module);
                        }
                    }
                }
                catch (ArgumentException)
                {
                    lock (_modulesToReconfigure)
                    {
                        _modulesToReconfigure.Add(module);
                    }
                }
            }
            else
            {
                lock (_modulesToReconfigure)
                {
                    _modulesToReconfigure.Add(module);
                }
            }
        }

        /// <summary>
        /// Selects the modules to bypass.
        /// </summary>
        private void SelectModulesToBypass()
        {
            // First pass: modules that are reconfigured themselves get no bypass. Removal is
            // collected first because the dictionary cannot change while it is being enumerated.
            var removeList = new List<DmsModule>();
            foreach (var module in _dependentModules.Keys.Where(module => _modulesToReconfigure.Contains(module)))
            {
                removeList.Add(module);
            }
            foreach (var module in removeList)
            {
                _dependentModules.Remove(module);
            }
            removeList.Clear();

            // Second pass keeps a module only when one of its dependencies is being reconfigured.
            // If A depends on B and only B differs, A stays and is bypassed. If B is also
            // unchanged, A is dropped, and if A differs, the first pass already dropped it.
            foreach (var module in _dependentModules.Keys)
            {
                var resumedDependentModule = false;
                foreach (var dependantModule in _dependentModules[module])
                {
                    if (_modulesToReconfigure.Contains(dependantModule))
                    {
                        resumedDependentModule = true;
                        break;
                    }
                }
                if (!resumedDependentModule)
                {
                    removeList.Add(module);
                }
            }
            foreach (var module in removeList)
            {
                _dependentModules.Remove(module);
            }
        }

        /// <summary>
        /// Gets the module's configuration string.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <returns></returns>
        private string GetConfigString(DmsModule module)
        {
            using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
            {
                try
                {
                    // Any failure other than NotSupportedException, including a failed connection,
                    // makes the method return null.
                    socket.Connect(_modulesResolvedEndPoints[module]);
                    var getDeviceInformationCommand = module.GetDeviceInformationCommand();
                    CompatibilityResult compatibilityResult;
                    getDeviceInformationCommand(socket, out compatibilityResult);
                    switch (compatibilityResult)
                    {
                        case CompatibilityResult.TooRecent:
                            return null;
                        case CompatibilityResult.TooOld:
                            return null;
                        case CompatibilityResult.Compatible:
                            return GetConfiguration.Execute(socket);
                        default:
                            // NotSupportedException is rethrown on purpose and is not caught by
                            // CompareModuleReadbackConfiguration, so it ends that module's
                            // comparison task without adding the module to the reconfigure list.
                            throw new NotSupportedException();
                    }
                }
                catch (NotSupportedException)
                {
                    throw;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Sets the bypass on module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="resultsSet">The results set.</param>
        private void SetBypassOnModule(DmsModule module, List<ConfigurationResult> resultsSet)
        {
            // An unresolved module is recorded as Unreachable and no bypass is attempted.
            if (null != _modulesResolvedEndPoints[module])
            {
                _logger.Information($"DmsPackageConfiguratorCore.SetBypassOnModule - Connection with module \"{module.Name}\" trying to set bypass ...");
                using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
                {
                    ConfigurationResult result;
                    try
                    {
                        _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module \"{module.Name}\" Connecting to module ...");
                        socket.Connect(_modulesResolvedEndPoints[module]);

                        _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module \"{module.Name}\" Connection with module established");

                        _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module {module.Name} performing pairing...");
                        var getDeviceInformationCommand = module.GetDeviceInformationCommand();
                        CompatibilityResult compatibilityResult;
                        // Compatibility is checked before pairing. On a firmware mismatch the
                        // module is recorded as Configured with a note and no bypass is applied.
                        getDeviceInformationCommand(socket, out compatibilityResult);

                        _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module {module.Name} pairing performed");

                        switch (compatibilityResult)
                        {
                            case CompatibilityResult.TooRecent:
                                result = new ConfigurationResult
                                {
                                    ConfigurationNode = module,
                                    ConfigurationState = ConfigurationState.Configured,
                                    AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleFirmwareTooRecent
                                };
                                _logger.Warning($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" returned : {CompatibilityResult.TooRecent} (not supposed to arrive");
                                break;
                            case CompatibilityResult.TooOld:
                                result = new ConfigurationResult
                                {
                                    ConfigurationNode = module,
                                    ConfigurationState = ConfigurationState.Configured,
                                    AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleFirmwareTooOld
                                };
                                _logger.Warning($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" returned : {CompatibilityResult.TooOld} (not supposed to arrive");
                                break;
                            case CompatibilityResult.Compatible:
                                _logger.Information($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" returned : {CompatibilityResult.Compatible}");

                                DoPairing(socket);
                                _logger.Information($"DmsPackageConfiguratorCore.SendModuleConfiguration - Module {module.Name} pairing performed");

                                _logger.Information($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" applying bypass on module ...");
                                // Turns alarm bypass on. The module is then recorded as
                                // AlreadyConfigured with the bypass note, the marker that the
                                // release methods look for.
                                ActivateDsi.Execute(socket, DsiCommandIdentifier.AlarmBypass, true);

                                result = new ConfigurationResult
                                {
                                    ConfigurationNode = module,
                                    ConfigurationState = ConfigurationState.AlreadyConfigured,
                                    AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleInAlarmBypass
                                };
                                _logger.Information($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" Bypass on module applied");
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                    catch (XnpException xnpEx)
                    {
                        result = new ConfigurationResult
                        {
                            ConfigurationNode = module,
                            ConfigurationState = ConfigurationState.ConfigurationFailed,
                            Exception = xnpEx
                        };
                        _logger.Error(xnpEx, $"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" threw an exception : {xnpEx.ErrorCode} error");
                    }
                    // resultsSet is shared by parallel bypass tasks, hence the lock. Exceptions
                    // other than XnpException skip this and leave no result.
                    lock (resultsSet)
                    {
                        resultsSet.Add(result);
                    }
                }
                return;
            }
            lock (resultsSet)
            {
                resultsSet.Add(new ConfigurationResult()
                {
                    ConfigurationNode = module,
                    ConfigurationState = ConfigurationState.Unreachable
                });
            }
            _logger.Warning($"DmsPackageConfiguratorCore.SetBypassOnModule - Module \"{module.Name}\" could not be reached on network, skipped bypass");
        }

        /// <summary>
        /// Releases the bypass on module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="outputResults">The results set.</param>
        private void ReleaseBypassOnModule(DmsModule module, List<ConfigurationResult> outputResults)
        {
            ConfigurationResult result;
            // Uses the indexer, so a module with no end point entry throws instead of being
            // recorded.
            if (null != _modulesResolvedEndPoints[module])
            {
                using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
                {
                    try
                    {
                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" Connecting to module ...");
                        socket.Connect(_modulesResolvedEndPoints[module]);

                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" Connection with module established");

                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module {module.Name} performing pairing...");
                        DoPairing(socket);
                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module {module.Name} pairing performed");

                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" releasing bypass on module ...");
                        // Turns alarm bypass off. On success the module stays AlreadyConfigured
                        // with no note.
                        ActivateDsi.Execute(socket, DsiCommandIdentifier.AlarmBypass, false);

                        result = new ConfigurationResult
                        {
                            ConfigurationNode = module,
                            ConfigurationState = ConfigurationState.AlreadyConfigured
                        };
                        _logger.Information($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" Bypass on module released");
                    }
                    catch (XnpException xnpEx)
                    {
                        // A failed release keeps the AlreadyConfigured state and adds the bypass
                        // note plus the error text, so the module still counts as bypassed.
                        result = new ConfigurationResult
                        {
                            ConfigurationNode = module,
                            ConfigurationState = ConfigurationState.AlreadyConfigured,
                            AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleInAlarmBypass + " - " + xnpEx.ErrorCode.ToLocalizedString(),
                            Exception = xnpEx
                        };
                        _logger.Error(xnpEx, $"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" threw an exception : {xnpEx.ErrorCode} error");
                    }
                }
            }
            else
            {
                result = new ConfigurationResult()
                {
                    ConfigurationNode = module,
                    ConfigurationState = ConfigurationState.Unreachable
                };
                _logger.Warning($"DmsPackageConfiguratorCore.ReleaseBypassOnModule - Module \"{module.Name}\" could not be found on network, skipped bypass release");
            }
            lock (outputResults)
            {
                // Replaces the module's existing entry. When none exists, Remove receives null and
                // leaves the list unchanged.
                outputResults.Remove(outputResults.FirstOrDefault(r => r.ConfigurationNode.Equals(module)));
                outputResults.Add(result);
            }
        }

        /// <summary>
        /// Creates the dependent modules list.
        /// </summary>
        /// <param name="modules">The modules.</param>
        private void CreateDependentModulesList(IEnumerable<DmsModule> modules)
        {
            foreach (var module in modules)
            {
                var dependencies = new List<DmsModule>();
                dependencies.AddRange(module.GetModulesDependencies());

                foreach (var dependency in dependencies)
                {
                    _logger.Trace($"DmsPackageConfiguratorCore.CreateDependentModulesList - \"{module.Name}\" is considered as dependent of \"{dependency.Name}\"");
                }

                // Add throws if the same module appears twice in the input.
                _dependentModules.Add(module, dependencies);
            }
        }

        /// <summary>
        /// Waits until the module to be configured is operational
        /// </summary>
        /// <param name="module"></param>
        /// <param name="reconfiguredModules"></param>
        /// <param name="outputResults"></param>
        private void CheckModuleOperatingMode(DmsModule module, Dictionary<DmsModule, IXnpStatusDataParser> reconfiguredModules, List<ConfigurationResult> outputResults)
        {
            using (var socket = new XnpTcpSocket(module.GetXnpMessageFactory()))
            {
                // The module must already have an output entry, because First throws otherwise.
                // The state is updated on this shared entry.
                var result = outputResults.First(r => r.ConfigurationNode.Equals(module));

                try
                {
                    socket.Connect(_modulesResolvedEndPoints[module]);
                    IXnpStatusDataParser statusDataParser = reconfiguredModules[module];
                    _logger.Debug($"DmsPackageConfiguratorCore.CheckModuleOperatingMode - {module.SerialNumber} connected");
                    // Requests status data for the module starting from XnpDateTime.MinValue.
                    IEnumerable<GetDataResponseMessage> responses = GetData.Execute(socket,
                        DataClassId.Status, 0,
                        new List<XnpDateTime>() { XnpDateTime.MinValue }, module.SerialNumber);

                    // The sections are parsed only when the last response carries StatusId 1.
                    // Otherwise the module stays pending for the next round.
                    if (responses.Any() && responses.Last().StatusId == 1)
                    {
                        var sections = responses.Last().Sections;

                        // Reads the operating mode state with the parser prepared for this module
                        // and compares it with the Operational value.
                        if (statusDataParser.ReadStates(sections).First(s => s.Item1.DefinitionId == DmsStatesDefinitionProvider.OperatingMode.Definition.Id).Item2
                            .Equals(DmsStatesDefinitionProvider.OperatingMode.Operational))
                        {
                            _logger.Debug($"DmsPackageConfiguratorCore.CheckModuleOperatingMode - {module.SerialNumber} operational state");

                            // A null parser marks the module as done, so the polling loop stops
                            // checking it. Its entry becomes Activated with no note.
                            reconfiguredModules[module] = null; // removing from items to check
                            result.ConfigurationState = ConfigurationState.Activated;
                            result.AdditionalInfo = null;
                            result.Exception = null;
                        }
                    }
                }
                catch (SocketException)
                {
                    // On connection or protocol errors the module is also dropped from polling.
                    // Its entry keeps the Configured state and the StatusNotAvailable note set
                    // earlier.
                    reconfiguredModules[module] = null; // removing from items to check
                    _logger.Error($"DmsPackageConfiguratorCore.CheckModuleOperatingMode - Module \"{module.Name}\" not online");
                }
                catch (XnpException)
                {
                    reconfiguredModules[module] = null; // removing from items to check
                    _logger.Error($"DmsPackageConfiguratorCore.CheckModuleOperatingMode - Module \"{module.Name}\" not in operating state");
                }
            }
        }

        /// <summary>
        /// Releases bypass from output results, unless specified module are also specified in input results and with error state
        /// </summary>
        /// <param name="modulesReconfigured"></param>
        /// <param name="inputResults"></param>
        /// <param name="outputResults"></param>
        private void ReleaseModulesFromAlarmBypass(IEnumerable<DmsModule> modulesReconfigured,
                                                   IEnumerable<ConfigurationResult> inputResults, List<ConfigurationResult> outputResults)
        {
            // Does nothing unless the input holds AlreadyConfigured entries, meaning modules in
            // bypass. Otherwise the output list is left untouched.
            if (inputResults.Any(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
            {
                var reconfiguredModules = new Dictionary<DmsModule, IXnpStatusDataParser>();
                var alarmBypassTaks = new List<Task>();

                foreach (var module in modulesReconfigured)
                {
                    // Nested to capture the instance of module in the task
                    var tmpModule = module;
                    // Each module gets its own data provider over its state entities, which the
                    // status parser and the consumer controller use.
                    var dmsModulesDataProvider = new DmsPackageDataProvider(tmpModule.GetStateEntities());

                    Task result = MonitoredTask.ExecuteTask(() =>
                                                            {
                                                                var moduleResult = outputResults.First(r => r.ConfigurationNode.Equals(tmpModule));
                                                                // Only modules whose output entry is Activated are
                                                                // checked. Each is downgraded to Configured with the
                                                                // StatusNotAvailable note until polling confirms the
                                                                // Operational state.
                                                                if (moduleResult.ConfigurationState != ConfigurationState.Activated)
                                                                {
                                                                    return;
                                                                }

                                                                moduleResult.ConfigurationState = ConfigurationState.Configured;
                                                                moduleResult.AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_StatusNotAvailable;

                                                                using (var socket = new XnpTcpSocket(tmpModule.GetXnpMessageFactory()))
                                                                {
                                                                    try
                                                                    {
                                                                        socket.Connect(_modulesResolvedEndPoints[tmpModule]);
                                                                        try
                                                                        {
                                                                            // Reads the configuration again to derive the
                                                                            // configuration id that the status parser needs,
                                                                            // together with the status packet description.
                                                                            var configStr = GetConfigString(tmpModule);
                                                                            var packetDescription = GetPacketDescription.Execute(socket, DataClassId.Status, tmpModule.Name);
                                                                            IXnpStatusDataParser statusDataParser;
                                                                            if (tmpModule is DmsXtranModule xtranModule)
                                                                            {
                                                                                var configId = XtranDeviceConfiguration.Instance.GetConfigId(configStr);
                                                                                statusDataParser = new XtranStatusDataParser(xtranModule, configId, dmsModulesDataProvider);
                                                                            }
                                                                            else if (tmpModule is DmsXmsiModule xmsiModule)
                                                                            {
                                                                                var configId = XmsiDeviceConfiguration.Instance.GetConfigId(configStr);
                                                                                statusDataParser = new XmsiStatusDataParser(xmsiModule, configId, dmsModulesDataProvider);
                                                                            }
                                                                            else
                                                                            {
                                                                                throw new NotSupportedException("The dms module type is not supported for the operating mode check.");
                                                                            }

                                                                            statusDataParser.Initialize(packetDescription);
                                                                            var operatingModeController = statusDataParser.StateEntityControllers
                                                                                .First(c => c.EntityIdentifier.DefinitionId == DmsStatesDefinitionProvider.OperatingMode.Definition.Id);
                                                                            // Attaches this instance as the consumer of the
                                                                            // operating mode state so that the parser reports
                                                                            // values for it.
                                                                            var consumerController = new DataConsumerStateEntityController(dmsModulesDataProvider, this, operatingModeController.EntityIdentifier)
                                                                            {
                                                                                IsUsed = true
                                                                            };
                                                                            operatingModeController.AddController(consumerController);
                                                                            _logger.Trace("DmsPackageConfiguratorCore.ReleaseModulesFromAlarmBypass - Status packet description: " + packetDescription);
                                                                            lock (reconfiguredModules)
                                                                            {
                                                                                // A non-null parser value marks the module as still
                                                                                // waiting for confirmation by the polling loop
                                                                                // below.
                                                                                reconfiguredModules.Add(tmpModule, statusDataParser);
                                                                            }
                                                                        }
                                                                        catch (NotSupportedException)
                                                                        {
                                                                            _logger.Warning($"DmsPackageConfiguratorCore.ReleaseModulesFromAlarmBypass - Module \"{tmpModule.Name}\" does not support the operating mode check");
                                                                        }
                                                                    }
                                                                    catch (SocketException)
                                                                    {
                                                                        _logger.Error($"DmsPackageConfiguratorCore.ReleaseModulesFromAlarmBypass - Module \"{tmpModule.Name}\" not online");
                                                                    }
                                                                    catch (XnpException)
                                                                    {
                                                                        _logger.Error($"DmsPackageConfiguratorCore.ReleaseModulesFromAlarmBypass - Module \"{tmpModule.Name}\" status could not be read");
                                                                    }
                                                                }
                                                            },
                                                            $"Prepare operating mode check of module {tmpModule.Name}");
                    alarmBypassTaks.Add(result);
                }

                // Waits at most 30 s for preparation and continues even if some tasks are still
                // running. Modules not yet added simply are not polled.
                Task.WaitAll(alarmBypassTaks.ToArray(), 30000);

                alarmBypassTaks.Clear();

                // Polls up to 5 rounds, 5 s apart, so about 25 s plus the time of the checks
                // before giving up.
                int count = 5;
                while (reconfiguredModules.Any(r => r.Value != null) && count > 0)
                {
                    Thread.Sleep(5000);

                    foreach (var module in reconfiguredModules.Where(p => p.Value != null).Select(r => r.Key))
                    {// Nested to capture the instance of module in the task
                        var tmpModule = module;

                        var task = MonitoredTask.ExecuteTask(() => CheckModuleOperatingMode(tmpModule, reconfiguredModules, outputResults),
                                                              $"Check operating mode of module {tmpModule.Name}");

                        alarmBypassTaks.Add(task);
                    }

                    Task.WaitAll(alarmBypassTaks.ToArray());

                    alarmBypassTaks.Clear();

                    count--;
                }

                // When no entry is left Configured, every checked module is confirmed or was never
                // checked, so all bypasses are released. For example, two reconfigured modules
                // that both report Operational become Activated, and their dependents are
                // released.
                if (outputResults.Select(result => result.ConfigurationState).All(state => state != ConfigurationState.Configured))
                {
                    ReleaseAllModulesFromAlarmBypass(inputResults, outputResults);
                    return;
                }

                //for both cases we have to set some state that indicate the that devices with alarmbypass active could not release and so interact with user.

                foreach (var inputResult in inputResults.Where(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured))
                {
                    var module = (DmsModule)inputResult.ConfigurationNode;

                    outputResults.Add(new ConfigurationResult
                    {
                        ConfigurationNode = module,
                        ConfigurationState = ConfigurationState.AlreadyConfigured,
                        AdditionalInfo = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPackageConfiguratorCore_ModuleInAlarmBypass
                    });

                }

            }
        }

        /// <summary>
        /// Releases all the modules from alarm bypass.
        /// </summary>
        /// <param name="inputResults">The input results.</param>
        /// <param name="outputResults">The output results.</param>
        private void ReleaseAllModulesFromAlarmBypass(IEnumerable<ConfigurationResult> inputResults,
                                                      List<ConfigurationResult> outputResults)
        {
            // Release modules from alarm bypass

            var releaseAlarmBypassTasks = new List<Task>();

            // Only AlreadyConfigured input entries are released, since that state marks modules in
            // bypass or unchanged.
            foreach (var module in
                inputResults.Where(r => r.ConfigurationState == ConfigurationState.AlreadyConfigured)
                    .Select(r => r.ConfigurationNode).OfType<DmsModule>())
            {
                // Nested to capture the instance of module in the task
                var tmpModule = module;
                // The module's old output entry is removed before its release task starts.
                // ReleaseBypassOnModule then adds the new outcome.
                var result = outputResults.FirstOrDefault(r => r.ConfigurationNode.Equals(tmpModule));
                if (result != null)
                {
                    outputResults.Remove(result);
                }

                releaseAlarmBypassTasks.Add(MonitoredTask.ExecuteTask(() => ReleaseBypassOnModule(tmpModule, outputResults),
                                                                      "Release bypass on module " + tmpModule.Name +
                                                                      "..."));
            }

            // Waits for all releases, so the output list is complete when the caller checks it.
            Task.WaitAll(releaseAlarmBypassTasks.ToArray());

            releaseAlarmBypassTasks.Clear();
        }
        #endregion private methods
    }
}
