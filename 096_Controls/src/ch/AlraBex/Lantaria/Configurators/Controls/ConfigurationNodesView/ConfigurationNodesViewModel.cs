/*
 * Backs the nodes view. It wraps the supplied node collection in a DispatcherList and builds a
 * ListCollectionView over it on the dispatcher. That view is kept sorted by
 * ConfigurationNodeComparer and filtered by DisplayedNodeTypes, with live sorting and filtering
 * on. HasNodes and DisplayAddFirstButton are derived from the filtered view, so HasNodes is
 * re-raised whenever the source collection reports a change or the filter list changes. The
 * view-building steps run only when SetValue reports that a value actually changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Collections;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ConfigurationNodesView
{
    public class ConfigurationNodesViewModel: LantariaViewModel
    {
        /// <summary>
        /// Resolved once in the constructor; the collection and comparer setters use it to run view
        /// work on the dispatcher.
        /// </summary>
        private readonly IApplicationEnvironmentService _applicationEnvironmentService;
        
        public ObservableCollection<IConfigurationNode> ConfigurationNodeCollection
        {
            get => GetValue<ObservableCollection<IConfigurationNode>>();
            set
            {
                if (SetValue(value))
                {
                    // Creating the view and applying its sort and filter settings all happen
                    // inside this dispatcher call, not on the thread that set the property.
                    _applicationEnvironmentService.DispatcherInvoke(() =>
                        {
                            // Each new collection gets a fresh DispatcherList wrapper, and the
                            // default view is taken from that wrapper rather than from the
                            // collection itself.
                            var observableCollection = new DispatcherList(ConfigurationNodeCollection, _applicationEnvironmentService);

                            ConfigurationNodeCollectionView =
                                (ListCollectionView) CollectionViewSource.GetDefaultView(observableCollection);
                            // Applies whatever comparer is stored at this moment; a comparer that
                            // arrives later is applied by its own setter.
                            ConfigurationNodeCollectionView.CustomSort = ConfigurationNodeComparer;
                            ConfigurationNodeCollectionView.Filter = FilterNodes;
                            ConfigurationNodeCollectionView.IsLiveSorting = true;
                            ConfigurationNodeCollectionView.IsLiveFiltering = true;
                        }
                    );
                }
            }
        }

        public ListCollectionView? ConfigurationNodeCollectionView
        {
            get => GetValue<ListCollectionView>();
            set => SetValue(value);
        }

        /// <summary>
        /// Counts only nodes that pass FilterNodes, because IsEmpty is read from the filtered view;
        /// with no view yet, the null compared with false yields false.
        /// </summary>
        [DependsOnProperty(nameof(ConfigurationNodeCollectionView))]
        public bool HasNodes => ConfigurationNodeCollectionView?.IsEmpty == false;

        /// <summary>
        /// Example: with an AddItemCommand set and every node filtered out, HasNodes is false and
        /// this is true.
        /// </summary>
        [DependsOnProperty(nameof(HasNodes))]
        [DependsOnProperty(nameof(AddItemCommand))]
        public bool DisplayAddFirstButton => AddItemCommand != null && !HasNodes;
        
        public AsyncDelegateCommand<IConfigurationNode> AddItemCommand
        {
            get => GetValue<AsyncDelegateCommand<IConfigurationNode>>();
            set => SetValue(value);
        }
        
        public AsyncDelegateCommand<IConfigurationNode> OpenItemCommand
        {
            get => GetValue<AsyncDelegateCommand<IConfigurationNode>>();
            set => SetValue(value);
        }
                
        public IComparer ConfigurationNodeComparer
        {
            get => GetValue<IComparer>();
            set
            {
                if (SetValue(value))
                {
                    // If no view exists yet, nothing is applied here; the collection setter picks
                    // up the stored comparer when it builds the view.
                    _applicationEnvironmentService.DispatcherInvoke(() =>
                    {
                        if (ConfigurationNodeCollectionView is not null)
                        {
                            ConfigurationNodeCollectionView!.CustomSort = ConfigurationNodeComparer;
                        }
                    });
                }
            }
        }

        public string? Message
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public Visibility DisplayMessage
        {
            get => GetValue<Visibility>();
            set => SetValue(value);
        }
        
        public IEnumerable<ConfigurationNodeType>? DisplayedNodeTypes
        {
            get => GetValue<IEnumerable<ConfigurationNodeType>?>();
            set
            {
                // A filter change can turn a non-empty view empty or back again, so the view is
                // refreshed and HasNodes is raised explicitly.
                if (SetValue(value))
                {
                    ConfigurationNodeCollectionView?.Refresh();
                    RaisePropertyChanged(nameof(HasNodes));
                }
            }
        }
        
        public ConfigurationNodesViewModel()
        {
            // Taken from the global provider; every collection and comparer setter relies on this
            // service.
            _applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
        }
        
        /// <summary>
        /// Moves the CollectionChanged subscription from the previous collection to the new one, so
        /// adds and removes in the current source re-raise HasNodes and the old collection no
        /// longer does.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(ConfigurationNodeCollection))
            {
                if (previousValue is INotifyCollectionChanged previousOc)
                {
                    previousOc.CollectionChanged -= OnCollectionViewCollectionChanged;
                }
                if (newValue is INotifyCollectionChanged newOc)
                {
                    newOc.CollectionChanged += OnCollectionViewCollectionChanged;
                }
            }
        }

        /// <summary>
        /// Example: with DisplayedNodeTypes holding one type A, a node whose Type.Is(A) returns
        /// true is kept and every other node is hidden; null keeps all nodes, while an empty list
        /// hides all of them because Any finds no match.
        /// </summary>
        private bool FilterNodes(object obj)
        {
            // Any item in the view that is not an IConfigurationNode makes filtering throw.
            if (obj is not IConfigurationNode configurationNode)
            {
                throw new InvalidOperationException("Object must implement IConfigurationNode.");
            }
            
            return DisplayedNodeTypes is null || DisplayedNodeTypes.Any(e => configurationNode.Type.Is(e));
        }
        
        private void OnCollectionViewCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(HasNodes));
        }
    }
}
