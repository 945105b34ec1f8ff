/*
 * Shows a tree list of the accepted data entities with one row for each stored analysis parameter
 * item whose definition is accepted, and lets the user add, edit, remove, freeze and bulk-save new
 * values for them. Setting AcceptedAnalysisParameterDefinitions or AcceptedDataEntities clears and
 * rebuilds the rows. Rows are indexed twice: by (configuration node Id, definition Id) in
 * _analysisParameterItemsNode, and by entity identifier in _masterDictionary. SetNewValues fills
 * each row's new-value combo from incoming data items. Changes made through the toolbar only go to
 * the provider. The rows are updated later, when the provider's AnalysisParameterItemChanged event
 * reaches OnAnalysisParameterItemChanged, which is marshalled to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;
using AnalysisParameterResources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.AnalysisParameter.Resources.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon;

public class AnalysisParameterDialog : LantariaDialogFormBase
{
    /// <summary>
    /// Shared by every dialog instance; used for errors caught in event handlers and for warnings
    /// about items whose entity is not accepted.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("AnalysisParameterDialog");

    /// <summary>
    /// Subscribed to in the constructor and unsubscribed in Dispose; all loads, saves and deletes
    /// go through it.
    /// </summary>
    private readonly IAnalysisParametersProvider _analysisParametersProvider;

    /// <summary>
    /// Created only in the AcceptedAnalysisParameterDefinitions setter, so the Add and Edit
    /// handlers expect that setter to have run first; a later set replaces the editor with a new
    /// one.
    /// </summary>
    private AnalysisParameterForm _editor;

    private NCommandBarsManager _commandBarsManager;

    /// <summary>
    /// Bound by position to the columns built in InitializeComponent; see InitializeColumns for the
    /// index each one takes.
    /// </summary>
    private NTreeListColumn _colHierarchy;
    private NTreeListColumn _colProcessingBlock;
    private NTreeListColumn _colMachineUnit;
    private NTreeListColumn _colPoint;
    private NTreeListColumn _colDataEntity;
    private NTreeListColumn _colCurrentRefValue;
    private NTreeListColumn _colNewRefValue;
    private NTreeListColumn _colDisplayedValue;
    private NTreeListColumn _colFreeze;

    private NCommand _cmdAdd;
    private NCommand _cmdEdit;
    private NCommand _cmdRemove;
    private NCommand _cmdSetNewValues;
    private NCommand _cmdSetNewValuesForAllItems;
    private NCommand _cmdSetNewValuesForSelectedItems;
    private NCommand _cmdSetNewValuesForFreezedItems;
    /// <summary>
    /// Placed on viewToolBar; choosing an entry rebuilds the tree through
    /// OnDisplayAllOrCurrentCommandClick.
    /// </summary>
    private NComboBoxCommand _cmdShowOnlyCurrentComboBox;

    // Tuple <configuration node Id, Definition Id>
    private readonly Dictionary<Tuple<Guid, Guid>, NTreeListNode> _analysisParameterItemsNode = new();

    // key : data entity, value : tree list node associated with data entity
    private readonly Dictionary<ILantariaDataEntityIdentifier, Dictionary<NTreeListNode, List<ILantariaDataItem>>>
        _masterDictionary = new();

    // this string is shown in the new value column when no new value is available.
    // typical message is "No feasible value at the moment".
    public string ZeroNewValuesMessage { get; set; }

    /// <summary>
    /// Starts as an empty list, so no row is created until the caller supplies at least one
    /// definition.
    /// </summary>
    private IEnumerable<AnalysisParameterDefinition> _acceptedAnalysisParameterDefinitions;

    public IEnumerable<AnalysisParameterDefinition> AcceptedAnalysisParameterDefinitions
    {
        get => _acceptedAnalysisParameterDefinitions;
        set
        {
            // Null, or a null element, is rejected before any state changes, so a failed set
            // leaves the previous definitions, editor and tree untouched.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(AcceptedAnalysisParameterDefinitions));
            }

            if (value.Any(e => e == null))
            {
                throw new ArgumentException("invalid AnalysisParameterDefinition", nameof(AcceptedAnalysisParameterDefinitions));
            }

            _acceptedAnalysisParameterDefinitions = value;
            // A new editor is built on every set, so an editor created for an earlier set of
            // definitions is not reused.
            _editor = new AnalysisParameterForm(this);
            // The header is renamed before the rebuild; it depends only on the definitions, not on
            // the rows.
            UpdateCurrentValueColumnTitle();
            RebuildTree();
        }
    }

    private IEnumerable<IDataEntity> _acceptedDataEntities;

    public IEnumerable<IDataEntity> AcceptedDataEntities
    {
        get => _acceptedDataEntities;
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(AcceptedDataEntities));
            }

            // Same validation as the definitions setter; a valid set clears every row and builds
            // new ones from the current definitions.
            if (value.Any(e => e == null))
            {
                throw new ArgumentException("invalid IDataEntity", nameof(AcceptedDataEntities));
            }

            _acceptedDataEntities = value;
            RebuildTree();
        }
    }

    /// <summary>
    /// Fetched once in the constructor; the two out values of GetActiveConfiguration are ignored.
    /// </summary>
    public LantariaConfiguration ActiveConfiguration { get; }



    /// <summary>
    /// Both providers are required. The order of steps matters: InitializeColumns reads columns
    /// that InitializeComponent creates, and UpdateEditToolbar sets the Enabled state of commands
    /// that InitializeToolBars creates.
    /// </summary>
    public AnalysisParameterDialog(IConfigurationProvider configurationProvider, IAnalysisParametersProvider analysisParametersProvider)
    {
        if (configurationProvider == null)
        {
            throw new ArgumentNullException(nameof(configurationProvider));
        }

        if (analysisParametersProvider == null)
        {
            throw new ArgumentNullException(nameof(analysisParametersProvider));
        }

        // Empty defaults keep InitializeTree and CreateAnalysisParameterItems free of null checks
        // until the accepted properties are set.
        _acceptedAnalysisParameterDefinitions = new List<AnalysisParameterDefinition>();
        _acceptedDataEntities = new List<IDataEntity>();

        _analysisParametersProvider = analysisParametersProvider;
        // The handler holds a reference to this dialog; Dispose removes it again.
        _analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;

        // A missing active configuration stops construction before any control is created.
        ActiveConfiguration = configurationProvider.GetActiveConfiguration(out _, out _);
        if (ActiveConfiguration == null)
        {
            throw new InvalidOperationException();
        }
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        //
        // Intialize controls (Need to call it after InitializeComponent() )
        //
        InitializeColumns();
        // Builds the command objects that UpdateEditToolbar reads in the next step.
        InitializeToolBars();
        UpdateEditToolbar();
        //
        // Events registration
        //
        m_treeList.MouseDoubleClick += OnTreeListMouseDoubleClick;
    }

    /// <summary>
    /// Can be called from any thread. Invoke runs it synchronously on the UI thread, so the call
    /// returns only after every row is updated. Frozen rows are skipped inside
    /// UpdateLineWithNewValues.
    /// </summary>
    public void SetNewValues(IEnumerable<ILantariaDataItem> dataItems)
    {
        if (InvokeRequired)
        {
            Invoke(new Action<IEnumerable<ILantariaDataItem>>(SetNewValues), dataItems);
            return;
        }
        // Visits every row recorded in _masterDictionary, one entity at a time; rows built before
        // the last rebuild are no longer there.
        foreach (var item in _masterDictionary.Values.SelectMany(x => x.Keys))
        {
            UpdateLineWithNewValues(item, dataItems);
        }
        // A single repaint after all rows are updated, rather than one per row.
        m_treeList.Refresh();
    }

    public void ExpandAll()
    {
        m_treeList.ExpandAll();
    }

    public void HideLegendLabelMessage()
    {
        m_lblMessage.Visible = false;
    }

    /// <summary>
    /// The provider event is detached before the base disposal runs, so no later change
    /// notification reaches this form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        _analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeTree()
    {
        // Entities with no analysis parameter entities at all get no row; the others may still get
        // none if none of their entities has an accepted definition.
        foreach (var e in _acceptedDataEntities.Where(e => e.AnalysisParameterEntities.Any()))
        {
            CreateAnalysisParameterItems(e);
        }
        //
        // Resize all columns
        //
        m_treeList.BestFitAllColumns();
        //
        // Events registration
        //
        m_treeList.ItemNotify -= OnItemNotify;
        m_treeList.ItemNotify += OnItemNotify;
    }

    /// <summary>
    /// Builds the edit, string-filter and grouping toolbars and hands them to a new command bar
    /// manager. Add, Edit and Remove start disabled; UpdateEditToolbar turns them on from the
    /// selection.
    /// </summary>
    private void InitializeToolBars()
    {
        var stringFilterToolBar = new LantariaTreeListStringFilterToolBar
        {
            TreeList = m_treeList,
            PrefferedRowIndex = 0
        };


        var editToolBar = new NDockingToolbar { PrefferedRowIndex = 0, Text = AnalysisParameterResources.EditToolbar_Name, ImageList = m_imageList };
        _cmdAdd = new NCommand(new NCommandProperties { Text = AnalysisParameterResources.Command_Add, ImageIndex = 1 })
        {
            Enabled = false
        };
        _cmdAdd.Click += OnAddClick;
        _cmdRemove = new NCommand(new NCommandProperties { Text = AnalysisParameterResources.Command_Remove, ImageIndex = 2 })
        {
            Enabled = false
        };
        _cmdRemove.Click += OnRemoveClick;
        _cmdEdit = new NCommand(new NCommandProperties { Text = AnalysisParameterResources.Command_Edit, ImageIndex = 3 })
        {
            Enabled = false
        };
        _cmdEdit.Click += OnEditClick;

        // The three "set new values" commands share one click handler and differ only by the
        // SelectionType in their Tag.
        _cmdSetNewValuesForAllItems = CreateNewSelectionSetCommand(AnalysisParameterResources.Command_SetNewValuesForAllItems, SelectionType.All);

        _cmdSetNewValuesForSelectedItems = CreateNewSelectionSetCommand(AnalysisParameterResources.Command_SetNewValuesForSelectedItems, SelectionType.Selected);

        _cmdSetNewValuesForFreezedItems = CreateNewSelectionSetCommand(AnalysisParameterResources.Command_SetNewValuesForFreezedItems, SelectionType.Freezed);

        // Parent drop-down command; its Enabled state is the OR of its three children, computed in
        // UpdateEditToolbar.
        _cmdSetNewValues = new NCommand(new NCommandProperties { Text = AnalysisParameterResources.Command_SetNewValues, ImageIndex = 4 });
        _cmdSetNewValues.Commands.Add(_cmdSetNewValuesForAllItems);
        _cmdSetNewValues.Commands.Add(_cmdSetNewValuesForFreezedItems);
        _cmdSetNewValues.Commands.Add(_cmdSetNewValuesForSelectedItems);

        editToolBar.Commands.Add(_cmdAdd);
        editToolBar.Commands.Add(_cmdEdit);
        editToolBar.Commands.Add(_cmdRemove);
        editToolBar.Commands.Add(_cmdSetNewValues);

        var viewToolBar = new NDockingToolbar { PrefferedRowIndex = 0 };

        // Add label in toolbar
        var lblShowCommand = new NCommand { Properties = { Selectable = false, Style = CommandStyle.Text, Text = AnalysisParameterResources.CommandLabel_Show } };

        // Add combo box in toolbar
        _cmdShowOnlyCurrentComboBox = new NComboBoxCommand { Editable = false };
        _cmdShowOnlyCurrentComboBox.PrefferedWidth = 90;
        _cmdShowOnlyCurrentComboBox.ListProperties.ColumnOnLeft = false;

        // The Tag marks the entry: false for "show all", true for "show only current".
        var itemToAdd = new NListBoxItem { Text = AnalysisParameterResources.Command_ShowAll, Tag = false };
        _cmdShowOnlyCurrentComboBox.Items.Add(itemToAdd);
        itemToAdd = new NListBoxItem { Text = AnalysisParameterResources.Command_ShowOnlyCurrent, Tag = true };
        _cmdShowOnlyCurrentComboBox.Items.Add(itemToAdd);

        _cmdShowOnlyCurrentComboBox.HostedControl.SelectedItem = true;

        // Any click on the combo rebuilds the whole tree.
        _cmdShowOnlyCurrentComboBox.Click += OnDisplayAllOrCurrentCommandClick;

        viewToolBar.Commands.Add(lblShowCommand);
        viewToolBar.Commands.Add(_cmdShowOnlyCurrentComboBox);

        // Group toolbar
        var groupToolbar = new NDockingToolbar { PrefferedRowIndex = 0, Text = m_cmdGroup.Properties.Text };
        groupToolbar.Commands.Add(m_cmdGroup);

        // Toolbars are shown in the order they are added here: edit, filter, then grouping.
        _commandBarsManager = new NCommandBarsManager(this);
        _commandBarsManager.Toolbars.Add(editToolBar);
        _commandBarsManager.Toolbars.Add(stringFilterToolBar);
        _commandBarsManager.Toolbars.Add(groupToolbar);
    }

    /// <summary>
    /// Names the row set SaveNewValues writes: every leaf, the selected rows, or the leaves whose
    /// freeze box is checked.
    /// </summary>
    private enum SelectionType
    {
        All,
        Selected,
        Freezed
    }

    /// <summary>
    /// The SelectionType is stored in the command Tag and cast back in OnSetNewValuesClick, so each
    /// command created here must carry a SelectionType value.
    /// </summary>
    private NCommand CreateNewSelectionSetCommand(string commandText, SelectionType selectionType)
    {
        var command = new NCommand(new NCommandProperties { Text = commandText, ImageIndex = 4 })
        {
            Properties = { Tag = selectionType, ImageList = m_imageList }
        };
        command.Click += OnSetNewValuesClick;
        return command;
    }

    /// <summary>
    /// The indexes follow the AddRange order in InitializeComponent, where the displayed-value
    /// column (6) comes before the new-value column (7); changing that order there requires
    /// changing it here. The displayed-value column is hidden.
    /// </summary>
    private void InitializeColumns()
    {
        _colHierarchy = m_treeList.Columns[0];
        _colProcessingBlock = m_treeList.Columns[1];
        _colMachineUnit = m_treeList.Columns[2];
        _colPoint = m_treeList.Columns[3];
        _colDataEntity = m_treeList.Columns[4];
        _colCurrentRefValue = m_treeList.Columns[5];
        _colDisplayedValue = m_treeList.Columns[6];
        _colNewRefValue = m_treeList.Columns[7];
        _colFreeze = m_treeList.Columns[8];
        _colDisplayedValue.Visible = false;
    }

    /// <summary>
    /// Keeps only the entity's analysis parameter entities whose definition is accepted, asks the
    /// provider for their stored items, and adds one row for each item. When nothing is stored but
    /// at least one accepted entity exists, one placeholder row with a null item is added; with no
    /// accepted entity, no row is added.
    /// </summary>
    private void CreateAnalysisParameterItems(IDataEntity entity)
    {
        var analysisParameterEntityIdentifiers =
            entity.AnalysisParameterEntities.Values
                .Where(p => _acceptedAnalysisParameterDefinitions.Contains(p.Definition)).Select(e => e.Identifier).ToArray();

        // ToArray above makes this a fixed list, so the filter is not evaluated again when the
        // provider enumerates the identifiers.
        var analysisParameterItems =
            _analysisParametersProvider.GetAnalysisParameters(analysisParameterEntityIdentifiers);

        if (analysisParameterItems != null && analysisParameterItems.Any())
        {
            foreach (var analysisParameterItem in analysisParameterItems)
            {
                AddNewLine(entity, analysisParameterItem);
            }
        }
        else if (analysisParameterEntityIdentifiers.Length != 0)
        {
            // No analysis parameter found
            AddNewLine(entity, null);
        }
    }

    /// <summary>
    /// Builds one row: the five descriptive cells, a freeze check box, then the current, displayed
    /// and new-value cells when an item exists. It records the row in both lookup maps and inserts
    /// it into the tree.
    /// </summary>
    private void AddNewLine(IDataEntity entity, IAnalysisParameterItem analysisParameterItem)
    {
        // The tag carries the entity and the stored item (null for a placeholder row); every
        // handler reads the row state from it.
        var treeListNode = new NTreeListNode { Image = entity.Type.Icon, Tag = new AnalysisParameterNodeTag(entity, analysisParameterItem) };
        treeListNode.SubItems.AddRange(ConstructNewLine(entity));
        treeListNode.SubItems.Add(new AnalysisParameterDialogFreezeCheckBoxSubItem { Column = _colFreeze });
        // Current value
        if (analysisParameterItem != null)
        {
            var analysisParameterValue = GetAnalysisParameterDisplayValue(analysisParameterItem);
            treeListNode.SubItems.Add(new NTreeListNodeStringSubItem { Column = _colCurrentRefValue, Text = analysisParameterValue });
            treeListNode.SubItems.Add(new NTreeListNodeStringSubItem { Column = _colDisplayedValue, Text = string.Empty });
            // New value
            treeListNode.SubItems.Add(new LantariaListNodeComboBoxSubItem { Column = _colNewRefValue, Text = string.Empty });
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).SelectedIndexChanged += OnNewReferenceValueSelectedIndexChanged;
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).UseLabelForSingleItem = true;
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).ZeroItemsMessage = ZeroNewValuesMessage;

            // Dictionary.Add throws ArgumentException if the same node Id and definition Id pair
            // is already mapped, for example when the provider returns two items with the same
            // pair.
            _analysisParameterItemsNode.Add(new Tuple<Guid, Guid>(analysisParameterItem.ConfigurationNodeId, analysisParameterItem.DefinitionId), treeListNode);
        }
        else
        {
            // A placeholder row for an entity flagged Disabled gets no current-value cell;
            // UpdateLineWithNewValues adds an N/A cell later if one is needed.
            if (!entity.ActivationState.HasFlag(ActivationState.Disabled))
            {
                treeListNode.SubItems.Add(new NTreeListNodeStringSubItem { Column = _colCurrentRefValue, Text = Properties.Resources.Word_NotApplicable });
            }
        }

        // The first row of an entity creates its inner map; later rows of the same entity are
        // added to that map.
        if (!_masterDictionary.ContainsKey(entity.Identifier))
        {
            _masterDictionary.Add(entity.Identifier, new Dictionary<NTreeListNode, List<ILantariaDataItem>>());
        }
        // Each row starts with an empty list of data items; UpdateLineWithNewValues refills it.
        _masterDictionary[entity.Identifier].Add(treeListNode, new List<ILantariaDataItem>());

        var index = 0;
        // The Max lambda also writes each key's Index into index, so after each Max call index
        // holds the Index of the last key visited. node is the first key whose Index equals the
        // largest Index among the entity's rows.
        var node = _masterDictionary[entity.Identifier].Keys.FirstOrDefault(e => e.Index == _masterDictionary[entity.Identifier].Keys.Max(f => index = f.Index));
        var parent = node?.Parent as NTreeListNode;
        if (parent != null)
        {
            parent.Nodes.Insert(index, treeListNode);
        }
        else
        {
            // With no parent node, the row is inserted at the top level at the largest Index among
            // the entity's rows.
            m_treeList.Nodes.Insert(_masterDictionary[entity.Identifier].Keys.Max(e => e.Index), treeListNode);
        }
    }

    /// <summary>
    /// Copies the chosen combo entry's data into the row tag, so the "set new values" commands save
    /// whatever is currently selected. An entry whose data is not an analysis parameter item leaves
    /// the tag's new item null.
    /// </summary>
    private static void OnNewReferenceValueSelectedIndexChanged(object owner, EventArgs<object> newReferenceValue)
    {
        var analysisParameterNode = owner as NTreeListNode;
        (analysisParameterNode.Tag as AnalysisParameterNodeTag).NewAnalysisParameterItem = newReferenceValue.Data as IAnalysisParameterItem;
    }

    /// <summary>
    /// Rebuilds one row's new-value combo from dataItems. Only items whose entity identifier maps
    /// to this row in _masterDictionary are used. For two matching items the combo gets two
    /// entries, the tag ends up holding the second item's new value, and
    /// ConfigureNewValueComboListBox then selects index 0 and enables the combo.
    /// </summary>
    private void UpdateLineWithNewValues(NTreeListNode treeListNode, IEnumerable<ILantariaDataItem> dataItems)
    {
        var tag = treeListNode.Tag as AnalysisParameterNodeTag;

        // A frozen row keeps its combo entries and its tag unchanged, whatever data arrives.
        if (tag != null && tag.IsFreezed)
        {
            return;
        }

        // May be null, for example on a placeholder row; the loop below creates the combo when
        // needed.
        var newValueSubItem = treeListNode.ResolveSubItem(_colNewRefValue);

        //Efface tous les anciens elements de LantariaListNodeComboBoxSubItem
        foreach (var item in dataItems)
        {
            // Clearing is done in a separate pass, so entries from an earlier call are removed
            // before any new entry is added, even when several items match.
            if (_masterDictionary.ContainsKey(item.EntityIdentifier) && _masterDictionary[item.EntityIdentifier].ContainsKey(treeListNode))
            {
                if (newValueSubItem is LantariaListNodeComboBoxSubItem && ((LantariaListNodeComboBoxSubItem)newValueSubItem).Items.Count > 0)
                {
                    ((LantariaListNodeComboBoxSubItem)newValueSubItem).ClearItems();
                }
                _masterDictionary[item.EntityIdentifier][treeListNode].Clear();
            }
        }

        //Ajoute les nouveau items avec le ResolveSubItem
        foreach (ILantariaDataItem item in dataItems)
        {
            // Rows of entities that are not in the dictionary, and items of other entities, are
            // ignored.
            if (_masterDictionary.ContainsKey(item.EntityIdentifier) && _masterDictionary[item.EntityIdentifier].ContainsKey(treeListNode))
            {
                _masterDictionary[item.EntityIdentifier][treeListNode].Add(item);

                if (tag != null)
                {
                    // A placeholder row gets a stored item created from the first matching data
                    // item. It is registered under its pair key so that later provider
                    // notifications find this row.
                    if (tag.AnalysisParameterItem == null)
                    {
                        tag.AnalysisParameterItem = AnalysisParameterFactory.CreateNewAnalysisParameter(_acceptedAnalysisParameterDefinitions, tag.DataEntity.AnalysisParameterEntities, item as LantariaDataItem);
                        _analysisParameterItemsNode.Add(new Tuple<Guid, Guid>(tag.AnalysisParameterItem.ConfigurationNodeId, tag.AnalysisParameterItem.DefinitionId), treeListNode);
                    }

                    // The new value is derived from the stored item and the data item, then
                    // converted to the stored item's unit and rectifier, so the current and new
                    // values use the same units.
                    tag.NewAnalysisParameterItem = AnalysisParameterFactory.CreateNewAnalysisParameter(tag.AnalysisParameterItem, item as LantariaDataItem);
                    tag.NewAnalysisParameterItem.ConvertToSameUnitAndRectifier(tag.AnalysisParameterItem);

                    var analysisParameterValue = GetAnalysisParameterDisplayValue(tag.NewAnalysisParameterItem);
                    if (newValueSubItem == null)
                    {
                        newValueSubItem = new LantariaListNodeComboBoxSubItem { Column = _colNewRefValue };
                        treeListNode.SubItems.Add(newValueSubItem);
                        (newValueSubItem as LantariaListNodeComboBoxSubItem).SelectedIndexChanged += OnNewReferenceValueSelectedIndexChanged;
                        (newValueSubItem as LantariaListNodeComboBoxSubItem).UseLabelForSingleItem = true;
                        (newValueSubItem as LantariaListNodeComboBoxSubItem).ZeroItemsMessage = ZeroNewValuesMessage;
                    }
                    // The entry's Tag holds the item that OnNewReferenceValueSelectedIndexChanged
                    // copies into the row tag when the entry is selected.
                    var newItem = new NListBoxItem(0, analysisParameterValue) { Tag = tag.NewAnalysisParameterItem };
                    (newValueSubItem as LantariaListNodeComboBoxSubItem).AddItem(newItem);

                }
            }
        }

        // Both cells are ensured for every row that is not frozen, even if no data item matched.
        ConfigureCurrentValueSubItem(treeListNode);
        ConfigureNewValueComboListBox(treeListNode);
    }

    /// <summary>
    /// Makes sure the row shows a current value: it adds an N/A cell when none exists and replaces
    /// blank or whitespace-only text with N/A.
    /// </summary>
    private void ConfigureCurrentValueSubItem(NTreeListNode treeListNode)
    {
        var currentValueSubItem = treeListNode.ResolveSubItem(_colCurrentRefValue);
        if (currentValueSubItem == null)
        {
            treeListNode.SubItems.Add(new NTreeListNodeStringSubItem { Column = _colCurrentRefValue, Text = Properties.Resources.Word_NotApplicable });

            return;
        }

        // Casts to the string sub-item type; a current-value cell of another type would throw
        // here.
        if (((NTreeListNodeStringSubItem)currentValueSubItem).Text.Trim() == string.Empty)
        {
            ((NTreeListNodeStringSubItem)currentValueSubItem).Text = Properties.Resources.Word_NotApplicable;
        }
    }

    /// <summary>
    /// Adds a new-value combo if the row has none, then sets it from its entry count: one entry is
    /// selected, more than one is selected at index 0 and enabled, and zero disables it.
    /// </summary>
    private void ConfigureNewValueComboListBox(NTreeListNode treeListNode)
    {
        var newValueSubItemComboBox = treeListNode.ResolveSubItem(_colNewRefValue);
        if (newValueSubItemComboBox == null)
        {
            treeListNode.SubItems.Add(new LantariaListNodeComboBoxSubItem { Column = _colNewRefValue, Text = string.Empty });
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).SelectedIndexChanged += OnNewReferenceValueSelectedIndexChanged;
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).UseLabelForSingleItem = true;
            (treeListNode.ResolveSubItem(_colNewRefValue) as LantariaListNodeComboBoxSubItem).ZeroItemsMessage = ZeroNewValuesMessage;

            newValueSubItemComboBox = treeListNode.ResolveSubItem(_colNewRefValue);
        }

        // With exactly one entry the Enabled state is left as it was; only the two other branches
        // set it.
        if (newValueSubItemComboBox != null
            && (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).Items.Count == 1)
        {
            (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).SelectedIndex = 0;
        }
        else if (newValueSubItemComboBox != null
                 && (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).Items.Count > 1)
        {
            (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).SelectedIndex = 0;
            (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).Enabled = true;
        }
        else if (newValueSubItemComboBox != null)
        {
            (newValueSubItemComboBox as LantariaListNodeComboBoxSubItem).Enabled = false;
        }
    }

    /// <summary>
    /// Handles an added or updated item. If no row is mapped to its pair key, the item is attached
    /// to the first row of its entity. The current value is refreshed, and the freeze flag and
    /// check box are cleared.
    /// </summary>
    private void UpdateLine(IAnalysisParameterItem analysisParameterItem)
    {
        var dataEntity = GetDataEntity(analysisParameterItem);
        var key = new Tuple<Guid, Guid>(analysisParameterItem.ConfigurationNodeId,
            analysisParameterItem.DefinitionId);
        NTreeListNode treeListNode;
        // An item whose entity is not accepted returns only when no row is already mapped to its
        // key; GetDataEntity logs that case.
        if (_analysisParameterItemsNode.ContainsKey(key))
        {
            treeListNode = _analysisParameterItemsNode[key];
        }
        else
        {
            if (dataEntity == null)
            {
                return;
            }

            // Indexing throws KeyNotFoundException when the entity is accepted but has no row, for
            // example when none of its definitions was accepted.
            treeListNode = _masterDictionary[dataEntity.Identifier].Keys.First();

            _analysisParameterItemsNode.Add(key, treeListNode);
        }

        //Current value
        var currentValueSubItem = treeListNode.ResolveSubItem(_colCurrentRefValue);
        var analysisParameterValue = GetAnalysisParameterDisplayValue(analysisParameterItem);
        if (currentValueSubItem == null)
        {
            treeListNode.SubItems.Add(new NTreeListNodeStringSubItem { Column = _colCurrentRefValue, Text = analysisParameterValue });
        }
        else
        {
            ((NTreeListNodeStringSubItem)currentValueSubItem).Text = analysisParameterValue;
        }

        // The hard cast expects every row to carry the freeze cell that AddNewLine always adds.
        var freeze = (AnalysisParameterDialogFreezeCheckBoxSubItem)treeListNode.ResolveSubItem(_colFreeze);
        freeze.Value = false;

        var tag = (AnalysisParameterNodeTag)treeListNode.Tag;
        tag.AnalysisParameterItem = analysisParameterItem;
        tag.IsFreezed = false;

        var newReferenceValue = (LantariaListNodeComboBoxSubItem)treeListNode.ResolveSubItem(_colNewRefValue);

        // Reloads the tag's new item from the current combo selection, because the stored item has
        // just changed under it.
        if (newReferenceValue != null && newReferenceValue.SelectedItem is IAnalysisParameterItem)
        {
            tag.NewAnalysisParameterItem = newReferenceValue.SelectedItem as IAnalysisParameterItem;
        }
    }

    /// <summary>
    /// Handles a deleted item. The row loses its current-value cell. If the entity still has other
    /// rows, this row is taken out of the tree and out of _masterDictionary; otherwise it stays as
    /// an N/A placeholder with its freeze flag, tag items and key mapping cleared.
    /// </summary>
    private void RemoveLine(IAnalysisParameterItem analysisParameterItem)
    {
        var key = new Tuple<Guid, Guid>(analysisParameterItem.ConfigurationNodeId,
            analysisParameterItem.DefinitionId);

        if (_analysisParameterItemsNode.ContainsKey(key))
        {
            var treeListNode = _analysisParameterItemsNode[key];
            var tag = treeListNode.Tag as AnalysisParameterDialog.AnalysisParameterNodeTag;
            if (tag != null && tag.AnalysisParameterItem != null)
            {
                // Current value
                var currentValueSubItem = treeListNode.ResolveSubItem(_colCurrentRefValue);
                // The cell is disposed and removed, so ConfigureCurrentValueSubItem below adds a
                // fresh N/A cell.
                currentValueSubItem.Dispose();
                treeListNode.SubItems.Remove(currentValueSubItem);

                // A count above 1 means other rows of the same entity remain. The last row is
                // kept, so the entity stays visible in the tree.
                if (_masterDictionary.ContainsKey(tag.DataEntity.Identifier) &&
                    _masterDictionary[tag.DataEntity.Identifier].Count > 1)
                {
                    var parent = treeListNode.Parent as NTreeListNode;
                    if (parent != null && parent.Nodes.Contains(treeListNode))
                    {
                        parent.Nodes.Remove(treeListNode);
                    }
                    else
                    {
                        if (m_treeList.Nodes.Contains(treeListNode))
                        {
                            m_treeList.Nodes.Remove(treeListNode);
                        }
                    }

                    if (_masterDictionary[tag.DataEntity.Identifier].ContainsKey(treeListNode))
                    {
                        _masterDictionary[tag.DataEntity.Identifier].Remove(treeListNode);
                    }
                }

                // Runs even for a row just removed from the tree, so the row must still carry its
                // freeze cell.
                var freeze = (AnalysisParameterDialogFreezeCheckBoxSubItem)treeListNode.ResolveSubItem(_colFreeze);
                freeze.Value = false;

                _analysisParameterItemsNode.Remove(key);
                tag.AnalysisParameterItem = null;
                tag.NewAnalysisParameterItem = null;
                tag.IsFreezed = false;
                ConfigureCurrentValueSubItem(treeListNode);

                var newReferenceValue = (LantariaListNodeComboBoxSubItem)treeListNode.ResolveSubItem(_colNewRefValue);

                if (newReferenceValue != null && newReferenceValue.SelectedItem is IAnalysisParameterItem)
                {
                    tag.NewAnalysisParameterItem = newReferenceValue.SelectedItem as IAnalysisParameterItem;
                }
            }
        }
    }

    /// <summary>
    /// Builds the five descriptive cells. The local entityDisabled is true when the entity does NOT
    /// carry the Disabled flag; in that case the fill is left null, while flagged entities get a
    /// solid dark-gray text fill.
    /// </summary>
    private NTreeListNodeSubItem[] ConstructNewLine(IDataEntity entity)
    {
        var entityDisabled = !entity.ActivationState.HasFlag(ActivationState.Disabled);

        var col1 = new LantariaTreeListNodeStringSubItem { Column = _colHierarchy, TextFillInfo = entityDisabled ? null : new NFillInfo { Color = Color.DarkGray, FillStyle = FillStyle.Solid }, Text = entity.ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, ConfigurationStringHierarchy.MachineryOnlyIfUsed) };
        var col2 = new LantariaTreeListNodeStringSubItem { Column = _colProcessingBlock, TextFillInfo = entityDisabled ? null : new NFillInfo { Color = Color.DarkGray, FillStyle = FillStyle.Solid }, Text = entity.ProcessingBlock.Name};
        var col3 = new LantariaTreeListNodeStringSubItem { Column = _colMachineUnit, TextFillInfo = entityDisabled ? null : new NFillInfo { Color = Color.DarkGray, FillStyle = FillStyle.Solid }, Text = entity.GetMachineUnitName()};
        // A point-less entity shows an empty point cell instead of throwing.
        var col4 = new LantariaTreeListNodeStringSubItem { Column = _colPoint, TextFillInfo = entityDisabled ? null : new NFillInfo { Color = Color.DarkGray, FillStyle = FillStyle.Solid }, Text = entity.Point != null ? entity.Point.Name : "" };
        var col5 = new LantariaTreeListNodeStringSubItem { Column = _colDataEntity, TextFillInfo = entityDisabled ? null : new NFillInfo { Color = Color.DarkGray, FillStyle = FillStyle.Solid }, Text = entity.Name };

        return new NTreeListNodeSubItem[] { col1, col2, col3, col4, col5};
    }

    /// <summary>
    /// Empties the tree and both maps together, so neither map points to a node that has been
    /// removed.
    /// </summary>
    private void ClearTree()
    {
        m_treeList.ClearAllNodes();
        _analysisParameterItemsNode.Clear();
        _masterDictionary.Clear();
    }

    /// <summary>
    /// Sets each edit and save command from the selection and from the row tags. Add is set twice;
    /// only the later rule counts: exactly one selected tagged row, and it has no stored item. Edit
    /// and Remove need at least one selected row with a stored item.
    /// </summary>
    private void UpdateEditToolbar()
    {
        // Lazy queries: each Count, Any, First or Last call below walks the selection again.
        var selectedNodes = m_treeList.SelectedNodes.Where(n => n.Tag is AnalysisParameterNodeTag)
            .Select(n => (AnalysisParameterNodeTag)n.Tag);
        var nodes = _masterDictionary.Values.SelectMany(x => x.Keys).Where(n => n.Tag is AnalysisParameterNodeTag)
            .Select(n => (AnalysisParameterNodeTag)n.Tag);
        var selectedWithItemCount = selectedNodes.Count(n => n.AnalysisParameterItem != null);

        _cmdAdd.Enabled = selectedNodes.Any();
        _cmdEdit.Enabled = selectedWithItemCount > 0;
        _cmdRemove.Enabled = selectedWithItemCount > 0;
        // "All" is enabled when any row in the tree has a new value, "Freezed" when any row is
        // frozen, and "Selected" when any selected row has a new value.
        _cmdSetNewValuesForAllItems.Enabled = nodes.Count(n => n.NewAnalysisParameterItem != null) > 0;
        _cmdSetNewValuesForFreezedItems.Enabled = nodes.Count(n => n.IsFreezed) > 0;
        _cmdSetNewValuesForSelectedItems.Enabled = selectedNodes.Count(n => n.NewAnalysisParameterItem != null) > 0;
        _cmdSetNewValues.Enabled = _cmdSetNewValuesForAllItems.Enabled | _cmdSetNewValuesForFreezedItems.Enabled |
                                   _cmdSetNewValuesForSelectedItems.Enabled;
        _cmdAdd.Enabled = selectedNodes.Count() == 1 && selectedNodes.First().AnalysisParameterItem == null;

        // Last assumes a non-empty selection; that holds here because Add or Edit can only be
        // enabled with at least one tagged row selected.
        if (_cmdAdd.Enabled || _cmdEdit.Enabled)
        {
            var lastSelected = selectedNodes.Last();
            // For waveform, spectrum and orbit entities, Add and Edit are disabled, and Remove is
            // recomputed from the whole tree below.
            if (lastSelected.DataEntity.DataType == DataType.Waveform ||
                lastSelected.DataEntity.DataType == DataType.Spectrum ||
                lastSelected.DataEntity.DataType == DataType.Orbit)
            {
                _cmdAdd.Enabled = false;
                _cmdEdit.Enabled = false;

                var isCurrentValueNA = false;
                // Scans each row's cells from the last one down. An N/A current value stops that
                // row's scan, and any other current-value text sets the flag. Remove is therefore
                // enabled when at least one row shows a current value other than N/A.
                foreach (var item in _masterDictionary.Values.SelectMany(x => x.Keys))
                {
                    for (var i = item.SubItems.Count - 1; i >= 0; i--)
                    {
                        if (item.SubItems[i].Column.Equals(_colCurrentRefValue))
                        {
                            if (item.SubItems[i].RawData.ToString() == Properties.Resources.Word_NotApplicable)
                            {
                                i = -1;
                            }
                            else
                            {
                                isCurrentValueNA = true;
                            }
                        }
                    }
                }
                _cmdRemove.Enabled = isCurrentValueNA;
            }
        }
    }

    /// <summary>
    /// Matches an accepted entity whose Id equals the item's configuration node Id; returns null
    /// and logs a warning when none matches.
    /// </summary>
    private IDataEntity GetDataEntity(IAnalysisParameterItem item)
    {
        var dataEntity = _acceptedDataEntities.FirstOrDefault(e => e.Id.Equals(item.ConfigurationNodeId));
        if (dataEntity != null)
        {
            return dataEntity;
        }

        // NOTE: can happen... if item exist in database but non corresponding to set of accepted data entities !
        _logger.Warning("Can't find data entity id='{0}' in the accepted data entities list", item.ConfigurationNodeId);
        return null;
    }

    /// <summary>
    /// Stamps each chosen row's new item with the current time and saves it through the provider.
    /// Rows without a new value are skipped; if none is left, a warning is shown and nothing is
    /// saved. After a frozen-row save, those rows are unfrozen.
    /// </summary>
    private void SaveNewValues(SelectionType selctionType)
    {
        IEnumerable<NTreeListNode> nodes;

        switch (selctionType)
        {
            case SelectionType.All:
                // Get all Leaves
                nodes = m_treeList.GetAllLeaves().Cast<NTreeListNode>();
                break;
            case SelectionType.Selected:
                //Get List of selected nodes
                nodes = m_treeList.SelectedNodes.Cast<NTreeListNode>();
                break;
            case SelectionType.Freezed:
                //Get List of Freezed nodes
                nodes = m_treeList.GetAllLeaves().Where(n => n.Tag is AnalysisParameterNodeTag && ((AnalysisParameterNodeTag)n.Tag).IsFreezed).Cast<NTreeListNode>();
                break;
            default:
                throw new NotSupportedException();
        }
        //
        // Retrive items to add or update
        //
        var analysisParameterItems = nodes.Where(n => n.Tag is AnalysisParameterNodeTag && ((AnalysisParameterNodeTag)n.Tag).NewAnalysisParameterItem != null).Select(n => ((AnalysisParameterNodeTag)n.Tag).NewAnalysisParameterItem);

        // analysisParameterItems is a lazy query; it is evaluated again by the foreach below, on
        // the same nodes.
        if (!analysisParameterItems.Any())
        {
            LantariaMessageBox.ShowWarning(this, AnalysisParameterResources.WindowTitle_SettingNewValues, AnalysisParameterResources.WarningMessage_NoItemToSave);
            return;
        }
        foreach (var analysisParameterItem in analysisParameterItems)
        {
            // The same timestamp source is used for every item, but it is read anew for each one.
            analysisParameterItem.TimeStamp = LantariaEnvironment.Instance.Now;
            _analysisParametersProvider.SaveAnalysisParameter(analysisParameterItem);
        }

        // Only the frozen selection resets freeze state; saving "All" or "Selected" leaves the
        // freeze boxes as they are.
        if (selctionType == SelectionType.Freezed)
        {
            foreach (var item in nodes)
            {
                ((AnalysisParameterNodeTag)item.Tag).IsFreezed = false;
                ((AnalysisParameterDialogFreezeCheckBoxSubItem)item.ResolveSubItem(_colFreeze)).Value = false;
            }
        }

        LantariaMessageBox.ShowInformation(this, AnalysisParameterResources.WindowTitle_SettingNewValues, AnalysisParameterResources.InformationMessage_AllItemsHaveBeenSavedSuccessfully);
    }

    /// <summary>
    /// Clears and rebuilds all rows from the accepted entities and definitions, then re-runs the
    /// checked grouping command so the new rows are grouped the same way as before.
    /// </summary>
    private void RebuildTree()
    {
        ClearTree();
        // InitializeTree re-registers the ItemNotify handler on every rebuild, replacing the one
        // wired in InitializeComponent rather than adding to it. Each notification then reaches
        // OnItemNotify once.
        InitializeTree();

        // Re-apply the checked grouping command
        var checkedCommand = m_cmdGroup.Commands.OfType<NCommand>().FirstOrDefault(c => c.Checked);
        // When the grouping was cleared, no command is checked and the rows stay ungrouped.
        if (checkedCommand != null)
        {
            checkedCommand.PerformClick();
        }
    }

    /// <summary>
    /// A single accepted definition that is baseline, slow-roll compensation or DC gap reference
    /// gets a matching header; any other case, including zero or several definitions, uses the
    /// generic title.
    /// </summary>
    private void UpdateCurrentValueColumnTitle()
    {
        // If only one AnalysisParameterDefinition is accepted, the column title names it
        if (AcceptedAnalysisParameterDefinitions.Count() == 1)
        {
            if (AcceptedAnalysisParameterDefinitions.First().Equals(AnalysisParameterDefinitionProvider.BaseLine))
            {
                _colCurrentRefValue.Header.Text = Properties.Resources.AnalysisParameterDialog_CurrentBaselineValue;
            }
            else if (AcceptedAnalysisParameterDefinitions.First().Equals(AnalysisParameterDefinitionProvider.SlowRollCompensation))
            {
                _colCurrentRefValue.Header.Text = Properties.Resources.AnalysisParameterDialog_CurrentSlowRollValue;
            }
            else if (AcceptedAnalysisParameterDefinitions.First().Equals(AnalysisParameterDefinitionProvider.DcGapReference))
            {
                _colCurrentRefValue.Header.Text = Properties.Resources.AnalysisParameterDialog_CurrentDcGapReferenceValue;
            }
            else
            {
                _colCurrentRefValue.Header.Text = Properties.Resources.AnalysisParameterDialog_CurrentValue;
            }
        }
        else
        {
            _colCurrentRefValue.Header.Text = Properties.Resources.AnalysisParameterDialog_CurrentValue;
        }
    }

    /// <summary>
    /// The machinery grouping (machine unit, then point) is the view shown when the form first
    /// loads.
    /// </summary>
    private void AnalysisParameterDialogLoad(object sender, EventArgs e)
    {
        m_cmdGroupMachineryView.PerformClick();
    }

    private void OnBtnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// The provider may raise this on another thread, so BeginInvoke queues the call on the UI
    /// thread and returns without waiting. Additions and updates share UpdateLine, and deletions
    /// use RemoveLine; any other modification type only triggers the re-sort, toolbar update and
    /// refresh.
    /// </summary>
    private void OnAnalysisParameterItemChanged(object sender, EventArgs<AnalysisParameterItemChangedNotification> args)
    {
        //
        // If I'm not in the windows message loop, better use a thread safe method
        //
        if (InvokeRequired)
        {
            BeginInvoke(new Action<object, EventArgs<AnalysisParameterItemChangedNotification>>(OnAnalysisParameterItemChanged), sender, args);
            return;
        }

        //
        // Window is not displayed then exit... 
        //
        if (!(IsHandleCreated && Visible))
        {
            return;
        }

        try
        {
            switch (args.Data.ModificationType)
            {
                case LantariaItemNotificationType.Addition:
                    UpdateLine(args.Data.Item);
                    break;
                case LantariaItemNotificationType.Deletion:
                    RemoveLine(args.Data.Item);
                    break;
                case LantariaItemNotificationType.Update:
                    UpdateLine(args.Data.Item);
                    break;
            }
            //
            // Update sort order as well as columns sort mode
            // NOTE: the ending group by operation will corrupt columns checkbox
            //
            m_treeList.EndGrouping(false);

            // The first column found with a sort mode other than None is sorted again, so a
            // changed row moves to its sorted position.
            var column = m_treeList.Columns.OfType<NTreeListColumn>().FirstOrDefault(c => c.SortMode != TreeListSortMode.None);
            if (column != null)
            {
                m_treeList.SortColumn(column, column.SortMode);
            }

            // Refreshed because the stored item and freeze state of a row may have changed.
            UpdateEditToolbar();

            m_treeList.Refresh();
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
            LantariaMessageBox.ShowUnhandledError(this, AnalysisParameterResources.WindowTitle_UpdatingAnalysisParameters, exception);
        }
    }

    /// <summary>
    /// Copies the freeze cell's value into the row tag and refreshes the commands; sender is
    /// expected to be the row. Exceptions are logged only, with no message shown.
    /// </summary>
    private void OnFreezeCheckBoxItemClick(object sender, EventArgs args)
    {
        try
        {
            var treeListNode = sender as NTreeListNode;
            if (treeListNode != null)
            {
                var tag = treeListNode.Tag as AnalysisParameterNodeTag;
                if (tag != null)
                {
                    var freezeSubItem = treeListNode.ResolveSubItem(_colFreeze) as AnalysisParameterDialogFreezeCheckBoxSubItem;
                    if (freezeSubItem != null)
                    {
                        tag.IsFreezed = freezeSubItem.Value;
                    }
                }
            }

            UpdateEditToolbar();
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
        }
    }

    /// <summary>
    /// Selection changes refresh the commands; a left mouse press on a row toggles its freeze box
    /// when the pointer lies inside that cell.
    /// </summary>
    private void OnItemNotify(object sender, NLightUIItemNotifyData data)
    {
        switch (data.NotifyCode)
        {
            case (int)NLightUINotifyCode.SelectionChanged:
                try
                {
                    UpdateEditToolbar();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
                break;
            // The tree raises only a mouse-down for the row, so the hit test on the freeze cell is
            // done here.
            case (int)NLightUINotifyCode.LeftMouseDown:
                //
                // Manage Freeze check boxes
                //
                var treeListNode = data.Sender as NTreeListNode;
                if (treeListNode != null)
                {
                    // SingleOrDefault throws if a row holds more than one freeze cell in that
                    // column.
                    var analysisParameterDialogFreezeCheckBoxSubItem =
                        treeListNode.SubItems.OfType<AnalysisParameterDialogFreezeCheckBoxSubItem>().SingleOrDefault(
                            s => s.Column == _colFreeze);
                    if (analysisParameterDialogFreezeCheckBoxSubItem != null)
                    {
                        // The screen position is converted to tree coordinates so it can be
                        // compared with the cell's view bounds.
                        var pt = m_treeList.PointToClient(Control.MousePosition);
                        if (analysisParameterDialogFreezeCheckBoxSubItem.ViewBounds.Contains(pt.X, pt.Y))
                        {
                            analysisParameterDialogFreezeCheckBoxSubItem.Value = !analysisParameterDialogFreezeCheckBoxSubItem.Value;
                            OnFreezeCheckBoxItemClick(treeListNode, EventArgs.Empty);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Collects the accepted analysis parameter entities of every selected tagged row and opens the
    /// editor on them. On OK, the items the editor creates are saved. The rows are not changed
    /// here; they change when the provider's notification arrives.
    /// </summary>
    private void OnAddClick(object sender, CommandEventArgs e)
    {
        try
        {
            var selectedNodes = m_treeList.SelectedNodes;
            if (selectedNodes.Length > 0)
            {
                // The list can hold duplicates when several selected rows belong to the same
                // entity.
                var allEntities = new List<IAnalysisParameterEntity>();
                var orderedByAnalysisParameterSet = selectedNodes.Where(n => n.Tag is AnalysisParameterNodeTag);
                var analysisParameterNodeTags = orderedByAnalysisParameterSet.Select(n => (AnalysisParameterNodeTag)n.Tag).ToList();
                foreach (var analysisParameterNodeTag in analysisParameterNodeTags)
                {
                    allEntities.AddRange(
                        analysisParameterNodeTag.DataEntity.AnalysisParameterEntities
                            .Where(ap => _acceptedAnalysisParameterDefinitions.Contains(ap.Key))
                            .Select(ap => ap.Value));
                }

                // _editor comes from the definitions setter; the whole handler is wrapped so any
                // failure is logged and shown.
                _editor.UpdateEditor(allEntities);
                //
                // Show modal dialog
                //
                if (_editor.ShowDialog(this) == DialogResult.OK)
                {
                    //
                    // Save new values
                    //
                    foreach (var analysisParameterItem in _editor.GetItemsToCreate())
                    {
                        _analysisParametersProvider.SaveAnalysisParameter(analysisParameterItem);
                    }
                }
            }
            else
            {
                LantariaMessageBox.ShowWarning(this, AnalysisParameterResources.WindowTitle_AddingAnalysisParameters, AnalysisParameterResources.WarningMessage_NoAddableItemSelected);
            }
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
            LantariaMessageBox.ShowUnhandledError(this, AnalysisParameterResources.WindowTitle_AddingAnalysisParameters, exception);
        }
    }

    /// <summary>
    /// Opens the editor on the stored items of the selected rows with their shared values filled
    /// in, and saves the items it returns for update on OK. Double-click reaches this handler too.
    /// </summary>
    private void OnEditClick(object sender, CommandEventArgs e)
    {
        try
        {
            // Each tag is cast directly, without a type test, so every selected node is expected
            // to carry an AnalysisParameterNodeTag.
            var analysisParameterItems = m_treeList.SelectedNodes.Cast<NTreeListNode>()
                .Select(node => (AnalysisParameterNodeTag)node.Tag).ToList().Where(nc => nc.AnalysisParameterItem != null).Select(nc => nc.AnalysisParameterItem);
            if (analysisParameterItems.Any())
            {
                _editor.UpdateEditorAndSetCommonValues(analysisParameterItems);
                //
                // Show modal dialog
                //
                if (_editor.ShowDialog(this) == DialogResult.OK) // ok
                {
                    //
                    // Save new values
                    //
                    foreach (var analysisParameterItem in _editor.GetItemsToUpdate())
                    {
                        _analysisParametersProvider.SaveAnalysisParameter(analysisParameterItem); // sauvegarde
                    }
                }
            }
            else
            {
                LantariaMessageBox.ShowWarning(this, AnalysisParameterResources.WindowTitle_AddingAnalysisParameters, AnalysisParameterResources.WarningMessage_NoEditableItemSelected);
            }
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
            LantariaMessageBox.ShowUnhandledError(this, AnalysisParameterResources.WindowTitle_EditingAnalysisParameters, exception);
        }
    }

    /// <summary>
    /// After one confirmation, deletes the stored item of every selected row that has one. Rows are
    /// changed later by RemoveLine when the deletion is reported.
    /// </summary>
    private void OnRemoveClick(object sender, CommandEventArgs e)
    {
        try
        {
            // Rows whose tag is missing, or whose tag has no stored item, are excluded, so
            // placeholder rows are never deleted.
            var selectedNodes = m_treeList.SelectedNodes.Where(n => (n.Tag as AnalysisParameterNodeTag)?.AnalysisParameterItem != null);

            if (selectedNodes.Any())
            {
                var answer = LantariaMessageBox.ShowQuestionYesNo(this, AnalysisParameterResources.WindowTitle_RemovingAnalysisParameters, AnalysisParameterResources.ConfirmationMessage_SureToDeleteItems);
                if (answer == DialogResult.Yes)
                {
                    foreach (var selectedNode in selectedNodes)
                    {
                        var tag = (AnalysisParameterNodeTag)selectedNode.Tag;
                        if (tag?.AnalysisParameterItem != null)
                        {
                            _analysisParametersProvider.DeleteAnalysisParameter(tag.AnalysisParameterItem);
                        }
                    }
                }
            }
            else
            {
                LantariaMessageBox.ShowWarning(this, AnalysisParameterResources.WindowTitle_RemovingAnalysisParameters, AnalysisParameterResources.WarningMessage_NoRemovableItemSelected);
            }
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
            LantariaMessageBox.ShowUnhandledError(this, AnalysisParameterResources.WindowTitle_RemovingAnalysisParameters, exception);
        }
    }

    /// <summary>
    /// The SelectionType comes from the Tag set in CreateNewSelectionSetCommand.
    /// </summary>
    private void OnSetNewValuesClick(object sender, CommandEventArgs e)
    {
        try
        {
            SaveNewValues((SelectionType)e.Command.Properties.Tag);
        }
        catch (Exception exception)
        {
            _logger.Error(exception);
            LantariaMessageBox.ShowUnhandledError(this, AnalysisParameterResources.WindowTitle_SettingNewValues, exception);
        }
    }

    /// <summary>
    /// A left double-click acts as the Edit button, but only while Edit is enabled for the current
    /// selection.
    /// </summary>
    private void OnTreeListMouseDoubleClick(object sender, MouseEventArgs e)
    {
        if (e == null || e.Button != MouseButtons.Left)
        {
            return;
        }

        if (_cmdEdit.Enabled)
        {
            OnEditClick(_cmdEdit, new CommandEventArgs(_cmdEdit));
        }
    }

    /// <summary>
    /// Both entries of the combo lead to the same full rebuild.
    /// </summary>
    private void OnDisplayAllOrCurrentCommandClick(object sender, CommandEventArgs e)
    {
        RebuildTree();
    }

    /// <summary>
    /// Groups by machine unit, then by point, and checks only this grouping command, so RebuildTree
    /// can re-apply it.
    /// </summary>
    private void OnGroupMachineryViewClick(object sender, CommandEventArgs e)
    {
        m_treeList.UngroupAll();
        m_treeList.GroupBy(_colMachineUnit);
        m_treeList.GroupBy(_colPoint);
        m_treeList.BestFitAllColumns();
        m_cmdGroupMachineryView.Checked = true;
        m_cmdGroupHardwareView.Checked = false;
    }

    /// <summary>
    /// Groups by hierarchy, then by processing block; this command becomes the only checked one.
    /// </summary>
    private void OnGroupHardwareViewClick(object sender, CommandEventArgs e)
    {
        m_treeList.UngroupAll();
        m_treeList.GroupBy(_colHierarchy);
        m_treeList.GroupBy(_colProcessingBlock);
        m_treeList.BestFitAllColumns();
        m_cmdGroupMachineryView.Checked = false;
        m_cmdGroupHardwareView.Checked = true;
    }

    /// <summary>
    /// With neither command checked, RebuildTree leaves the rows ungrouped.
    /// </summary>
    private void OnGroupClearClick(object sender, CommandEventArgs e)
    {
        m_treeList.UngroupAll();
        m_treeList.BestFitAllColumns();
        m_cmdGroupMachineryView.Checked = false;
        m_cmdGroupHardwareView.Checked = false;
    }

    /// <summary>
    /// Sorting or resizing a column unchecks both grouping commands, so the next rebuild does not
    /// regroup.
    /// </summary>
    private void OnColumnNotify(object sender, NTreeListColumnNotifyData data)
    {
        if (data.NotifyCode == (int)NLightUINotifyCode.ColumnSortModeChanged ||
            data.NotifyCode == (int)NLightUINotifyCode.ColumnAfterInteractiveResize)
        {
            m_cmdGroupMachineryView.Checked = false;
            m_cmdGroupHardwareView.Checked = false;
        }
    }

    /// <summary>
    /// All current and new value cells show the item's TextualValue, so changing the display format
    /// here changes it everywhere.
    /// </summary>
    private static string GetAnalysisParameterDisplayValue(IAnalysisParameterItem analysisParameterItem)
    {
        return analysisParameterItem.TextualValue;
    }

    #region Windows Form Designer generated code

    private IContainer components;
    private LantariaTreeList m_treeList;
    private ImageList m_imageList;
    private TableLayoutPanel m_mainTableLayout;
    private FlowLayoutPanel m_flowLayoutOkCancel;
    private NButton m_btnClose;
    private Label m_lblMessage;
    private NContextMenu m_mnuGroup;
    private NCommand m_cmdGroup;
    private NCommand m_cmdGroupHardwareView;
    private NCommand m_cmdGroupClear;
    private NCommand m_cmdGroupMachineryView;

    /// <summary>
    /// Builds the nine columns in the order that InitializeColumns indexes. It also wires the
    /// tree's column and item notifications, the Close button and the form's Load event.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(AnalysisParameterDialog));
        var colHierarchy = new NTreeListColumn();
        var colProcessingBlock = new NTreeListColumn();
        var colMachineUnit = new NTreeListColumn();
        var colPoint = new NTreeListColumn();
        var colDataEntity = new NTreeListColumn();
        var colCurrentValue = new NTreeListColumn();
        var colDisplayedValue = new NTreeListColumn();
        var colNewValue = new NTreeListColumn();
        var colFreeze = new NTreeListColumn();
        m_imageList = new ImageList(components);
        m_mainTableLayout = new TableLayoutPanel();
        m_treeList = new LantariaTreeList();
        m_flowLayoutOkCancel = new FlowLayoutPanel();
        m_btnClose = new NButton();
        m_lblMessage = new Label();
        m_mnuGroup = new NContextMenu();
        m_cmdGroup = new NCommand();
        m_cmdGroupHardwareView = new NCommand();
        m_cmdGroupMachineryView = new NCommand();
        m_cmdGroupClear = new NCommand();
        m_mainTableLayout.SuspendLayout();
        m_flowLayoutOkCancel.SuspendLayout();
        SuspendLayout();
        //
        // m_imageList
        //
        m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
        m_imageList.TransparentColor = Color.Transparent;
        m_imageList.Images.SetKeyName(0, "DataEntity.png");
        m_imageList.Images.SetKeyName(1, "Add.png");
        m_imageList.Images.SetKeyName(2, "Remove.png");
        m_imageList.Images.SetKeyName(3, "Edit.png");
        m_imageList.Images.SetKeyName(4, "SetNewValues.png");
        //
        // m_mainTableLayout
        //
        resources.ApplyResources(m_mainTableLayout, "m_mainTableLayout");
        m_mainTableLayout.Controls.Add(m_treeList, 0, 0);
        m_mainTableLayout.Controls.Add(m_flowLayoutOkCancel, 0, 2);
        m_mainTableLayout.Controls.Add(m_lblMessage, 0, 1);
        m_mainTableLayout.Name = "m_mainTableLayout";
        m_hlpProvider.SetShowHelp(m_mainTableLayout, (bool)resources.GetObject("m_mainTableLayout.ShowHelp"));
        //
        // m_treeList
        //
        m_treeList.AutoSizeColumns = false;
        colHierarchy.Header.Name = resources.GetString("colHierarchy.Header.Name");
        colHierarchy.Header.Text = resources.GetString("colHierarchy.Header.Text");
        colHierarchy.MinimumWidth = 100;
        colHierarchy.Name = "colHierarchy";
        colProcessingBlock.Header.Name = resources.GetString("colProcessingBlock.Header.Name");
        colProcessingBlock.Header.Text = resources.GetString("colProcessingBlock.Header.Text");
        colProcessingBlock.MinimumWidth = 100;
        colProcessingBlock.Name = "colProcessingBlock";
        colMachineUnit.Header.Name = resources.GetString("colMachineUnit.Header.Name");
        colMachineUnit.Header.Text = resources.GetString("colMachineUnit.Header.Text");
        colMachineUnit.MinimumWidth = 100;
        colMachineUnit.Name = "colMachineUnit";
        colPoint.Header.Name = resources.GetString("colPoint.Header.Name");
        colPoint.Header.Text = resources.GetString("colPoint.Header.Text");
        colPoint.MinimumWidth = 100;
        colPoint.Name = "colPoint";
        colDataEntity.Header.Name = resources.GetString("colDataEntity.Header.Name");
        colDataEntity.Header.Text = resources.GetString("colDataEntity.Header.Text");
        colDataEntity.MinimumWidth = 100;
        colDataEntity.Name = "colDataEntity";
        colCurrentValue.Header.Name = resources.GetString("colCurrentValue.Header.Name");
        colCurrentValue.Header.Text = resources.GetString("colCurrentValue.Header.Text");
        colCurrentValue.MinimumWidth = 200;
        colCurrentValue.Name = "colCurrentValue";
        colCurrentValue.Width = 200;
        colDisplayedValue.Header.Name = resources.GetString("colDisplayedValue.Header.Name");
        colDisplayedValue.Header.Text = resources.GetString("colDisplayedValue.Header.Text");
        colDisplayedValue.MinimumWidth = 150;
        colDisplayedValue.Name = "colDisplayedValue";
        colDisplayedValue.Width = 150;
        colNewValue.Header.Name = resources.GetString("colNewValue.Header.Name");
        colNewValue.Header.Text = resources.GetString("colNewValue.Header.Text");
        colNewValue.MinimumWidth = 200;
        colNewValue.Name = "colNewValue";
        colNewValue.Width = 200;
        colFreeze.CanGroupBy = false;
        colFreeze.Header.CheckStyle = ItemCheckStyle.CheckBox;
        colFreeze.Header.Name = resources.GetString("colFreeze.Header.Name");
        colFreeze.Header.Text = resources.GetString("colFreeze.Header.Text");
        colFreeze.MinimumWidth = 50;
        colFreeze.Name = "colFreeze";
        colFreeze.Width = 50;
        m_treeList.Columns.AddRange(new NTreeListColumn[] { colHierarchy, colProcessingBlock, colMachineUnit, colPoint, colDataEntity, colCurrentValue, colDisplayedValue, colNewValue, colFreeze });
        m_treeList.DisposeNodeWhenRemove = true;
        resources.ApplyResources(m_treeList, "m_treeList");
        m_treeList.Name = "m_treeList";
        m_treeList.Palette.CheckedDark = Color.FromArgb(255, 192, 69);
        m_treeList.Palette.CheckedLight = Color.FromArgb(255, 235, 198);
        m_treeList.Palette.PressedLight = Color.FromArgb(255, 192, 69);
        m_treeList.SelectionMode = ItemSelectionMode.MultiExtended;
        m_hlpProvider.SetShowHelp(m_treeList, (bool)resources.GetObject("m_treeList.ShowHelp"));
        m_treeList.ShowRowHeader = false;
        m_treeList.ColumnNotify += OnColumnNotify;
        m_treeList.ItemNotify += OnItemNotify;
        //
        // m_flowLayoutOkCancel
        //
        m_flowLayoutOkCancel.Controls.Add(m_btnClose);
        resources.ApplyResources(m_flowLayoutOkCancel, "m_flowLayoutOkCancel");
        m_flowLayoutOkCancel.Name = "m_flowLayoutOkCancel";
        m_hlpProvider.SetShowHelp(m_flowLayoutOkCancel, (bool)resources.GetObject("m_flowLayoutOkCancel.ShowHelp"));
        //
        // m_btnClose
        //
        resources.ApplyResources(m_btnClose, "m_btnClose");
        m_btnClose.Name = "m_btnClose";
        m_btnClose.Palette.CheckedDark = Color.FromArgb(255, 192, 69);
        m_btnClose.Palette.CheckedLight = Color.FromArgb(255, 235, 198);
        m_btnClose.Palette.PressedLight = Color.FromArgb(255, 192, 69);
        m_hlpProvider.SetShowHelp(m_btnClose, (bool)resources.GetObject("m_btnClose.ShowHelp"));
        m_btnClose.UseVisualStyleBackColor = false;
        m_btnClose.Click += OnBtnCloseClick;
        //
        // m_lblMessage
        //
        resources.ApplyResources(m_lblMessage, "m_lblMessage");
        m_lblMessage.Name = "m_lblMessage";
        //
        // m_mnuGroup
        //
        m_mnuGroup.Commands.AddRange(new NCommand[] { m_cmdGroup });
        //
        // m_cmdGroup
        //
        m_cmdGroup.Commands.AddRange(new NCommand[] { m_cmdGroupHardwareView, m_cmdGroupMachineryView, m_cmdGroupClear });
        m_cmdGroup.Properties.Style = CommandStyle.Text;
        m_cmdGroup.Properties.Text = resources.GetString("m_cmdGroup.Properties.Text");
        //
        // m_cmdGroupHardwareView
        //
        m_cmdGroupHardwareView.Properties.Text = resources.GetString("m_cmdGroupHardwareView.Properties.Text");
        m_cmdGroupHardwareView.Click += OnGroupHardwareViewClick;
        //
        // m_cmdGroupMachineryView
        //
        m_cmdGroupMachineryView.Properties.Text = resources.GetString("m_cmdGroupMachineryView.Properties.Text");
        m_cmdGroupMachineryView.Click += OnGroupMachineryViewClick;
        //
        // m_cmdGroupClear
        //
        m_cmdGroupClear.Properties.BeginGroup = true;
        m_cmdGroupClear.Properties.Text = resources.GetString("m_cmdGroupClear.Properties.Text");
        m_cmdGroupClear.Click += OnGroupClearClick;
        //
        // AnalysisParameterDialog
        //
        AcceptButton = m_btnClose;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_mainTableLayout);
        Name = "AnalysisParameterDialog";
        Palette.CheckedDark = Color.FromArgb(255, 192, 69);
        Palette.CheckedLight = Color.FromArgb(255, 235, 198);
        Palette.PressedLight = Color.FromArgb(255, 192, 69);
        m_hlpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
        Load += AnalysisParameterDialogLoad;
        m_mainTableLayout.ResumeLayout(false);
        m_mainTableLayout.PerformLayout();
        m_flowLayoutOkCancel.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    #region Inner class

    #region AnalysisParameterNodeTag

    /// <summary>
    /// Per-row state held in the node Tag. AnalysisParameterItem is null on placeholder rows;
    /// NewAnalysisParameterItem is null until a data item or combo selection supplies one.
    /// </summary>
    private class AnalysisParameterNodeTag
    {
        /// <summary>
        /// Mirrors the freeze check box; frozen rows are skipped by UpdateLineWithNewValues and
        /// picked by the frozen-row save.
        /// </summary>
        public bool IsFreezed { get; set; }

        public IAnalysisParameterItem AnalysisParameterItem { get; set; }
        /// <summary>
        /// The value that the "set new values" commands save; it is set from combo selections and
        /// from incoming data items.
        /// </summary>
        public IAnalysisParameterItem NewAnalysisParameterItem { get; set; }
        public IDataEntity DataEntity { get; private set; }

        public AnalysisParameterNodeTag(IDataEntity dataEntity, IAnalysisParameterItem analysisParameterItem)
        {
            DataEntity = dataEntity;
            AnalysisParameterItem = analysisParameterItem;
            NewAnalysisParameterItem = null;
        }
    }

    #endregion

    #region AnalysisParameterDialogFreeze

    /// <summary>
    /// Check box cell whose Value never reports null: an unset base value is set to false on the
    /// first read.
    /// </summary>
    private class AnalysisParameterDialogFreezeCheckBoxSubItem : NTreeListNodeBooleanSubItem
    {
        public new bool Value
        {
            get
            {
                // The getter writes false into the base value when it is unset, so reading the
                // property can change the cell's stored state.
                if (!base.Value.HasValue)
                {
                    base.Value = false;
                }
                return base.Value.Value;
            }
            set { base.Value = value; }
        }

        public AnalysisParameterDialogFreezeCheckBoxSubItem()
        {
            Value = false;
        }
    }
    #endregion

    #endregion
}
