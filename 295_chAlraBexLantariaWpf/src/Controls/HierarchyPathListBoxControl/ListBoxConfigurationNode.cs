/*
 * Wraps one configuration node for list display and keeps HierarchyPath, the node's hierarchy text
 * under ConfigurationView, up to date. UpdateHierarchyPath rebuilds the text, stores the nodes
 * that make up the hierarchy and subscribes weakly to their PropertyChanged. A Description change
 * on any of those nodes, or a new ConfigurationView, recomputes the path and renews the
 * subscriptions. Dispose removes the subscriptions, and the list view model calls it whenever a
 * wrapper is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Wpf.Controls.HierarchyPathListBoxControl;

public class ListBoxConfigurationNode : Bindable, IDisposable
{
    /// <summary>
    /// Holds the nodes returned by the last GetStringHierarchy call, so the same handlers can be
    /// removed before the next recompute or on Dispose.
    /// </summary>
    private IEnumerable<IConfigurationNode>? _hierarchyConfigurationNodes;
    public IConfigurationNode ConfigurationNode { get; }

    public ConfigurationView ConfigurationView
    {
        get { return GetValue<ConfigurationView>(); }
        set { SetValue(value); }
    }

    public string HierarchyPath
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public ListBoxConfigurationNode(IConfigurationNode configurationNode, ConfigurationView configurationView)
    {
        // ConfigurationNode is assigned before ConfigurationView because UpdateHierarchyPath reads
        // it.
        ConfigurationNode = configurationNode ?? throw new ArgumentNullException(nameof(configurationNode));
        ConfigurationView = configurationView;

        UpdateHierarchyPath();
    }

    public void Dispose()
    {
        UnregisterConfigurationNodesEvent();
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(ConfigurationView))
        {
            UpdateHierarchyPath();
        }
    }

    private void UpdateHierarchyPath()
    {
        // Unsubscribing first drops handlers on nodes that may have left the path, so this wrapper
        // never subscribes twice to the same node.
        UnregisterConfigurationNodesEvent();

        if (ConfigurationView == null || ConfigurationNode == null)
        {
            HierarchyPath = string.Empty;
        }
        else
        {
            // The flags keep the root and the node itself in the text and order it from bottom to
            // top. The out argument receives the nodes whose changes should refresh the path.
            HierarchyPath = ConfigurationNode.GetStringHierarchy(ConfigurationView, excludeRoot: false, excludeNode: false, bottomToTop: true, out _hierarchyConfigurationNodes);
            RegisterConfigurationNodesEvent();
        }
    }

    private void RegisterConfigurationNodesEvent()
    {
        _hierarchyConfigurationNodes?.ForEach(configurationNode =>
                                              {
                                                  WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(configurationNode, "PropertyChanged", OnConfigurationNodePropertyChanged);
                                              });
    }

    private void UnregisterConfigurationNodesEvent()
    {
        _hierarchyConfigurationNodes?.ForEach(configurationNode =>
                                              {
                                                  WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(configurationNode, "PropertyChanged", OnConfigurationNodePropertyChanged);
                                              });
    }

    private void OnConfigurationNodePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only Description changes affect the text, so all other property changes are ignored.
        if (e.PropertyName == nameof(IConfigurationNode.Description))
        {
            UpdateHierarchyPath();
        }
    }
}
