/*
 * Maintains ListBoxConfigurationNodes, a list of ListBoxConfigurationNode wrappers that mirrors
 * the ConfigurationNodes collection, so each node can be shown with its hierarchy path under the
 * current ConfigurationView. Assigning ConfigurationNodes moves the CollectionChanged subscription
 * from the old collection to the new one and rebuilds the wrapper list. Later collection events
 * add or remove wrappers through the application environment service's dispatcher. Changing
 * ConfigurationView pushes the view into every existing wrapper. SelectedBoxConfigurationNode and
 * SelectedConfigurationNode keep each other in step when a non-null value is set, and wrappers are
 * disposed whenever they are removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Controls.HierarchyPathListBoxControl;

public class HierarchyPathListBoxControlViewModel : LantariaViewModel
{
    /// <summary>
    /// Resolved once in the constructor and used to run collection updates through
    /// DispatcherInvoke.
    /// </summary>
    private readonly IApplicationEnvironmentService _applicationEnvironmentService;

    public DelegateCommand AddNodeCommand
    {
        get { return GetValue<DelegateCommand>(); }
        set { SetValue(value); }
    }

    public DelegateCommand RemoveNodeCommand
    {
        get { return GetValue<DelegateCommand>(); }
        set { SetValue(value); }
    }

    public LantariaObservableCollection<IConfigurationNode>? ConfigurationNodes
    {
        get { return GetValue<LantariaObservableCollection<IConfigurationNode>?>(); }
        set { SetValue(value); }
    }

    public ObservableCollection<ListBoxConfigurationNode> ListBoxConfigurationNodes
    {
        get { return GetValue<ObservableCollection<ListBoxConfigurationNode>>(); }
        set { SetValue(value); }
    }

    public ListBoxConfigurationNode? SelectedBoxConfigurationNode
    {
        get { return GetValue<ListBoxConfigurationNode?>(); }
        set { SetValue(value); }
    }

    public ConfigurationView? ConfigurationView
    {
        get { return GetValue<ConfigurationView?>(); }
        set { SetValue(value); }
    }

    [DependsOnProperty(nameof(SelectedBoxConfigurationNode))]
    public IConfigurationNode? SelectedConfigurationNode
    {
        get { return GetValue<IConfigurationNode?>(); }
        set { SetValue(value); }
    }

    public HierarchyPathListBoxControlViewModel()
    {
        _applicationEnvironmentService = PrismServiceProvider.Instance.GetService<IApplicationEnvironmentService>();
        ListBoxConfigurationNodes = [];
    }

    /// <summary>
    /// Runs after a property value is stored and reacts only to the four properties that need
    /// follow-up work.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case nameof(ConfigurationNodes):

                HandleConfigurationNodeChanged(previousValue as LantariaObservableCollection<IConfigurationNode>, newValue as LantariaObservableCollection<IConfigurationNode>);
                break;
            case nameof(ConfigurationView):
                // A null view is not pushed into the wrappers, so they keep their previous view.
                if (newValue is ConfigurationView configurationView)
                {
                    foreach (var listBoxConfigurationNode in ListBoxConfigurationNodes)
                    {
                        listBoxConfigurationNode.ConfigurationView = configurationView;
                    }
                }

                break;
            case nameof(SelectedBoxConfigurationNode):
                // Null selections are not propagated, so clearing one selection leaves the other
                // as it was.
                if (newValue != null)
                {
                    SelectedConfigurationNode = SelectedBoxConfigurationNode?.ConfigurationNode;
                }

                break;
            case nameof(SelectedConfigurationNode):

                if (newValue != null)
                {
                    // Finds the wrapper whose ConfigurationNode equals the new value; if no
                    // wrapper matches, SelectedBoxConfigurationNode becomes null.
                    SetSelectedListBoxConfigurationNode(newValue as IConfigurationNode);
                }

                break;
        }
    }

    /// <summary>
    /// Unhooking the old collection first stops its later changes from reaching this list.
    /// ClearAndPopulateListBoxConfigurationNodeList then reads ConfigurationNodes, which already
    /// holds the new collection because this runs after the value is set.
    /// </summary>
    private void HandleConfigurationNodeChanged(LantariaObservableCollection<IConfigurationNode>? oldCollection, LantariaObservableCollection<IConfigurationNode>? newCollection)
    {
        if (oldCollection != null)
        {
            oldCollection.CollectionChanged -= OnCollectionChanged;

            foreach (ListBoxConfigurationNode listBoxConfigurationNode in ListBoxConfigurationNodes)
            {
                listBoxConfigurationNode.Dispose();
            }
        }

        if (newCollection != null)
        {
            newCollection.CollectionChanged += OnCollectionChanged;
        }

        ClearAndPopulateListBoxConfigurationNodeList();
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Each action maps to wrapper edits. For example, a Replace of node A by node B removes
        // A's wrapper and appends a new wrapper for B at the end of the list.
        _applicationEnvironmentService.DispatcherInvoke(() =>
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (IConfigurationNode configurationNode in e.NewItems!)
                    {
                        AddNode(configurationNode);
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (IConfigurationNode configurationNode in e.OldItems!)
                    {
                        RemoveNode(configurationNode);
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (IConfigurationNode configurationNode in e.OldItems!)
                    {
                        RemoveNode(configurationNode);
                    }

                    foreach (IConfigurationNode configurationNode in e.NewItems!)
                    {
                        AddNode(configurationNode);
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:

                    RemoveAllNodes();
                    break;
                // A move does not change which nodes exist, so the wrapper list is left untouched.
                case NotifyCollectionChangedAction.Move:
                    break;
                default:
                    // Any other action value raises ArgumentOutOfRangeException inside the
                    // dispatched delegate.
                    throw new ArgumentOutOfRangeException();
            }
        });

        // Raised once per collection event so that bound controls query RemoveNodeCommand's
        // CanExecute again.
        RemoveNodeCommand.RaiseCanExecuteChanged();
    }

    private void SetSelectedListBoxConfigurationNode(IConfigurationNode? configurationNode)
    {
        SelectedBoxConfigurationNode = ListBoxConfigurationNodes.FirstOrDefault(x => x.ConfigurationNode.Equals(configurationNode));
    }

    private void AddNode(IConfigurationNode configurationNode)
    {
        // New wrappers take the current ConfigurationView; later view changes reach them through
        // the ConfigurationView case in HandleAfterNewValueSet.
        ListBoxConfigurationNodes.Add(new ListBoxConfigurationNode(configurationNode, ConfigurationView!));
    }

    private void ClearAndPopulateListBoxConfigurationNodeList()
    {
        if (ConfigurationNodes != null)
        {
            RemoveAllNodes();
            AddMachineryConfigurationNodes();
        }
    }

    private void RemoveNode(IConfigurationNode machineryConfigurationNode)
    {
        // First throws InvalidOperationException when no wrapper matches, so every node removed
        // here must already have a wrapper in the list.
        RemoveListBoxConfigurationNode(ListBoxConfigurationNodes.First(x => x.ConfigurationNode.Equals(machineryConfigurationNode)));
    }

    private void RemoveAllNodes()
    {
        // ToList takes a snapshot because RemoveListBoxConfigurationNode removes items from the
        // collection being iterated.
        foreach (ListBoxConfigurationNode machineryConfigurationNode in ListBoxConfigurationNodes.ToList())
        {
            RemoveListBoxConfigurationNode(machineryConfigurationNode);
        }
    }

    private void RemoveListBoxConfigurationNode(ListBoxConfigurationNode node)
    {
        // Disposing before removal ends the wrapper's PropertyChanged subscriptions on its
        // hierarchy nodes.
        node.Dispose();
        ListBoxConfigurationNodes.Remove(node);
    }

    private void AddMachineryConfigurationNodes()
    {
        // Called only after the null check in ClearAndPopulateListBoxConfigurationNodeList, so
        // ConfigurationNodes is non-null here; wrappers are added in the collection's order.
        foreach (IConfigurationNode configurationNode in ConfigurationNodes!)
        {
            ListBoxConfigurationNodes.Add(new ListBoxConfigurationNode(configurationNode, ConfigurationView!));
        }
    }
}
