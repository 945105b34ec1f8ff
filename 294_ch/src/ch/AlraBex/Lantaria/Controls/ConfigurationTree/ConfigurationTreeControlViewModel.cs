using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Controls.ConfigurationTree
{
  public class ConfigurationTreeControlViewModel
  {
    private ConfigurationTreeModel _model;
    private string _treeFilterText;
    private string _gridFilterText;
    private bool _showSystemData;
    private bool _showGridFilter;

    /// <summary>
    ///   Occurs when the ConfigurationRootNode of the ConfigurationTreeModel changed.
    /// </summary>
    public event EventHandler<ConfigurationTreeModel, EventArgs> ConfigurationRootNodeChanged;

    /// <summary>
    ///   Forwards events from the <see cref="ConfigurationTreeModel.ConfigurationNodeSelectionChanged"/> event.
    /// </summary>
    public event EventHandler<ConfigurationTreeModel, ConfigurationTreeModelNodeSelectionChangedEventArgs>
      ConfigurationNodeSelectionChanged;

    /// <summary>
    ///   Occurs when the <see cref="Model"/> changed.
    /// </summary>
    public event EventHandler ModelChanged;

    /// <summary>
    ///   Occurs after the filter text changed.
    /// </summary>
    public event EventHandler<string> TreeFilterTextChanged;

    /// <summary>
    ///   Occurs after the grid filter text changed.
    /// </summary>
    public event EventHandler<string> GridFilterTextChanged;

    /// <summary>
    ///   Occurs after the show grid filter flag changed.
    /// </summary>
    public event EventHandler ShowGridFilterChanged;

    /// <summary>
    ///   Occurs after the show system data flag changed.
    /// </summary>
    public event EventHandler ShowSystemDataChanged;

    /// <summary>
    ///   Occurs after the double click on an entity grid item changed.
    /// </summary>
    public event EventHandler<ConfigurationTreeControlViewModel, EntityNodeDoubleClickedEventArgs> DataEntityNodeDoubleClicked;

    /// <summary>
    ///   Gets or sets the <see cref="ConfigurationTreeModel" />.
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public ConfigurationTreeModel Model
    {
      get
      {
        return _model;
      }

      // Detaches the old model's handlers before swapping, so a replaced model can no longer raise
      // events through this view model. ModelChanged fires after the new value is stored but
      // before its events are attached.
      set
      {
        // Runs while _model still holds the old instance, because UnregisterModelEvents reads
        // Model.
        if (_model != null)
        {
          UnregisterModelEvents();
        }
        
        _model = value;
        ModelChanged?.Invoke( this, null );

        if (_model != null)
        {
          RegisterModelEvents();
        }
      }
    }

    /// <summary>
    ///   Gets the ids of the highlighted entities.
    /// </summary>
    [NotNull]
    public List<Guid> HighlightedEntityIds { get; } = new List<Guid>();

    /// <summary>
    ///   Gets the <see cref="ConfigurationTreeRootNode" /> of the view model.
    /// </summary>
    [CanBeNull]
    public ConfigurationTreeRootNode RootNode { get; }

    /// <summary>
    ///   Gets a value indicating whether the view model has data entities.
    /// </summary>
    public bool HasDataEntities
    {
      get
      {
        if (RootNode == null)
        {
          return false;
        }

        return (from node in RootNode.Children from entity in node.Entities select entity).Any();
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether the <see cref="Model"/> is being updated internally.
    /// </summary>
    public bool InternalUpdate { get; set; }

    /// <summary>
    ///   Gets or sets the currently selected <see cref="ConfigurationTreeNode" />s.
    /// </summary>
    public IEnumerable<ConfigurationTreeNode> SelectedConfigurationTreeNodes { get; set; }

    /// <summary>
    ///   Gets the <see cref="IConfigurationNode" />s of the <see cref="SelectedConfigurationTreeNodes"/>.
    /// </summary>
    public IEnumerable<IConfigurationNode> SelectedConfigurationNodes { get; set; }

    /// <summary>
    ///   Gets the <see cref="ILantariaEntity" />s of the <see cref="SelectedConfigurationNodes"/>.
    /// </summary>
    public IEnumerable<ILantariaEntity> SelectedEntities { get; set; }

    /// <summary>
    ///   Gets or sets the text which is used for filtering the configuration tree.
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public string TreeFilterText
    {
      get
      {
        return _treeFilterText; ;
      }

      set
      {
        // Null and equal values are ignored, so TreeFilterTextChanged fires only on an actual
        // change. The comparison is ordinal and case-sensitive.
        if (( value == null && _treeFilterText == null ) ||
            ( value != null && value.Equals( _treeFilterText ) ))
        {
          return;
        }

        _treeFilterText = value;
        TreeFilterTextChanged?.Invoke( this, value );
      }
    }

    /// <summary>
    ///   Gets or sets the text which is used for filtering the <see cref="EntityItems"/>.
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public string GridFilterText
    {
      get
      {
        return _gridFilterText;
      }

      set
      {
        // Same guard as TreeFilterText, so setting the same text twice raises
        // GridFilterTextChanged only once.
        if ((value == null && _gridFilterText == null) ||
            (value != null && value.Equals( _gridFilterText )))
        {
          return;
        }

        _gridFilterText = value;
        GridFilterTextChanged?.Invoke( this, value );
      }
    }

    /// <summary>
    ///   Gets or sets the count of tree filter matches which were found when the filter was applied.
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public int? FilterMatchesCount { get; set; }

    /// <summary>
    ///   Gets or sets a value indicating whether to show system data (sensor, digital, ...) or not.
    /// </summary>
    public bool ShowSystemData
    {
      get
      {
        return _showSystemData;
      }

      // No equality check here, so ShowSystemDataChanged fires on every assignment, even when the
      // value is unchanged.
      set
      {
        _showSystemData = value;
        ShowSystemDataChanged?.Invoke( this, null );
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether the grid filter should be shown or not.
    /// </summary>
    public bool ShowGridFilter
    {
      get
      {
        return _showGridFilter;
      }

      set
      {
        if ( value == _showGridFilter )
        {
          return;
        }

        _showGridFilter = value;
        ShowGridFilterChanged?.Invoke( this, null );

        // Hiding the grid filter clears its text, so a filter that is no longer visible stops
        // narrowing the grid. This raises GridFilterTextChanged after ShowGridFilterChanged.
        if (!_showGridFilter)
        {
          GridFilterText = string.Empty;
        }
      }
    }

    /// <summary>
    ///   Gets the <see cref="ConfigurationView"/> of the <see cref="ConfigurationTreeModel"/>.
    /// </summary>
    [CanBeNull]
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public ConfigurationView View => Model?.ConfigurationView;

    /// <summary>
    ///   Gets the <see cref="BindingList{T}" /> of the <see cref="EntityGroupGridItem" />s.
    /// </summary>
    public BindingList<EntityGroupGridItem> EntityItems { get; }

    public ConfigurationTreeControlViewModel()
    {
      EntityItems = new BindingList<EntityGroupGridItem>();
      RootNode = new ConfigurationTreeRootNode();

      SelectedConfigurationTreeNodes = Enumerable.Empty<ConfigurationTreeNode>();
      // Built from the empty sequence, so it starts empty. The query is deferred and stays bound
      // to that empty sequence even after SelectedConfigurationTreeNodes is reassigned.
      SelectedConfigurationNodes = SelectedConfigurationTreeNodes.Select( n => n.ConfigurationNode );
    }

    /// <summary>
    ///   Sets the <see cref="Model"/> of the <see cref="ConfigurationTreeControlViewModel"/>.
    /// </summary>
    public void SetModel([NotNull] ConfigurationTreeModel configurationTreeModel)
    {
      Model = configurationTreeModel;
    }

    /// <summary>
    ///   Clears the <see cref="EntityItems"/>.
    /// </summary>
    public void ClearEntityItems()
    {
      // Items are disposed before they are removed, because Clear would drop the references
      // without releasing them.
      EntityItems.ForEach(dei => dei.Dispose());
      EntityItems.Clear();
    }

    /// <summary>
    ///   Updates the entities of the grid.
    /// </summary>
    public IEnumerable<IGrouping<string, ILantariaEntity>> UpdateEntityList()
    {
      // The grid is emptied first, so a null return leaves it empty rather than showing the
      // previous selection's items.
      ClearEntityItems();

      IEnumerable<ILantariaEntity> entities = null;

      if (SelectedConfigurationTreeNodes != null)
      {
        if (ShowSystemData)
        {
          entities = SelectedConfigurationTreeNodes
            .SelectMany( n => n.Entities )
            .Where( d => d.IsEntityActive );
        }
        else
        {
          // Without ShowSystemData, entities in the System and Transient domains are dropped along
          // with inactive ones.
          const DataDomain ddSystem = DataDomain.System;
          const DataDomain ddTransient = DataDomain.Temporary;

          entities = SelectedConfigurationTreeNodes
            .SelectMany( n => n.Entities )
            .Where( d => d.IsEntityActive && d.DataDomain != ddSystem && d.DataDomain != ddTransient );
        }
      }

      // Returns null when nothing is selected, SelectedConfigurationTreeNodes is null, or no
      // active entity remains. Callers must handle null instead of an empty sequence.
      if (entities == null || !entities.Any())
      {
        return null;
      }

      // The same entity reached through several selected nodes is counted once. Only configuration
      // nodes that are not direct-waveform entities and not hidden in View are kept. This query is
      // deferred, so the returned groups are evaluated again on each enumeration.
      var entityGroups = from de in entities.Distinct()
                         where de is IConfigurationNode m && !( m is IDirectWaveformDataEntity ) && !m.IsHidden( View )
                         group de by de.EntityName;

      foreach (var entityGroup in entityGroups)
      {
        // Entities with the same name but different data types become separate rows. For example,
        // a name shared by two data types yields two grid items.
        var dtGroups = from de in entityGroup
                       group de by de.DataType;

        foreach (var dtGroup in dtGroups)
        {
          // A row is highlighted if any one of its entity ids appears in HighlightedEntityIds.
          var highlighted = dtGroup.Select(de => ((IConfigurationNode)de).Id).Intersect(HighlightedEntityIds).Any();

          var egi = new EntityGroupGridItem(dtGroup)
                    {
                      IsHighlighted = highlighted
                    };

          EntityItems.Add( egi );
        }
      }

      // Returns groups by name only, not the per-data-type rows added to EntityItems.
      return entityGroups;
    }

    /// <summary>
    ///   Updates the <see cref="RootNode"/> with the sensor model.
    /// </summary>
    public void UpdateConfiguration()
    {
      // The tree is rebuilt from scratch, so old entity rows are cleared too. They may refer to
      // nodes that no longer exist.
      RootNode.Clear();
      ClearEntityItems();

      if (Model != null)
      {
        // Every node passes the predicate. Expansion comes from
        // GetDefaultConfigurationTreeNodeExpandedState, and the current filter text and
        // ShowSystemData are applied at build time.
        RootNode.AddChild( ConfigurationTreeNode.CreateNode( Model.ConfigurationRootNode,
                                                             Model.ConfigurationView,
                                                             TreeFilterText,
                                                             ShowSystemData,
                                                             true,
                                                             GetDefaultConfigurationTreeNodeExpandedState,
                                                             _ => true,
                                                             Model.HiddenConfigurationNodeTypes,
                                                             Model.NodeTypesForView ));
      }
    }

    /// <summary>
    ///   Clears the rootNode, entityNode, selected entities and highlighted entities.
    /// </summary>
    public void HandleClear()
    {
      TreeFilterText = string.Empty;
      RootNode.Clear();
      ClearEntityItems();
      HighlightedEntityIds.Clear();

      // Set to null, not empty, so UpdateEntityList returns null and UpdateSelectionState pushes
      // null to the model.
      SelectedConfigurationTreeNodes = null;

      if (Model != null)
      {
        // The model gets new empty lists, so its selection is cleared along with the tree.
        Model.SelectedConfigurationNodes = new List<IConfigurationNode>();
        Model.SelectedEntities = new List<IDataEntity>();
      }
    }

    /// <summary>
    ///   Updates the selection states on the tree nodes.
    /// </summary>
    public void UpdateSelectionState()
    {
      if (RootNode == null)
      {
        return;
      }

      List<ConfigurationTreeNode> selectedNodes = null;

      if ( SelectedConfigurationTreeNodes != null )
      {
        // Copied once into a list, so the recursive Contains calls do not enumerate the source
        // again for every node.
        selectedNodes = SelectedConfigurationTreeNodes.ToList();

        foreach ( var node in RootNode.Children )
        {
          UpdateSelectionState( node, selectedNodes );

        }
      }

      if (Model != null)
      {
        // Null when SelectedConfigurationTreeNodes is null, so the model then sees no selection
        // rather than an empty one.
        Model.SelectedConfigurationNodes = selectedNodes?.Select( n => n.ConfigurationNode );
      }
    }

    /// <summary>
    ///   Updates the selection states on the tree nodes.
    /// </summary>
    public static void UpdateSelectionState( ConfigurationTreeNode node, List<ConfigurationTreeNode> selectedNodes )
    {
        // A node is checked only if it is itself in the list. Children are not checked just
        // because their parent is selected.
        node.Checked = selectedNodes.Contains( node );

      foreach ( var childNode in node.Children )
      {
        UpdateSelectionState( childNode, selectedNodes );
      }
    }

    /// <summary>
    ///   Notifies <see cref="DataEntityNodeDoubleClicked"/> event.
    /// </summary>
    public void NotifyEntityNodeDoubleClicked( IEnumerable<ILantariaEntity> entities )
    {
      DataEntityNodeDoubleClicked?.Invoke( this, new EntityNodeDoubleClickedEventArgs( entities ) );
    }

    /// <summary>
    ///   Applies the filter text on the tree nodes.
    /// </summary>
    public void ApplyFilterTextOnTreeNodes()
    {
      foreach (var configurationTreeNode in RootNode.Children)
      {
        configurationTreeNode.FilterText = TreeFilterText;
      }

      // Null means no filter is active. A non-empty filter sums matches from visible top-level
      // nodes only, so hidden branches add zero.
      FilterMatchesCount = string.IsNullOrEmpty( TreeFilterText )
                             ? default(int?)
                             : RootNode.Children.Where( n => n.Visible ).Sum( n => n.FilterMatchesCount );
    }

    /// <summary>
    ///   Registers on the model events.
    /// </summary>
    private void RegisterModelEvents()
    {
      // The guard allows a call before any model is assigned, which leaves nothing to attach.
      if (Model == null)
      {
        return;
      }

      Model.ConfigurationRootNodeChanged += OnModelConfigurationRootNodeChanged;
      Model.ConfigurationNodeSelectionChanged += OnModelConfigurationNodeSelectionChanged;
    }

    /// <summary>
    ///   Unregister from model events.
    /// </summary>
    internal void UnregisterModelEvents()
    {
      if (Model == null)
      {
        return;
      }

      Model.ConfigurationRootNodeChanged -= OnModelConfigurationRootNodeChanged;
      Model.ConfigurationNodeSelectionChanged -= OnModelConfigurationNodeSelectionChanged;
    }

    /// <summary>
    ///   Determines whether the <see cref="ConfigurationTreeNode" /> should be expanded by default.
    /// </summary>
    private bool GetDefaultConfigurationTreeNodeExpandedState( IConfigurationNode configurationNode )
    {
      // By default, only expand the root, facility and machine train nodes.
      return configurationNode.Type.Is( ConfigurationNodeTypeProvider.RootConfiguration ) ||
             configurationNode.Type.Equals( ConfigurationNodeTypeProvider.Facility ) ||
             configurationNode.Type.Equals( ConfigurationNodeTypeProvider.MachineTrain );
    }

    /// <summary>
    ///   Handles the model configuration root node changed event.
    /// </summary>
    private void OnModelConfigurationRootNodeChanged(ConfigurationTreeModel model, EventArgs args)
    {
      // Re-raised with the model as sender, not this view model.
      ConfigurationRootNodeChanged?.Invoke( model, args );
    }

    /// <summary>
    ///   Handles the model configuration node selection changed event.
    /// </summary>
    private void OnModelConfigurationNodeSelectionChanged(ConfigurationTreeModel model, ConfigurationTreeModelNodeSelectionChangedEventArgs args)
    {
      ConfigurationNodeSelectionChanged?.Invoke( model, args );
    }
  }
}
