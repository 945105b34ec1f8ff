/*
 * Keeps a filtered, sorted tree of SystemTreeNodeViewModel objects in step with a hierarchy of
 * IConfigurationNode objects, and exposes commands for searching, expanding, collapsing and
 * selecting. Changing RootNode, ConfigurationView, DisplayedNodeTypes, TargetNodeSelector, the
 * comparer, IsExpandedByDefault or ShowRootNode rebuilds the whole tree. A
 * ChildrenCollectionChanged event anywhere in the subscribed hierarchy runs an incremental refresh
 * instead, which reuses existing view models through a dictionary keyed by configuration node.
 * Selection is held twice: TreeSelectedNode is the tree item, ProjectSelectedNode is its
 * configuration node. An outside selection maps to the nearest displayed ancestor. Root items are
 * shown through a live-sorted ListCollectionView that is created and re-sorted on the dispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.SystemTreeControlNodeFilterFactory;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.Collections;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.SystemTreeControl
{
    public class SystemTreeControlViewModel : LantariaViewModel
    {
        /// <summary>
        /// Consulted only when DisplayedNodeTypes is set, to drop nodes that match a displayed type
        /// but must still be hidden.
        /// </summary>
        private readonly ISystemTreeControlNodeFilterFactoryService _filterFactoryService;
        /// <summary>
        /// Marshals collection-view creation and sort changes onto the UI dispatcher.
        /// </summary>
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;

        public ObservableCollection<SystemTreeNodeViewModel> RootNodes
        {
            get { return GetValue<ObservableCollection<SystemTreeNodeViewModel>>(); }
            set { SetValue(value); }
        }

        public ListCollectionView RootNodesCollectionView
        {
            get { return GetValue<ListCollectionView>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// The order matters: the old hierarchy is unsubscribed before the value changes, so a
        /// detached tree no longer triggers refreshes, and the new one is subscribed after the
        /// rebuild.
        /// </summary>
        public IConfigurationNode RootNode
        {
            get { return GetValue<IConfigurationNode>(); }
            set
            {
                if (Equals(RootNode, value))
                {
                    return;
                }

                UnregisterChildrenEventsRecursively(RootNode);

                SetValue(value);

                RebuildNodeViewModels();

                RegisterChildrenEventsRecursively(value);
            }
        }

        /// <summary>
        /// Has no equality check, so assigning the same view still rebuilds; every parent and child
        /// lookup in this class goes through this value.
        /// </summary>
        public ConfigurationView ConfigurationView
        {
            get { return GetValue<ConfigurationView>(); }
            set
            {
                SetValue(value);
                RebuildNodeViewModels();
            }
        }

        /// <summary>
        /// Moves the ChildrenCollectionChanged subscription from the old selection to the new one,
        /// so Collapse and Expand availability follows changes in the selected node's children.
        /// </summary>
        public SystemTreeNodeViewModel TreeSelectedNode
        {
            get { return GetValue<SystemTreeNodeViewModel>(); }
            set
            {
                if (Equals(TreeSelectedNode, value))
                {
                    return;
                }

                if (TreeSelectedNode?.Node != null)
                {
                    TreeSelectedNode.Node.ChildrenCollectionChanged -= OnSelectedNodeChildrenCollectionChanged;
                }

                SetValue(value);
                // ProjectSelectedNode follows the tree selection, so clearing the tree selection
                // also clears it.
                ProjectSelectedNode = value?.Node;

                if (TreeSelectedNode?.Node != null)
                {
                    TreeSelectedNode.Node.ChildrenCollectionChanged += OnSelectedNodeChildrenCollectionChanged;
                }

                CollapseCommand?.RaiseCanExecuteChanged();
                ExpandCommand?.RaiseCanExecuteChanged();
                AddItemCommand?.RaiseCanExecuteChanged();
                RemoveItemCommand?.RaiseCanExecuteChanged();
            }
        }

        public IConfigurationNode ProjectSelectedNode
        {
            get { return GetValue<IConfigurationNode>(); }
            set { SetValue(value); }
        }

        public ShowSearchPanelMode SearchPanelMode
        {
            get { return GetValue<ShowSearchPanelMode>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Null disables type filtering and every node is considered; otherwise see
        /// GetHierarchicalFilteredNodes.
        /// </summary>
        public IEnumerable<ConfigurationNodeType> DisplayedNodeTypes
        {
            get { return GetValue<IEnumerable<ConfigurationNodeType>>(); }
            set
            {
                SetValue(value);
                RebuildNodeViewModels();
            }
        }

        /// <summary>
        /// Null shows every node that passes the type filter; otherwise a node is kept if the
        /// selector accepts it or any of its descendants is kept.
        /// </summary>
        public Func<IConfigurationNode, bool> TargetNodeSelector
        {
            get { return GetValue<Func<IConfigurationNode, bool>>(); }
            set
            {
                SetValue(value);
                RebuildNodeViewModels();
            }
        }

        public bool ShowNodeImages
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool AddItemButtonVisible
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public bool RemoveItemButtonVisible
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public DelegateCommand SearchCommand
        {
            get { return GetValue<DelegateCommand>(); }
            set { SetValue(value); }
        }

        public DelegateCommand CollapseCommand
        {
            get { return GetValue<DelegateCommand>(); }
            set { SetValue(value); }
        }

        public DelegateCommand ExpandCommand
        {
            get { return GetValue<DelegateCommand>(); }
            set { SetValue(value); }
        }

        public DelegateCommand ResetSelectedNodeCommand
        {
            get { return GetValue<DelegateCommand>(); }
            set { SetValue(value); }
        }

        public AsyncDelegateCommand<IConfigurationNode> AddItemCommand
        {
            get { return GetValue<AsyncDelegateCommand<IConfigurationNode>>(); }
            set { SetValue(value); }
        }

        public AsyncDelegateCommand<IConfigurationNode> RemoveItemCommand
        {
            get { return GetValue<AsyncDelegateCommand<IConfigurationNode>>(); }
            set { SetValue(value); }
        }

        public AsyncDelegateCommand<IConfigurationNode> DoubleClickCommand
        {
            get { return GetValue<AsyncDelegateCommand<IConfigurationNode>>(); }
            set { SetValue(value); }
        }

        public IComparer ConfigurationNodeComparer
        {
            get { return GetValue<IComparer>(); }
            set
            {
                // Acts only when SetValue reports a change. The rebuild empties the dictionary, so
                // every node view model is created again with the new comparer.
                if (SetValue(value))
                {
                    _applicationEnvironmentService.DispatcherInvoke(() => RootNodesCollectionView.CustomSort = ConfigurationNodeComparer);
                    RebuildNodeViewModels();
                }
            }
        }

        /// <summary>
        /// Applied in UpdateNodeViewModelsRecursively whenever a view model receives new children,
        /// not only when it is created.
        /// </summary>
        public bool IsExpandedByDefault
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
                RebuildNodeViewModels();
            }
        }

        public bool ShowRootNode
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Maps each displayed configuration node to its view model, so a refresh reuses view
        /// models and their expand state and GetTreeNodeToSelect can find a node; entries are added
        /// and removed only in UpdateNodeViewModelsCollectionAndDictionary and
        /// RemoveChildrenFromDictionaryRecursively.
        /// </summary>
        private readonly Dictionary<IConfigurationNode, SystemTreeNodeViewModel> _viewModelsDictionary
            = new Dictionary<IConfigurationNode, SystemTreeNodeViewModel>();

        public SystemTreeControlViewModel()
        {
            RootNodes = new ObservableCollection<SystemTreeNodeViewModel>();
            _filterFactoryService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<ISystemTreeControlNodeFilterFactoryService>();
            _applicationEnvironmentService = ((ch.AlraBex.Lantaria.Service.IServiceProvider)PrismServiceProvider.Instance).GetService<IApplicationEnvironmentService>();

            // The view wraps RootNodes in a DispatcherList and sorts live with the comparer
            // current at that moment; later comparer changes are pushed in by the
            // ConfigurationNodeComparer setter.
            _applicationEnvironmentService.DispatcherInvoke(() =>
            {
                RootNodesCollectionView =
                    (ListCollectionView)CollectionViewSource.GetDefaultView(
                        new DispatcherList(RootNodes, _applicationEnvironmentService));
                RootNodesCollectionView.CustomSort = ConfigurationNodeComparer;
                RootNodesCollectionView.IsLiveSorting = true;
            });

            SearchCommand = new DelegateCommand(Search);
            CollapseCommand = new DelegateCommand(Collapse, CanCollapse);
            ExpandCommand = new DelegateCommand(Expand, CanExpand);
            ResetSelectedNodeCommand = new DelegateCommand(ResetSelectedNode);
            SearchPanelMode = ShowSearchPanelMode.Never;
            // Setting ConfigurationView runs RebuildNodeViewModels, so startup goes through the
            // same path as later changes.
            ConfigurationView = ConfigurationView.Hardware;
        }

        /// <summary>
        /// When the node itself is not displayed, the TreeSelectedNode setter overwrites
        /// ProjectSelectedNode with the chosen ancestor's node. Example: select C under B under A
        /// with only A shown; the tree selects A and ProjectSelectedNode becomes A. If no ancestor
        /// is shown and nothing was selected, the setter returns early and ProjectSelectedNode
        /// stays C.
        /// </summary>
        public void SetProjectSelectedNode(IConfigurationNode projectSelectedNode)
        {
            if (Equals(ProjectSelectedNode, projectSelectedNode))
            {
                return;
            }

            ProjectSelectedNode = projectSelectedNode;
            TreeSelectedNode = GetTreeNodeToSelect(projectSelectedNode);
        }

        /// <summary>
        /// The ShowRootNode setter does not rebuild by itself, so the rebuild is done here after
        /// its new value is stored.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(ShowRootNode))
            {
                RebuildNodeViewModels();
            }
        }

        /// <summary>
        /// Walks up through GetParent(ConfigurationView) until it reaches a node with a view model.
        /// It returns null for a null input or when no ancestor is displayed.
        /// </summary>
        private SystemTreeNodeViewModel GetTreeNodeToSelect(IConfigurationNode configurationNode)
        {
            if (configurationNode == null)
            {
                return null;
            }

            do
            {
                if (_viewModelsDictionary.TryGetValue(configurationNode, out SystemTreeNodeViewModel treeNodeToSelect))
                {
                    return treeNodeToSelect;
                }

                configurationNode = configurationNode.GetParent(ConfigurationView);

            } while (configurationNode != null);

            return null;
        }

        /// <summary>
        /// Clearing the dictionary first forces fresh view models, which loses expand state. The
        /// old tree selection is then replaced by one resolved again from ProjectSelectedNode.
        /// </summary>
        private void RebuildNodeViewModels()
        {
            _viewModelsDictionary.Clear();
            RootNodes.Clear();

            RefreshNodeViewModels();

            TreeSelectedNode = GetTreeNodeToSelect(ProjectSelectedNode);
        }

        /// <summary>
        /// With ShowRootNode the root itself, after filtering, is the top level; otherwise its
        /// children under the current view are. A null RootNode gives an empty list, which empties
        /// RootNodes through the diff.
        /// </summary>
        private void RefreshNodeViewModels()
        {
            IEnumerable<SystemTreeNodeViewModel> newNodeViewModels = ShowRootNode
                ? UpdateNodeViewModelsRecursively(RootNode)
                : RootNode?.GetChildren(ConfigurationView).SelectMany(UpdateNodeViewModelsRecursively).ToArray()
                  ?? Enumerable.Empty<SystemTreeNodeViewModel>();

            UpdateNodeViewModelsCollectionAndDictionary(newNodeViewModels, RootNodes, out _);
        }

        /// <summary>
        /// Toggles the search panel between Always and Never. Default, or any other value, throws.
        /// </summary>
        private void Search()
        {
            switch (SearchPanelMode)
            {
                case ShowSearchPanelMode.Default:
                    throw new InvalidOperationException();

                case ShowSearchPanelMode.Always:
                    SearchPanelMode = ShowSearchPanelMode.Never;
                    break;

                case ShowSearchPanelMode.Never:
                    SearchPanelMode = ShowSearchPanelMode.Always;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Collapse()
        {
            TreeSelectedNode?.Collapse();
        }

        /// <summary>
        /// The null-propagated count compares as false when nothing is selected or Children is
        /// null, so the command is disabled.
        /// </summary>
        private bool CanCollapse()
        {
            return TreeSelectedNode?.Children?.Count > 0;
        }

        private void Expand()
        {
            TreeSelectedNode?.Expand();
        }

        private bool CanExpand()
        {
            return TreeSelectedNode?.Children?.Count > 0;
        }

        private void OnSelectedNodeChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            CollapseCommand?.RaiseCanExecuteChanged();
            ExpandCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Uses the parameterless GetChildren, so the whole subtree is subscribed whatever the
        /// current ConfigurationView.
        /// </summary>
        private void RegisterChildrenEventsRecursively(IConfigurationNode node)
        {
            if (node == null)
            {
                return;
            }

            node.ChildrenCollectionChanged += OnChildrenCollectionChanged;

            node.GetChildren().ForEach(RegisterChildrenEventsRecursively);
        }

        /// <summary>
        /// Children are unsubscribed before the node itself, which mirrors
        /// RegisterChildrenEventsRecursively.
        /// </summary>
        private void UnregisterChildrenEventsRecursively(IConfigurationNode node)
        {
            if (node == null)
            {
                return;
            }

            node.GetChildren().ForEach(UnregisterChildrenEventsRecursively);

            node.ChildrenCollectionChanged -= OnChildrenCollectionChanged;
        }

        /// <summary>
        /// Keeps the subscriptions in step with added and removed subtrees, then refreshes the
        /// whole tree incrementally rather than rebuilding it. Any action other than Add or Remove,
        /// such as Reset, Replace or Move, throws before the refresh.
        /// </summary>
        private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<IConfigurationNode>().ForEach(RegisterChildrenEventsRecursively);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<IConfigurationNode>().ForEach(UnregisterChildrenEventsRecursively);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            RefreshNodeViewModels();
        }

        /// <summary>
        /// Depth-first. Each node that passes the type filter has its children built first, because
        /// whether the node is kept under TargetNodeSelector depends on whether any descendant was
        /// kept. An existing view model is reused; a new one enters the dictionary only when its
        /// parent's list, or RootNodes, is diffed.
        /// </summary>
        private IEnumerable<SystemTreeNodeViewModel> UpdateNodeViewModelsRecursively(IConfigurationNode node)
        {
            var nodeViewModels = new List<SystemTreeNodeViewModel>();

            GetHierarchicalFilteredNodes(node)
                .ForEach(filteredNode =>
                {
                    var childNodeViewModels = new List<SystemTreeNodeViewModel>();

                    filteredNode.GetChildren(ConfigurationView).ForEach(
                        c => childNodeViewModels.AddRange(UpdateNodeViewModelsRecursively(c)));

                    if (TargetNodeSelector == null
                        || TargetNodeSelector(filteredNode)
                        || childNodeViewModels.Any())
                    {
                        if (!_viewModelsDictionary.TryGetValue(filteredNode, out SystemTreeNodeViewModel nodeViewModel))
                        {
                            nodeViewModel = new SystemTreeNodeViewModel(filteredNode, ConfigurationNodeComparer);
                        }

                        nodeViewModels.Add(nodeViewModel);

                        UpdateNodeViewModelsCollectionAndDictionary(
                            childNodeViewModels, nodeViewModel.Children, out bool nodeAdded);

                        // Any added child, even on a reused view model, resets ExpandState to
                        // IsExpandedByDefault.
                        if (nodeAdded)
                        {
                            nodeViewModel.ExpandState = IsExpandedByDefault;
                        }
                    }
                });

            return nodeViewModels;
        }

        /// <summary>
        /// Diffs with Except, which compares view models and drops duplicates. Removed items take
        /// their whole subtree out of the dictionary, and added items are registered under their
        /// Node; nodeAdded reports whether anything was added.
        /// </summary>
        private void UpdateNodeViewModelsCollectionAndDictionary(
                IEnumerable<SystemTreeNodeViewModel> newNodeList, Collection<SystemTreeNodeViewModel> existingNodeList, out bool nodeAdded)
        {
            SystemTreeNodeViewModel[] nodesToRemove = existingNodeList.Except(newNodeList).ToArray();

            IEnumerable<SystemTreeNodeViewModel> nodesToAdd = newNodeList.Except(existingNodeList).ToArray();

            nodesToRemove.ForEach(c =>
            {
                existingNodeList.Remove(c);
                RemoveChildrenFromDictionaryRecursively(c.Node);
            });

            nodesToAdd.ForEach(c =>
            {
                existingNodeList.Add(c);
                _viewModelsDictionary.Add(c.Node, c);
            });

            nodeAdded = nodesToAdd.Any();
        }

        /// <summary>
        /// Removes the node and then recurses through its view model's children, so a removed
        /// branch leaves no entries behind.
        /// </summary>
        private void RemoveChildrenFromDictionaryRecursively(IConfigurationNode node)
        {
            SystemTreeNodeViewModel nodeViewModel = _viewModelsDictionary[node];

            _viewModelsDictionary.Remove(node);

            nodeViewModel.Children.Select(c => c.Node).ForEach(RemoveChildrenFromDictionaryRecursively);
        }

        /// <summary>
        /// Returns the node itself when it has one of the displayed types and the filter service
        /// does not hide it. Otherwise it returns the filtered descendants found below it under the
        /// current view, which lifts them past the skipped node. Example: with types {Device}, a
        /// folder holding two devices yields those two devices. A null node yields an empty list.
        /// </summary>
        private IEnumerable<IConfigurationNode> GetHierarchicalFilteredNodes(IConfigurationNode configurationNode)
        {
            var filteredList = new List<IConfigurationNode>();

            if (configurationNode != null)
            {
                if (DisplayedNodeTypes == null)
                {
                    filteredList.Add(configurationNode);
                }
                else
                {
                    if (DisplayedNodeTypes.Any(ant => configurationNode.Type.Is(ant))
                        && !_filterFactoryService.MustFilterConfigurationNode(configurationNode))
                    {
                        filteredList.Add(configurationNode);
                    }
                    else
                    {
                        filteredList.AddRange(configurationNode.GetChildren(ConfigurationView).SelectMany(GetHierarchicalFilteredNodes));
                    }
                }
            }

            return filteredList;
        }

        /// <summary>
        /// Going through the TreeSelectedNode setter also clears ProjectSelectedNode and refreshes
        /// command availability.
        /// </summary>
        private void ResetSelectedNode()
        {
            TreeSelectedNode = null;
        }
    }
}
