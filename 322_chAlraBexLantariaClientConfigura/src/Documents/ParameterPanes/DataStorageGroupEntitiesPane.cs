/*
 * Shows the configuration's data entities as rows in a tree list and lets the user tick the ones
 * that belong to the bound DataStorageGroup. BindParameters builds one node per entity, tags it
 * with that entity and sets its check from group membership. UnbindParameters detaches the
 * bindings and removes the nodes. Check changes go through OnEntityItemNotify into
 * UpdateGroupEntities, which edits the group's Entities collection. Toolbar commands choose
 * between showing all rows or only group members, and between preset column groupings. The shared
 * _suspendEvents flag stops changes made by the code from being handled as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class DataStorageGroupEntitiesPane : ParameterBasePane
    {
        private LantariaTreeList m_treeList;
        private NContextMenu m_mnuView;
        private NCommand m_cmdView;
        private NCommand m_cmdViewAll;
        private NCommand m_cmdViewLocals;
        private System.ComponentModel.IContainer components;
        private ImageList m_imageList;
        private NContextMenu m_mnuGroup;
        private NCommand m_cmdGroup;
        private NCommand m_cmdGroupMachineryView;
        private NCommand m_cmdGroupHardwareView;
        private NCommand m_cmdGroupClear;

        #region Private fields

        /// <summary>
        /// Filter toolbar attached to m_treeList; UpdateEnabledStates enables or disables it
        /// together with the tree list.
        /// </summary>
        private LantariaTreeListStringFilterToolBar _filterToolBar;

        /// <summary>
        /// Hosts the filter, view and group toolbars built in InitializeToolBars.
        /// </summary>
        private NCommandBarsManager _commandBarsManager;

        /// <summary>
        /// Set while bind, unbind, propagation or grouping code changes nodes or columns.
        /// OnEntityItemNotify and the drag or resize part of OnColumnNotify then ignore the
        /// notifications those changes raise.
        /// </summary>
        private bool _suspendEvents;

        /// <summary>
        /// Current row filter, read by UpdateVisibleEntities and UpdateViewCommands; set to All in
        /// the constructor and changed only by OnViewSelectionClick.
        /// </summary>
        private ViewSelection _viewSelection;

        /// <summary>
        /// Wrapper around m_treeList that is registered with ControlsManager and passed to
        /// UpdateEnabledState, so the tree list's enabled state goes through this object.
        /// </summary>
        private readonly TreeListEnabledWrapper _treeListWrapper;
        /// <summary>
        /// Column references filled from m_treeList.Columns by index in InitializeColumns.
        /// UnbindDataEntity uses them to tell subitems apart, and the grouping handlers use them as
        /// group keys.
        /// </summary>
        private NTreeListColumn _colName;
        private NTreeListColumn _colDataType;
        private NTreeListColumn _colPhysicalQuantity;
        private NTreeListColumn _colProcessingBlock;
        private NTreeListColumn _colHierarchy;
        private NTreeListColumn _colMachineUnit;
        private NTreeListColumn _colPoint;

        #endregion

        #region Construction

        /// <summary>
        /// The order matters: InitializeComponent creates m_treeList and the commands that
        /// InitializeColumns and InitializeToolBars then read. The wrapper needs the tree list to
        /// exist, and the view state is set before the first visibility pass.
        /// </summary>
        public DataStorageGroupEntitiesPane()
        {
            InitializeComponent();
            InitializeColumns();
            InitializeToolBars();

            _treeListWrapper = new TreeListEnabledWrapper(m_treeList);
            _viewSelection = ViewSelection.All;
            UpdateViewCommands();
            // At construction the selection is All, so this pass does not call GetObject and makes
            // every existing row visible.
            UpdateVisibleEntities();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Adds one row per data entity that is not hidden in the DataStorage view. Rows are added
        /// to m_treeList.Nodes, so a second call without UnbindParameters first would add
        /// duplicates.
        /// </summary>
        protected override void BindParameters()
        {
            var group = GetObject<DataStorageGroup>();

            // Adding nodes and setting their CheckState would otherwise reach OnEntityItemNotify
            // and write back into the group during binding.
            _suspendEvents = true;

            foreach (var entity in GetAllDataEntities(group).Where(e => !e.IsHidden(ConfigurationView.DataStorage)))
            {
                NTreeListNode line = new NTreeListNode();
                BindDataEntity(entity, line, group);

                m_treeList.Nodes.Add(line);
            }

            // Reapplies the current All/Selected filter to the new rows and then sets the enabled
            // state from the group's activation.
            UpdateVisibleEntities();
            UpdateEnabledStates();

            _suspendEvents = false;
        }

        /// <summary>
        /// Each row is unbound while its Tag still holds the entity, and only then are the nodes
        /// cleared. Both grouping check marks are reset because the next bind starts without a
        /// preset grouping checked.
        /// </summary>
        protected override void UnbindParameters()
        {
            _suspendEvents = true;

            foreach (NTreeListNode line in m_treeList.Nodes)
            {
                UnbindDataEntity(line);
            }

            m_treeList.ClearAllNodes();
            m_cmdGroupHardwareView.Checked = false;
            m_cmdGroupMachineryView.Checked = false;

            _suspendEvents = false;
        }

        protected override void RegisterControls()
        {
            var dataType = typeof (DataStorageGroup);
            // The active state of the DataStorageGroup should be used to set the Enabled state of this pane.
            ControlsManager.RegisterControl(_treeListWrapper, "TreeList", dataType, BindingType.ReadWrite,
                LantariaRole.Configurator);
        }

        #endregion

        #region Binding

        /// <summary>
        /// Fills the seven subitems in the same order as the columns. Name, physical quantity and
        /// processing block path go through Binder; the other cells get a fixed text copied once.
        /// The entity goes into Tag, which the other methods use to tell entity rows from grouping
        /// rows.
        /// </summary>
        private void BindDataEntity(IDataEntity entity, NTreeListNode line, DataStorageGroup group)
        {
            // True when the entity's ActivationState includes the Active flag; in that case every
            // cell of the row gets a solid dark-gray text fill, otherwise the fill is null.
            var isOffline = (entity.ActivationState & ActivationState.Active) == ActivationState.Active;

            var nameItem = new LantariaTreeListNodeStringSubItem
                           {
                               Column = _colName,
                               TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null
                           };
            // The name is bound using the Hardware view, the same view UnbindDataEntity passes to
            // UnbindName.
            Binder.BindName(entity, nameItem, ConfigurationView.Hardware);
            line.SubItems.Add(nameItem);

            line.SubItems.Add(new LantariaTreeListNodeStringSubItem
                              {
                                  Column = _colDataType,
                                  Text = entity.DataType.ToLocalizedString(),
                                  TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null
                              });

            var physicalQuantityItem = new LantariaTreeListNodeStringSubItem
                                       {
                                           Column = _colPhysicalQuantity,
                                           TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null
                                       };
            Binder.Bind(entity, "PhysicalQuantity", physicalQuantityItem);
            line.SubItems.Add(physicalQuantityItem);

            var processingBlockItem = new LantariaTreeListNodeStringSubItem
                                      {
                                          Column = _colProcessingBlock,
                                          TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null
                                      };
            Binder.Bind(entity, "ProcessingBlockPath", processingBlockItem);
            line.SubItems.Add(processingBlockItem);

            line.SubItems.Add(new LantariaTreeListNodeStringSubItem
                              {
                                  Column = _colHierarchy,
                                  TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null,
                                  Text = entity.ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, true, true, false, out _, false, null, null)
                              });

            line.SubItems.Add(new LantariaTreeListNodeStringSubItem
                              {
                                  Column = _colMachineUnit,
                                  TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null,
                                  Text = entity.GetMachineUnitName()
                              });

            // Entities with no Point show an empty cell instead of throwing on the null.
            line.SubItems.Add(new LantariaTreeListNodeStringSubItem
                              {
                                  Column = _colPoint,
                                  TextFillInfo = isOffline ? new NFillInfo {Color = Color.DarkGray, FillStyle = FillStyle.Solid} : null,
                                  Text = entity.Point != null ? entity.Point.PointName : string.Empty
                              });

            // The initial tick mirrors the current group membership. For example, an entity
            // already in group.Entities starts Checked.
            line.CheckState = group.Entities.Contains(entity)
                ? ItemCheckState.Checked
                : ItemCheckState.Unchecked;
            line.Tag = entity;
        }

        /// <summary>
        /// Detaches only the subitems that implement IBindable. Binder-backed cells are unbound
        /// with the same property names used in BindDataEntity, and plain-text cells are emptied.
        /// Tag is cleared even when it held no entity.
        /// </summary>
        private void UnbindDataEntity(NTreeListNode line)
        {
            var entity = line.Tag as IDataEntity;
            if (entity != null)
            {
                foreach (NTreeListNodeSubItem columnItem in line.SubItems)
                {
                    var bindableItem = columnItem as IBindable;
                    if (bindableItem != null)
                    {
                        if (columnItem.Column == _colName)
                        {
                            Binder.UnbindName(entity, bindableItem, ConfigurationView.Hardware);
                        }
                        else if (columnItem.Column == _colDataType)
                        {
                            ((LantariaTreeListNodeStringSubItem) columnItem).Text = "";
                        }
                        else if (columnItem.Column == _colPhysicalQuantity)
                        {
                            Binder.Unbind(entity, "PhysicalQuantity", bindableItem);
                        }
                        else if (columnItem.Column == _colProcessingBlock)
                        {
                            Binder.Unbind(entity, "ProcessingBlockPath", bindableItem);
                        }
                        else if (columnItem.Column == _colHierarchy)
                        {
                            ((LantariaTreeListNodeStringSubItem) columnItem).Text = "";
                        }
                        else if (columnItem.Column == _colMachineUnit)
                        {
                            ((LantariaTreeListNodeStringSubItem) columnItem).Text = "";
                        }
                        else if (columnItem.Column == _colPoint)
                        {
                            ((LantariaTreeListNodeStringSubItem) columnItem).Text = "";
                        }
                    }
                }
            }

            line.Tag = null;
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// Relies on the column order set up in InitializeComponent: name, data type, physical
        /// quantity, processing block, hierarchy, machine unit, point at indices 0 to 6. Reordering
        /// the designer's AddRange would mix up these references.
        /// </summary>
        private void InitializeColumns()
        {
            _colName = m_treeList.Columns[0];
            _colDataType = m_treeList.Columns[1];
            _colPhysicalQuantity = m_treeList.Columns[2];
            _colProcessingBlock = m_treeList.Columns[3];
            _colHierarchy = m_treeList.Columns[4];
            _colMachineUnit = m_treeList.Columns[5];
            _colPoint = m_treeList.Columns[6];
        }

        /// <summary>
        /// This returns an empty sequence when the group is null or its root is not an
        /// LantariaConfiguration, so binding then shows no rows.
        /// </summary>
        private static IEnumerable<IDataEntity> GetAllDataEntities(IConfigurationNode group)
        {
            var configuration = group?.Root as LantariaConfiguration;
            if (configuration != null)
            {
                // Returns every IDataEntity from the configuration's entity table; filtering by
                // visibility is left to BindParameters.
                return configuration.GetEntities<IDataEntity>().Values;
            }

            return new IDataEntity[] {};
        }

        /// <summary>
        /// Builds three toolbars that all prefer row 0: the string filter, a view toolbar holding
        /// m_cmdView with its All and Selected subcommands, and a group toolbar holding m_cmdGroup.
        /// </summary>
        private void InitializeToolBars()
        {
            _filterToolBar = new LantariaTreeListStringFilterToolBar
                             {
                                 TreeList = m_treeList,
                                 PrefferedRowIndex = 0
                             };

            var viewToolBar = new NDockingToolbar
                              {
                                  PrefferedRowIndex = 0,
                                  Text = m_cmdView.Properties.Text,
                              };
            viewToolBar.Commands.Add(m_cmdView);

            // The ViewSelection value is stored in each command's Tag so that one handler,
            // OnViewSelectionClick, serves both commands.
            m_cmdViewAll.Properties.Tag = ViewSelection.All;
            m_cmdViewLocals.Properties.Tag = ViewSelection.Selected;
            m_cmdViewAll.Click += OnViewSelectionClick;
            m_cmdViewLocals.Click += OnViewSelectionClick;

            var groupToolBar = new NDockingToolbar
                               {
                                   PrefferedRowIndex = 0,
                                   Text = m_cmdGroup.Properties.Text
                               };
            groupToolBar.Commands.Add(m_cmdGroup);

            _commandBarsManager = new NCommandBarsManager(this);
            _commandBarsManager.Toolbars.Add(_filterToolBar);
            _commandBarsManager.Toolbars.Add(viewToolBar);
            _commandBarsManager.Toolbars.Add(groupToolBar);
        }

        /// <summary>
        /// Keeps exactly one of the two view commands checked, matching _viewSelection.
        /// </summary>
        private void UpdateViewCommands()
        {
            m_cmdViewAll.Checked = _viewSelection == ViewSelection.All;
            m_cmdViewLocals.Checked = _viewSelection == ViewSelection.Selected;
        }

        /// <summary>
        /// Leaves dataEntities null to mean no filter. For Selected, it copies the group's entities
        /// into a list and shows only rows whose tagged entity is in it. Grouping rows without an
        /// entity Tag keep their visibility.
        /// </summary>
        private void UpdateVisibleEntities()
        {
            List<IDataEntity> dataEntities;
            switch (_viewSelection)
            {
                case ViewSelection.All:
                    dataEntities = null;
                    break;
                case ViewSelection.Selected:
                    // Only this branch needs a bound group; with All selected no group lookup is
                    // made.
                    dataEntities = GetObject<DataStorageGroup>().Entities.ToList();
                    break;
                default:
                    // Reached only if a value is added to ViewSelection without a branch here.
                    throw new NotSupportedException();
            }

            foreach (NTreeListNode line in m_treeList.Nodes)
            {
                var entity = line.Tag as IDataEntity;
                if (entity != null)
                {
                    line.Visible = dataEntities == null || dataEntities.Contains(entity);
                }
            }

            // The All view uses the Organized check style and the Selected view uses Standard.
            m_treeList.ItemCheckStyle = dataEntities == null
                ? ItemCheckStyle.Organized
                : ItemCheckStyle.Standard;
        }

        /// <summary>
        /// The tree list, filter toolbar and view toolbar follow whether the group's
        /// ActivationState has the Active flag. With no bound group nothing is changed.
        /// </summary>
        private void UpdateEnabledStates()
        {
            DataStorageGroup group = GetObject<DataStorageGroup>();
            if (group != null)
            {
                var isEnabled = (group.ActivationState & ActivationState.Active) ==
                                ActivationState.Active;
                UpdateEnabledState(_treeListWrapper, isEnabled);
                UpdateEnabledState(_filterToolBar, isEnabled);
                UpdateEnabledState(m_cmdView.TopLevelParent, isEnabled);
            }
        }

        /// <summary>
        /// Applies one check state to a node. An entity row gets its CheckState set and is added to
        /// or removed from the group only when its membership actually differs. Any other node,
        /// such as a grouping row, passes the state down to all its children recursively.
        /// </summary>
        private static void UpdateGroupEntities(NTreeNode treeNode, ItemCheckState checkState,
            DataStorageGroup dataStorageGroup)
        {
            var entity = treeNode.Tag as IDataEntity;
            if (entity != null)
            {
                treeNode.CheckState = checkState;
                switch (checkState)
                {
                    case ItemCheckState.Unchecked:
                        if (dataStorageGroup.Entities.Contains(entity))
                        {
                            dataStorageGroup.Entities.Remove(entity);
                        }
                        break;
                    case ItemCheckState.Checked:
                        if (!dataStorageGroup.Entities.Contains(entity))
                        {
                            dataStorageGroup.Entities.Add(entity);
                        }
                        break;
                }

                // Marks the configuration as changed for every entity row visited, even when the
                // membership was already correct.
                Helper.HasChanges = true;
            }
            else
            {
                foreach (NTreeNode node in treeNode.Nodes)
                {
                    UpdateGroupEntities(node, checkState, dataStorageGroup);
                }
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// When a row's check state changes through the user, the new state is applied to that row
        /// and to every selected row. For example, with three rows selected and a fourth,
        /// unselected row ticked, all four become Checked; ticking one of the three selected rows
        /// affects just those three, because Union removes the duplicate.
        /// </summary>
        private void OnEntityItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (!_suspendEvents)
            {
                if (data.NotifyCode == (int)NLightUINotifyCode.ItemCheckStateChangedInternal)
                {
                    var line = data.Sender as NTreeListNode;
                    if (line != null)
                    {
                        var dataStorageGroup = GetObject<DataStorageGroup>();
                        ItemCheckState checkState = line.CheckState;
                        var treeNodes = m_treeList.SelectedNodes.Union(new[] {line}).Distinct();

                        // Setting CheckState inside UpdateGroupEntities raises the same
                        // notification again; the flag keeps this handler from running again for
                        // each of those changes.
                        _suspendEvents = true;
                        foreach (var treeNode in treeNodes)
                            UpdateGroupEntities(treeNode, checkState, dataStorageGroup);
                        _suspendEvents = false;
                    }
                }
            }
        }

        /// <summary>
        /// Space toggles only the first selected node: Checked becomes Unchecked, and any other
        /// state becomes Checked.
        /// </summary>
        private void OnTreeListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space && m_treeList.SelectedNodes.Length != 0)
            {
                NTreeNode node = m_treeList.SelectedNodes[0];
                node.CheckState = node.CheckState == ItemCheckState.Checked
                    ? ItemCheckState.Unchecked
                    : ItemCheckState.Checked;
            }
        }

        /// <summary>
        /// Reads the ViewSelection stored in the command's Tag by InitializeToolBars; commands
        /// without such a tag are ignored.
        /// </summary>
        private void OnViewSelectionClick(object sender, CommandEventArgs e)
        {
            var tag = e.Command.Properties.Tag;
            if (tag is ViewSelection)
            {
                var viewSelection = (ViewSelection) tag;
                _viewSelection = viewSelection;
                UpdateViewCommands();
                UpdateVisibleEntities();
            }
        }

        /// <summary>
        /// Regroups the rows by hierarchy and then by processing block, fits the columns and marks
        /// only the hardware preset as checked. The flag stops the column notifications raised here
        /// from clearing those marks in OnColumnNotify.
        /// </summary>
        private void OnGroupHardwareViewClick(object sender, CommandEventArgs e)
        {
            _suspendEvents = true;
            try
            {
                m_treeList.UngroupAll();
                m_treeList.GroupBy(_colHierarchy);
                m_treeList.GroupBy(_colProcessingBlock);
                m_treeList.BestFitAllColumns();
                m_cmdGroupHardwareView.Checked = true;
                m_cmdGroupMachineryView.Checked = false;
            }
            finally
            {
                _suspendEvents = false;
            }
        }

        /// <summary>
        /// Same pattern as the hardware grouping, but grouping by machine unit and then by point.
        /// </summary>
        private void OnGroupMachineryViewClick(object sender, CommandEventArgs e)
        {
            _suspendEvents = true;
            try
            {
                m_treeList.UngroupAll();
                m_treeList.GroupBy(_colMachineUnit);
                m_treeList.GroupBy(_colPoint);
                m_treeList.BestFitAllColumns();
                m_cmdGroupHardwareView.Checked = false;
                m_cmdGroupMachineryView.Checked = true;
            }
            finally
            {
                _suspendEvents = false;
            }
        }

        /// <summary>
        /// Removes all grouping, refits the columns and unchecks both preset commands. The
        /// try/finally ensures the suspend flag is reset even if ungrouping throws.
        /// </summary>
        private void OnGroupClearClick(object sender, CommandEventArgs e)
        {
            _suspendEvents = true;
            try
            {
                m_treeList.UngroupAll();
                m_treeList.BestFitAllColumns();
                m_cmdGroupHardwareView.Checked = false;
                m_cmdGroupMachineryView.Checked = false;
            }
            finally
            {
                _suspendEvents = false;
            }
        }

        /// <summary>
        /// A user column drag or width change means the layout may no longer match a preset, so
        /// both grouping marks are cleared. Group-node check states are refreshed on every width
        /// change, suspended or not, so fitting the columns inside a grouping handler refreshes
        /// them as well.
        /// </summary>
        private void OnColumnNotify(object sender, NTreeListColumnNotifyData data)
        {
            if (!_suspendEvents)
            {
                if (data.NotifyCode == (int)NLightUINotifyCode.ColumnBeginDrag ||
                    (data.NotifyCode == (int)NLightUINotifyCode.ColumnWidthChanged))
                {
                    m_cmdGroupHardwareView.Checked = false;
                    m_cmdGroupMachineryView.Checked = false;
                }
            }

            if (data.NotifyCode == (int)NLightUINotifyCode.ColumnWidthChanged)
            {
                m_treeList.UpdateGroupNodesCheckState();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns m_imageList, before the base pane cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            NTreeListColumn nameColumn = new NTreeListColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataStorageGroupEntitiesPane));
            NTreeListColumn dataTypeColumn = new NTreeListColumn();
            NTreeListColumn physicalQuantityColumn = new NTreeListColumn();
            NTreeListColumn processingBlockColumn = new NTreeListColumn();
            NTreeListColumn hierarchyColumn = new NTreeListColumn();
            NTreeListColumn machineUnitColumn = new NTreeListColumn();
            NTreeListColumn pointColumn = new NTreeListColumn();
            m_treeList = new LantariaTreeList();
            m_mnuView = new NContextMenu();
            m_cmdView = new NCommand();
            m_cmdViewAll = new NCommand();
            m_cmdViewLocals = new NCommand();
            m_imageList = new ImageList(components);
            m_mnuGroup = new NContextMenu();
            m_cmdGroup = new NCommand();
            m_cmdGroupMachineryView = new NCommand();
            m_cmdGroupHardwareView = new NCommand();
            m_cmdGroupClear = new NCommand();
            SuspendLayout();
            // 
            // nameColumn
            // 
            nameColumn.Header.Name = resources.GetString("nameColumn.Header.Name");
            nameColumn.Header.Text = resources.GetString("nameColumn.Header.Text");
            nameColumn.Name = "nameColumn";
            // 
            // dataTypeColumn
            // 
            dataTypeColumn.Header.Name = resources.GetString("dataTypeColumn.Header.Name");
            dataTypeColumn.Header.Text = resources.GetString("dataTypeColumn.Header.Text");
            dataTypeColumn.Name = "dataTypeColumn";
            // 
            // physicalQuantityColumn
            // 
            physicalQuantityColumn.Header.Name = resources.GetString("physicalQuantityColumn.Header.Name");
            physicalQuantityColumn.Header.Text = resources.GetString("physicalQuantityColumn.Header.Text");
            physicalQuantityColumn.Name = "physicalQuantityColumn";
            // 
            // processingBlockColumn
            // 
            processingBlockColumn.Header.Name = resources.GetString("processingBlockColumn.Header.Name");
            processingBlockColumn.Header.Text = resources.GetString("processingBlockColumn.Header.Text");
            processingBlockColumn.Name = "processingBlockColumn";
            // 
            // hierarchyColumn
            // 
            hierarchyColumn.Header.Name = resources.GetString("hierarchyColumn.Header.Name");
            hierarchyColumn.Header.Text = resources.GetString("hierarchyColumn.Header.Text");
            hierarchyColumn.Name = "hierarchyColumn";
            // 
            // machineUnitColumn
            // 
            machineUnitColumn.Header.Name = resources.GetString("machineUnitColumn.Header.Name");
            machineUnitColumn.Header.Text = resources.GetString("machineUnitColumn.Header.Text");
            machineUnitColumn.Name = "machineUnitColumn";
            // 
            // pointColumn
            // 
            pointColumn.Header.Name = resources.GetString("pointColumn.Header.Name");
            pointColumn.Header.Text = resources.GetString("pointColumn.Header.Text");
            pointColumn.Name = "pointColumn";
            // 
            // m_treeList
            // 
            m_treeList.Columns.AddRange(new NTreeListColumn[]
            {
                nameColumn,
                dataTypeColumn,
                physicalQuantityColumn,
                processingBlockColumn,
                hierarchyColumn,
                machineUnitColumn,
                pointColumn
            });
            m_treeList.DisposeNodeWhenRemove = true;
            resources.ApplyResources(m_treeList, "m_treeList");
            m_treeList.ItemCheckStyle = ItemCheckStyle.Organized;
            m_treeList.Name = "m_treeList";
            m_treeList.SelectionMode = ItemSelectionMode.MultiExtended;
            m_treeList.ShowRowHeader = false;
            m_treeList.ColumnNotify += OnColumnNotify;
            m_treeList.ItemNotify += OnEntityItemNotify;
            m_treeList.KeyDown += OnTreeListKeyDown;
            // 
            // m_mnuView
            // 
            m_mnuView.Commands.AddRange(new NCommand[] {m_cmdView});
            m_mnuView.ImageList = m_imageList;
            // 
            // m_cmdView
            // 
            m_cmdView.Commands.AddRange(new NCommand[] {m_cmdViewAll, m_cmdViewLocals});
            m_cmdView.Properties.ImageIndex = 0;
            m_cmdView.Properties.Text = resources.GetString("m_cmdView.Properties.Text");
            // 
            // m_cmdViewAll
            // 
            m_cmdViewAll.Properties.Text = resources.GetString("m_cmdViewAll.Properties.Text");
            // 
            // m_cmdViewLocals
            // 
            m_cmdViewLocals.Properties.Text = resources.GetString("m_cmdViewLocals.Properties.Text");
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = (ImageListStreamer) resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, "view.png");
            // 
            // m_mnuGroup
            // 
            m_mnuGroup.Commands.AddRange(new NCommand[] {m_cmdGroup});
            // 
            // m_cmdGroup
            // 
            m_cmdGroup.Commands.AddRange(new NCommand[] {m_cmdGroupMachineryView, m_cmdGroupHardwareView, m_cmdGroupClear});
            m_cmdGroup.Properties.Style = CommandStyle.Text;
            m_cmdGroup.Properties.Text = resources.GetString("m_cmdViewAll.Properties.Text");
            // 
            // m_cmdGroupMachineryView
            // 
            m_cmdGroupMachineryView.Properties.Text = resources.GetString("m_cmdGroupMachineryView.Properties.Text");
            m_cmdGroupMachineryView.Click += OnGroupMachineryViewClick;
            // 
            // m_cmdGroupHardwareView
            // 
            m_cmdGroupHardwareView.Properties.Text = resources.GetString("m_cmdGroupHardwareView.Properties.Text");
            m_cmdGroupHardwareView.Click += OnGroupHardwareViewClick;
            // 
            // m_cmdGroupClear
            // 
            m_cmdGroupClear.Properties.BeginGroup = true;
            m_cmdGroupClear.Properties.Text = resources.GetString("m_cmdGroupClear.Properties.Text");
            m_cmdGroupClear.Click += OnGroupClearClick;
            // 
            // DataStorageGroupEntitiesPane
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_treeList);
            Name = "DataStorageGroupEntitiesPane";
            ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// Row filter for the tree list: All shows every bound entity, Selected only those in the
        /// group's Entities. The value is held in _viewSelection and in the view commands' Tags.
        /// </summary>
        private enum ViewSelection
        {
            All,
            Selected
        }

    }
}
