/*
 * Keeps a list of selected machine trains and their machines in step with a project's
 * configuration tree selection and active document layout. Setting Project subscribes to the
 * project's layout changes and to selection events on every tree model it holds. Each of those
 * events, and a change of ConfigurationView, calls SetMachinesSelection. That method rebuilds the
 * selection and raises MachineUnitsSelectionChanged. Setting the tree models and raising the event
 * both take the same lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    public class ConfigurationTreeModelsMachinesProvider 
    {
        /// <summary>
        /// Guards the swap of tree-model subscriptions and the event raise, so handlers are never
        /// attached to one model set while another is being notified.
        /// </summary>
        private readonly object _sync = new object();
        
        
        public event EventHandler<EventArgs<IEnumerable<IMachineStatesContainerOwner>>> MachineUnitsSelectionChanged;

        private IEnumerable<IMachineStatesContainerOwner> _machineStatesContainerOwners;
        private IEnumerable<ConfigurationTreeModel> _configurationTreeModels;
        private ConfigurationView _configurationView;
        private CoreProject _project;
        private IEnumerable<IMachineStatesContainerOwner> _machineUnitsDataEntities;

        public ConfigurationView ConfigurationView
        {
            get => _configurationView;
            // Assigning an equal view is a no-op, so repeated assignments do not trigger a rebuild
            // and a duplicate event.
            set
            {
                if (!Equals(_configurationView, value))
                {
                    _configurationView = value;
                    SetMachinesSelection();
                }
            }
        }

        public  IEnumerable<IMachineStatesContainerOwner> MachineStatesContainerOwners
        {
            // Never returns null: before any selection is computed, or after the tree models are
            // cleared, callers get an empty sequence.
            get => _machineStatesContainerOwners ?? Enumerable.Empty<IMachineStatesContainerOwner>();
            private set => _machineStatesContainerOwners = value;
        }

        public IEnumerable<IMachineStatesContainerOwner> MachineUnitsDataEntities
        {
            get => _machineUnitsDataEntities ?? Enumerable.Empty<IMachineStatesContainerOwner>();
            private set => _machineUnitsDataEntities = value;
        }

        public CoreProject Project
        {
            get => _project;
            // The old project is detached before the new one is stored. Otherwise its layout
            // changes would keep calling into this provider. Tree models are replaced only when
            // the new project is non-null.
            set
            {
                if (_project != null)
                {
                    _project.ActiveDocumentsLayoutModelChanged -= OnActiveDocumentsLayoutChanged;
                }
                _project = value;
                if (_project != null)
                {
                    _project.ActiveDocumentsLayoutModelChanged += OnActiveDocumentsLayoutChanged;
                    ConfigurationTreeModels = _project.ConfigurationTreeModels;
                }
            }
        }

        protected IEnumerable<ConfigurationTreeModel> ConfigurationTreeModels
        {
            get => _configurationTreeModels;
            set
            {
                // SetMachinesSelection runs inside this lock and then re-enters it in
                // NotifyMachinesSelectionChanged. That works because a C# lock can be taken again
                // by the thread that already holds it.
                lock (_sync)
                {
                    // unsubscribe from model selection
                    if (_configurationTreeModels != null)
                    {
                        foreach (var model in _configurationTreeModels)
                        {
                            model.ConfigurationNodeSelectionChanged -= OnConfigurationTreeModelConfigurationNodeSelectionChanged;
                            model.DataEntitySelectionChanged -= OnConfigurationTreeModelDataEntitySelectionChanged;
                        }
                    }

                    _configurationTreeModels = value;

                    // subscribe to selection changed events
                    if (_configurationTreeModels != null)
                    {
                        foreach (var model in _configurationTreeModels)
                        {
                            model.ConfigurationNodeSelectionChanged += OnConfigurationTreeModelConfigurationNodeSelectionChanged;
                            model.DataEntitySelectionChanged += OnConfigurationTreeModelDataEntitySelectionChanged;
                        }

                        SetMachinesSelection();
                    }
                    else
                    {
                        // Clearing the tree models resets the owners to empty through the getter,
                        // but raises no event.
                        _machineStatesContainerOwners = null;
                    }
                }
            }
        }

        private void OnActiveDocumentsLayoutChanged(CoreProject sender, System.EventArgs args)
        {
            SetMachinesSelection();
        }

        private void OnConfigurationTreeModelDataEntitySelectionChanged(ConfigurationTreeModel sender, ConfigurationTreeModelDataEntitySelectionChangedEventArgs args)
        {
            SetMachinesSelection();
        }

        private void OnConfigurationTreeModelConfigurationNodeSelectionChanged(ConfigurationTreeModel sender, ConfigurationTreeModelNodeSelectionChangedEventArgs args)
        {
            SetMachinesSelection();
        }

        private void NotifyMachinesSelectionChanged()
        {
            lock (_sync)
            {
                // Handlers run while _sync is held, so a handler that sets ConfigurationTreeModels
                // from another thread would block until they return.
                MachineUnitsSelectionChanged?.Invoke(this, new EventArgs<IEnumerable<IMachineStatesContainerOwner>>(_machineStatesContainerOwners));
            }
        }
        private void SetMachinesSelection()
        {
            // Without an active layout with document models, nothing is recomputed and no event is
            // raised.
            if(_project != null && _project.ActiveDocumentsLayoutModel != null && _project.ActiveDocumentsLayoutModel.DocumentModels != null)
            {
                // Collects the MachineTrain of every data series in each series document of the
                // active layout, independent of the tree selection.
                MachineUnitsDataEntities = _project.ActiveDocumentsLayoutModel.DocumentModels
                    .OfType<SeriesDocumentModel>()
                    .SelectMany(sdm => sdm.DataSeries.Select(s => s.MachineTrain))
                    .ToArray();

                // With no view, or no tree model bound to it, MachineStatesContainerOwners keeps
                // its previous value, but the event below still fires.
                if (ConfigurationView != null)
                {

                    var activeViewConfigurationTreeModel = _configurationTreeModels.FirstOrDefault(tm => Equals(tm.ConfigurationView, ConfigurationView));

                    if (activeViewConfigurationTreeModel != null)
                    {
                        var dataEntities = new List<IDataEntity>();

                        foreach (var n in activeViewConfigurationTreeModel.SelectedConfigurationNodes)
                        {
                            n.GetDataEntities(ConfigurationView, dataEntities);
                        }

                        // Machine trains come from four sources. The first is trains reached from
                        // the points of the selected nodes' data entities. The second is selected
                        // nodes that are themselves trains. The third is trains in each selected
                        // node's object hierarchy within the view's machinery. The fourth is
                        // trains found anywhere below a selected node. Null trains are removed,
                        // and Distinct keeps one entry per train.
                        var machinesTrains = dataEntities
                            .Where(e => e.Point != null)
                            .Select(e => e.Point.GetMachineTrain())
                            .Union(activeViewConfigurationTreeModel.SelectedConfigurationNodes.OfType<MachineTrain>())
                            .Union(activeViewConfigurationTreeModel.SelectedConfigurationNodes
                                .SelectMany(c => c.GetObjectHierarchy(ConfigurationView.Machinery).SelectMany(cc => cc.OfType<MachineTrain>())))
                            .Union(activeViewConfigurationTreeModel.SelectedConfigurationNodes
                                .SelectMany(c => GetRecursiveChilds<MachineTrain>(c, activeViewConfigurationTreeModel.ConfigurationView)))
                            .Where(mt => mt != null)
                            .Distinct()
                            .ToList();

                        var machines = machinesTrains
                            .Where(mt => mt != null)
                            .SelectMany(mt => mt.GetChildren().OfType<Machine>())
                            .ToList();

                        // Machines come first, then trains: for train T with machines M1 and M2
                        // the result is M1, M2, T.
                        MachineStatesContainerOwners = machines.Concat<IMachineStatesContainerOwner>(machinesTrains);
                    }
                }

                NotifyMachinesSelectionChanged();
            }
        }

        /// <summary>
        /// Returns all descendants of type T in depth-first pre-order, using the children the view
        /// exposes.
        /// </summary>
        private IEnumerable<T> GetRecursiveChilds<T>(IConfigurationNode configurationNode, ConfigurationView configurationView) where T : class, IConfigurationNode
        {
            var result = new List<T>();
            GetRecursiveChilds(configurationNode, configurationView, result);
            return result;
        }

        private void GetRecursiveChilds<T>(IConfigurationNode configurationNode, ConfigurationView configurationView, List<T> matchingChilds)
            where T : class, IConfigurationNode
        {
            // Recursion continues below a match as well. For a node A with child train B, and B
            // with child train C, the result is B then C.
            foreach (var child in configurationNode.GetChildren(configurationView))
            {
                if (child is T matchingChild)
                {
                    matchingChilds.Add(matchingChild);
                }

                GetRecursiveChilds(child, configurationView, matchingChilds);
            }
        }
    }
}
