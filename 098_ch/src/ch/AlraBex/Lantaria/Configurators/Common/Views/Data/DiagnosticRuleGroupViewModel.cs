/*
 * Edits the set of machinery nodes that belong to a diagnostic rule group. The model's
 * MachineryNodes collection is the source of truth. The constructor copies it into
 * MachineryConfigurationNodes and then listens weakly for its changes, so later changes, whether
 * made here or elsewhere, reach the bound list through OnCollectionChanged. AddCommand opens a
 * node browser over DisplayedNodeTypes and accepts only owners that are not yet in the group and
 * share the runtime type of its current members. RemoveCommand deletes the selected node from the
 * model and is re-evaluated whenever the selection or the collection changes.
 */
using ch.AlraBex.Lantaria.Configurators.Common.UserControls.CommonConfigurationNodeBrowser;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Data
{
    public class DiagnosticRuleGroupViewModel : LantariaViewModel
    {
        private readonly IDialogService _dialogService;

        public DelegateCommand AddCommand { get; }
        public DelegateCommand RemoveCommand { get; }

        /// <summary>
        /// These are the node types the browser lists; TargetNodeSelector narrows further which of
        /// them may be picked.
        /// </summary>
        public IEnumerable<ConfigurationNodeType> DisplayedNodeTypes => ConfigurationNodeHierarchicalFilters.MachineAndMachineTrainNodeTypes;

        public DataDiagnosticRuleGroup DiagnosticRuleGroup
        {
            get => GetValue<DataDiagnosticRuleGroup>();
            set => SetValue(value);
        }

        /// <summary>
        /// This is a bound copy of DiagnosticRuleGroup.MachineryNodes. OnCollectionChanged keeps it
        /// in step; it is not edited directly.
        /// </summary>
        public LantariaObservableCollection<IConfigurationNode> MachineryConfigurationNodes
        {
            get => GetValue<LantariaObservableCollection<IConfigurationNode>>();
            set => SetValue(value);
        }

        public IConfigurationNode SelectedMachineryConfigurationNode
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue(value);
        }

        public ConfigurationView ConfigurationView => ConfigurationView.Machinery;
        
        public IConfigurationNode RootNode => DiagnosticRuleGroup.Root;

        public Func<IConfigurationNode, bool> TargetNodeSelector => GetTargetNodeSelector;
        public Func<IConfigurationNode, string> NodeValidator => null;

        public DiagnosticRuleGroupViewModel(DataDiagnosticRuleGroup diagnosticRuleGroup, IDialogService dialogService)
        {
            _dialogService = dialogService;
            // Add is enabled only while the group has a root node for the browser to start from.
            AddCommand = new DelegateCommand(OpenConfigurationNodeBrowserView, () => RootNode != null);
            RemoveCommand = new DelegateCommand(RemoveMachineryNode, CanRemoveMachineryNode);
            // The group must be set before the copy is filled and the handler attached, since both
            // read its MachineryNodes.
            DiagnosticRuleGroup = diagnosticRuleGroup;

            InitializeMachineryConfigurationNodesCollection();

            // The weak subscription lets this view model be collected while the model collection
            // lives on.
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(DiagnosticRuleGroup.MachineryNodes, nameof(INotifyCollectionChanged.CollectionChanged), OnCollectionChanged);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // A new selection can change whether Remove is allowed, so the command re-queries
            // CanRemoveMachineryNode.
            if (propertyName == nameof(SelectedMachineryConfigurationNode))
            {
                RemoveCommand.RaiseCanExecuteChanged();
            }
        }

        private void InitializeMachineryConfigurationNodesCollection()
        {
            // A fresh collection replaces any earlier one and receives the model's current nodes
            // in their order.
            MachineryConfigurationNodes = new LantariaObservableCollection<IConfigurationNode>();
            DiagnosticRuleGroup.MachineryNodes.ForEach(MachineryConfigurationNodes.Add);
        }

        private bool GetTargetNodeSelector(IConfigurationNode configurationNode)
        {
            // Rejects anything that is not an IDataDiagnosticEventEntityOwner, and anything
            // already in the group.
            if(!(configurationNode is IDataDiagnosticEventEntityOwner node) || DiagnosticRuleGroup.MachineryNodes.Contains(node))
            {
                return false;
            }

            // All nodes in a group must share one runtime type. With an empty group any owner
            // passes; if the group holds two nodes of type A, a type B candidate returns false.
            return DiagnosticRuleGroup.MachineryNodes.All(n => n.GetType() == configurationNode.GetType());
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:                    
                    // Items are cast to MachineryConfigurationNode, so the model collection is
                    // expected to raise only that type.
                    foreach (MachineryConfigurationNode machineryNode in e.NewItems)
                    {
                        MachineryConfigurationNodes.Add(machineryNode);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:                   
                    foreach (MachineryConfigurationNode machineryNode in e.OldItems)
                    {
                        MachineryConfigurationNodes.Remove(machineryNode);
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:                    
                    MachineryConfigurationNodes.Clear();
                    break;

                case NotifyCollectionChangedAction.Move:
                    // This moves by index, which holds only while the copy keeps the model's
                    // order.
                    MachineryConfigurationNodes.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;

                // Old items are removed, and new ones are appended at the end of the copy.
                case NotifyCollectionChangedAction.Replace:                    
                    foreach (MachineryConfigurationNode machineryNode in e.OldItems)
                    {
                        MachineryConfigurationNodes.Remove(machineryNode);
                    }
                    foreach (MachineryConfigurationNode machineryNode in e.NewItems)
                    {
                        MachineryConfigurationNodes.Add(machineryNode);
                    }
                    break;
                
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Membership changed, so Remove may have become possible or impossible for the current
            // selection.
            RemoveCommand.RaiseCanExecuteChanged();
        }

        private void RemoveMachineryNode()
        {
            // Only the model is changed; the copy follows through the CollectionChanged event.
            DiagnosticRuleGroup.MachineryNodes.Remove((IDataDiagnosticEventEntityOwner)SelectedMachineryConfigurationNode);
        }

        private bool CanRemoveMachineryNode()
        {
            return SelectedMachineryConfigurationNode != null && DiagnosticRuleGroup.MachineryNodes.Contains(SelectedMachineryConfigurationNode);
        }

        private void OpenConfigurationNodeBrowserView()
        {
            // The browser opens on the current selection and receives the selector, the null
            // validator and the machinery view.
            var configurationNodeBrowserViewModel = new ConfigurationNodeBrowserViewModel(DisplayedNodeTypes, TargetNodeSelector, RootNode)
            {
                SelectedNode = SelectedMachineryConfigurationNode,
                NodeValidator = NodeValidator,
                ConfigurationView = ConfigurationView
            };
            var dialogResult = _dialogService.ShowCustomDialog(configurationNodeBrowserViewModel);
            if (dialogResult == true)
            {
                // The selection is set before the add, so that when OnCollectionChanged refreshes
                // RemoveCommand the new node counts as both selected and present. A false or null
                // dialog result leaves everything unchanged.
                SelectedMachineryConfigurationNode = (IDataDiagnosticEventEntityOwner)configurationNodeBrowserViewModel.SelectedNode;
                DiagnosticRuleGroup.MachineryNodes.Add((IDataDiagnosticEventEntityOwner)SelectedMachineryConfigurationNode);
            }
        }
    }
}
