/*
 * Shows one Xtran module as a DevExpress user control. The left pane holds the module name and one
 * nav bar group per active user processing block. The right "Status & Commands" pane holds the DSI
 * status, logical functions, relays status and DSI commands groups. Setting Module rebuilds the
 * left pane, replaces the document controller and passes that controller to every child control.
 * The controller's EntityAdded event then sends incoming data collections to the matching
 * processing control, or to all of them for voltage data. Column changes in one processing control
 * are copied to the others, so SaveLayout reads one shared column layout from the first control
 * and RestoreLayout writes it back to all of them.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents
{
  public class XtranModuleDocument : XtraUserControl, IScopeDocument
  {
    /// <summary>
    /// Maps each displayed block to its grid control. It always has the same keys as
    /// _processingBlockGroups, because the Module setter fills and clears both together.
    /// </summary>
    private readonly Dictionary<DmsXtranProcessingBlock, ProcessingControl> _processingBlockControls = new Dictionary<DmsXtranProcessingBlock, ProcessingControl>();
    /// <summary>
    /// Maps each displayed block to its nav bar group, so the layout methods can read and set that
    /// group's expanded state.
    /// </summary>
    private readonly Dictionary<DmsXtranProcessingBlock, NavBarGroup> _processingBlockGroups = new Dictionary<DmsXtranProcessingBlock, NavBarGroup>();
    private DmsXtranModule _module;
    /// <summary>
    /// Replaced on every Module assignment. Before the first assignment it is null, and so is
    /// Controller.
    /// </summary>
    private XtranModuleDocumentController _documentController;

    private IContainer components;
    private NavBarControl _navBarControlStatusCommands;
    private NavBarGroupControlContainer _navbarGrpCtnerStatus;
    private TableLayoutPanel _tlpStatusLayout;
    private NavBarControl _navbarStatusContent;
    private NavBarGroup _navBarGroupLogicalFunctions;
    private NavBarGroupControlContainer _navBarGrpCtnerLogicalFunctions;
    private LogicalFunctionsControl _logicalFunctionsControl;
    private NavBarGroupControlContainer _navBarGrpCtnerDsiStatus;
    private NavBarGroup _navBarGroupDsiStatus;
    private DsiStatusControl _dsiStatusControl;
    private SplitterControl _splitter;
    private TableLayoutPanel _tlpLeftPanel;
    private NavBarControl _navBarControlProcessingBlocks;
    private LabelControl _lblModuleName;
    private NavBarGroupControlContainer navBarGroupControlContainerDsiCommands;
    private NavBarGroup _navBarGroupDsiCommands;
    private DsiCommandsControl _dsiCommandsControl;
    private NavBarGroup _navBarGroupRelaysStatus;
    private NavBarGroupControlContainer navBarGroupControlContainerRelays;
    private RelaysStatusControl _relaysStatusControl;
    private NavBarGroup _navBarGroupStatusCommands;

    public DmsXtranModule Module
    {
      get
      {
        return _module;
      }
      set
      {
        _module = value;
        // The value must not be null, because _module.Name is read without a check.
        _lblModuleName.Text = _module.Name;

        // The old groups are reached through _processingBlockGroups, so their containers must be
        // disposed before the two dictionaries are cleared.
        _navBarControlProcessingBlocks.Groups.Clear();
        foreach (NavBarGroup oldGroup in _processingBlockGroups.Values)
        {
          oldGroup.ControlContainer?.Dispose();
        }
        _processingBlockControls.Clear();
        _processingBlockGroups.Clear();

        // The previous controller is disposed before its replacement is created. The same new
        // instance is then handed to every processing control and to the four fixed controls
        // below.
        _documentController?.Dispose();
        _documentController = new(_module);
        _documentController.EntityAdded += OnEntityAdded;

        // Only active user processing blocks are shown, in the order Sort gives: dynamic-input
        // blocks by InputId first, then the rest.
        foreach (DmsXtranProcessingBlock processingBlock in Sort(_module.UserProcessingBlocks.Where(p => p.IsActive)))
        {
          NavBarGroupControlContainer groupControlContainer = new();
          // The container joins the nav bar's Controls first and is then attached to the new group
          // as its ControlContainer.
          _navBarControlProcessingBlocks.Controls.Add(groupControlContainer);

          NavBarGroup navBarGroup = new(GetNavBarGroupTitle(processingBlock))
          {
            GroupStyle = NavBarGroupStyle.ControlContainer,
            ControlContainer = groupControlContainer,
            Expanded = true
          };
          _navBarControlProcessingBlocks.Groups.Add(navBarGroup);

          ProcessingControl processingBlockControl = new(processingBlock, _module.VoltageProcessingBlock)
          {
            Dock = DockStyle.Fill,
            ModuleController = _documentController
          };
          processingBlockControl.ColumnWidthChanged += OnProcessingControlColumnWidthChanged;
          processingBlockControl.ColumnPositionAndVisibilityChanged += OnProcessingControlColumnPositionAndVisibilityChanged;
          groupControlContainer.Controls.Add(processingBlockControl);
          // The group's height comes from the control's CalculatedHeight, so the group fits its
          // grid.
          navBarGroup.GroupClientHeight = processingBlockControl.CalculatedHeight;

          // Dictionary.Add throws on a key that is already present, so each block may appear only
          // once in the sequence.
          _processingBlockControls.Add(processingBlock, processingBlockControl);
          _processingBlockGroups.Add(processingBlock, navBarGroup);
        }

        // The four right-hand controls are created once in InitializeComponent and reused for
        // every module. Only their Module and ModuleController are rebound here, and their group
        // heights are recomputed.
        _logicalFunctionsControl.Module = _module;
        _logicalFunctionsControl.ModuleController = _documentController;
        _navBarGroupLogicalFunctions.GroupClientHeight = _logicalFunctionsControl.CalculatedHeight;
        _dsiStatusControl.ModuleController = _documentController;
        _navBarGroupDsiStatus.GroupClientHeight = _dsiStatusControl.CalculatedHeight;
        _relaysStatusControl.Module = Module;
        _relaysStatusControl.ModuleController = _documentController;
        _navBarGroupRelaysStatus.GroupClientHeight = _relaysStatusControl.CalculatedHeight;
        _dsiCommandsControl.ModuleController = _documentController;
        _navBarGroupDsiCommands.GroupClientHeight = _dsiCommandsControl.CalculatedHeight;
      }
    }

    public IDocumentController Controller => _documentController;

    public Control Control => this;

    /// <summary>
    /// A new Guid is parsed from the resource string on each access; the constructor throws
    /// FormatException if the text is not a GUID.
    /// </summary>
    public Guid LayoutIdentifier => new(Xtran.Resources.XtranModuleDocument_LayoutIdentifier);

    public XtranModuleDocument()
    {
      InitializeComponent();

      // CoreManager.Instance is a shared object, so this subscription would keep the control
      // reachable; Dispose removes it.
      CoreManager.Instance.SelectedTreeNodeChanged += OnSelectedTreeNodeChanged;
    }

    /// <summary>
    /// With no processing controls, only the right pane's width and group states are saved, through
    /// the constructor overload without column arguments. Otherwise the column settings come from
    /// the first control, since the column handlers keep every control's columns alike.
    /// </summary>
    public IXmlSerializable SaveLayout()
    {
      ProcessingControl processingControl = _processingBlockControls.Values.FirstOrDefault();
      if (processingControl == null)
      {
        return new XtranModuleDocumentLayout(navBarControlStatusCommandsWidth: _navBarControlStatusCommands.Width,
          navBarControlStatusCommandsExpanded: _navBarControlStatusCommands.OptionsNavPane.NavPaneState == NavPaneState.Expanded,
          navBarGroupDsiStatusExpanded: _navBarGroupDsiStatus.Expanded,
          navBarGroupLogicalFunctionsExpanded: _navBarGroupLogicalFunctions.Expanded,
          navBarGroupRelaysStatusExpanded: _navBarGroupRelaysStatus.Expanded,
          navBarGroupDsiCommandsExpanded: _navBarGroupDsiCommands.Expanded);
      }
      // Here the tacho block is found by the type of its input channel. If no such block is shown,
      // its flag is saved as true (expanded); the two dynamic-input flags below work the same way.
      DmsXtranProcessingBlock processingBlockTacho = _processingBlockGroups.Keys.FirstOrDefault(p => p.InputChannel is DmsXtranTachoInputChannel);
      bool processingBlocksTachoInputProcessingBlockControlExpanded = true;
      if (processingBlockTacho != null)
      {
        processingBlocksTachoInputProcessingBlockControlExpanded = _processingBlockGroups[processingBlockTacho].Expanded;
      }
      DmsXtranProcessingBlock processingBlockDynamicInput1 = _processingBlockGroups.Keys.FirstOrDefault(p
        => p.InputChannel is DmsXtranDynamicInputChannel channel && channel.InputId == DmsXtranDynamicInputId.Channel1);
      bool processingBlocksDynamicInput1ProcessingBlockControlExpanded = true;
      if (processingBlockDynamicInput1 != null)
      {
        processingBlocksDynamicInput1ProcessingBlockControlExpanded = _processingBlockGroups[processingBlockDynamicInput1].Expanded;
      }
      DmsXtranProcessingBlock processingBlockDynamicInput2 = _processingBlockGroups.Keys.FirstOrDefault(p
        => p.InputChannel is DmsXtranDynamicInputChannel channel && channel.InputId == DmsXtranDynamicInputId.Channel2);
      bool processingBlocksDynamicInput2ProcessingBlockControlExpanded = true;
      if (processingBlockDynamicInput2 != null)
      {
        processingBlocksDynamicInput2ProcessingBlockControlExpanded = _processingBlockGroups[processingBlockDynamicInput2].Expanded;
      }
      return new XtranModuleDocumentLayout(navBarControlStatusCommandsWidth: _navBarControlStatusCommands.Width,
        navBarControlStatusCommandsExpanded: _navBarControlStatusCommands.OptionsNavPane.NavPaneState == NavPaneState.Expanded,
        navBarGroupDsiStatusExpanded: _navBarGroupDsiStatus.Expanded,
        navBarGroupLogicalFunctionsExpanded: _navBarGroupLogicalFunctions.Expanded,
        navBarGroupRelaysStatusExpanded: _navBarGroupRelaysStatus.Expanded,
        navBarGroupDsiCommandsExpanded: _navBarGroupDsiCommands.Expanded,
        processingBlocksNameColumnWidth: processingControl.ColumnNameWidth,
        processingBlocksNameColumnIndex: processingControl.ColumnNameIndex,
        processingBlocksValueColumnWidth: processingControl.ColumnValueWidth,
        processingBlocksValueColumnIndex: processingControl.ColumnValueIndex,
        processingBlocksAlarmColumnWidth: processingControl.ColumnAlarmWidth,
        processingBlocksAlarmColumnIndex: processingControl.ColumnAlarmIndex,
        processingBlocksStatusColumnWidth: processingControl.ColumnStatusWidth,
        processingBlocksStatusColumnIndex: processingControl.ColumnStatusIndex,
        processingBlocksFlagsColumnVisible: processingControl.ColumnFlagsVisible,
        processingBlocksFlagsColumnIndex: processingControl.ColumnFlagsIndex,
        processingBlocksTachoInputProcessingBlockControlExpanded: processingBlocksTachoInputProcessingBlockControlExpanded,
        processingBlocksDynamicInput1ProcessingBlockControlExpanded: processingBlocksDynamicInput1ProcessingBlockControlExpanded,
        processingBlocksDynamicInput2ProcessingBlockControlExpanded: processingBlocksDynamicInput2ProcessingBlockControlExpanded);
    }

    /// <summary>
    /// Column settings go only to the controls that currently exist. A call made before Module has
    /// been set therefore restores only the right-hand pane.
    /// </summary>
    public void RestoreLayout(IXmlSerializable xml)
    {
      if (xml is null)
      {
        throw new ArgumentNullException(nameof(xml));
      }

      if (xml is not XtranModuleDocumentLayout layout)
      {
        throw new ArgumentException(SharedStrings.EXPECTEDNODEWITHSPECIFIEDNAME, nameof(xml));
      }

      // Set Layout for all components
      _navBarControlStatusCommands.OptionsNavPane.NavPaneState = layout.NavBarControlStatusCommandsExpanded ? NavPaneState.Expanded : NavPaneState.Collapsed;
      // The pane state is applied first, then the saved width.
      _navBarControlStatusCommands.Width = layout.NavBarControlStatusCommandsWidth;
      _navBarGroupDsiStatus.Expanded = layout.NavBarGroupDsiStatusExpanded;
      _navBarGroupLogicalFunctions.Expanded = layout.NavBarGroupLogicalFunctionsExpanded;
      _navBarGroupRelaysStatus.Expanded = layout.NavBarGroupRelaysStatusExpanded;
      _navBarGroupDsiCommands.Expanded = layout.NavBarGroupDsiCommandsExpanded;
      foreach (KeyValuePair<DmsXtranProcessingBlock, ProcessingControl> keyValuePair in _processingBlockControls)
      {
        keyValuePair.Value.ColumnNameWidth = layout.ProcessingBlocksNameColumnWidth;
        keyValuePair.Value.ColumnNameIndex = layout.ProcessingBlocksNameColumnIndex;
        keyValuePair.Value.ColumnValueWidth = layout.ProcessingBlocksValueColumnWidth;
        keyValuePair.Value.ColumnValueIndex = layout.ProcessingBlocksValueColumnIndex;
        keyValuePair.Value.ColumnStatusWidth = layout.ProcessingBlocksStatusColumnWidth;
        keyValuePair.Value.ColumnStatusIndex = layout.ProcessingBlocksStatusColumnIndex;
        keyValuePair.Value.ColumnAlarmWidth = layout.ProcessingBlocksAlarmColumnWidth;
        keyValuePair.Value.ColumnAlarmIndex = layout.ProcessingBlocksAlarmColumnIndex;
        keyValuePair.Value.ColumnFlagsVisible = layout.ProcessingBlocksFlagsColumnVisible;
        keyValuePair.Value.ColumnFlagsIndex = layout.ProcessingBlocksFlagsColumnIndex;
        // Expansion is restored per block. Tacho blocks are matched by block type here, and
        // dynamic-input blocks by InputId; any other block keeps its current state.
        if (_processingBlockGroups.TryGetValue(keyValuePair.Key, out NavBarGroup group))
        {
          if (keyValuePair.Key is DmsXtranTachoProcessingBlock)
          {
            group.Expanded = layout.ProcessingBlocksTachoInputProcessingBlockControlExpanded;
          }
          else if (keyValuePair.Key.InputChannel is DmsXtranDynamicInputChannel dynamicChannel)
          {
            switch (dynamicChannel.InputId)
            {
              case DmsXtranDynamicInputId.Channel1:
                group.Expanded = layout.ProcessingBlocksDynamicInput1ProcessingBlockControlExpanded;
                break;
              case DmsXtranDynamicInputId.Channel2:
                group.Expanded = layout.ProcessingBlocksDynamicInput2ProcessingBlockControlExpanded;
                break;
              // A dynamic input other than Channel1 or Channel2 throws NotSupportedException.
              default:
                throw new NotSupportedException(Rosetta.Resources.Huge_InternalError);
            }
          }
        }
      }
    }

    /// <summary>
    /// A block without an input channel is titled by its own name. Otherwise the title is "channel
    /// (block)": channel "In1" with block "Speed" gives "In1 (Speed)". A null channel name gives "
    /// (Speed)".
    /// </summary>
    private static string GetNavBarGroupTitle(DmsXtranProcessingBlock processingBlock)
    {
      if (processingBlock.InputChannel == null)
      {
        return processingBlock.Name;
      }

      return (processingBlock.InputChannel?.Name ?? string.Empty) + " (" + processingBlock.Name + ")";
    }

    /// <summary>
    /// The input is enumerated twice. Dynamic-input blocks come first, sorted by InputId; OrderBy
    /// is stable, so blocks with equal ids keep their order. The remaining blocks follow in their
    /// given order, and the result is returned read-only.
    /// </summary>
    private static IEnumerable<DmsXtranProcessingBlock> Sort(IEnumerable<DmsXtranProcessingBlock> processingBlocks)
    {
      List<DmsXtranProcessingBlock> ret = new();
      ret.AddRange(
        processingBlocks
          .Where(p => p.InputChannel is DmsXtranDynamicInputChannel)
          .OrderBy(p => ((DmsXtranDynamicInputChannel)p.InputChannel).InputId));
      ret.AddRange(
        processingBlocks
          .Where(p => p.InputChannel is not DmsXtranDynamicInputChannel));
      return ret.AsReadOnly();
    }

    /// <summary>
    /// Only a node whose configuration is a DmsXtranModule rebuilds the view. Other nodes, or null
    /// Data, leave the current module shown.
    /// </summary>
    private void OnSelectedTreeNodeChanged(CoreManager sender, EventArgs<ConfigurationTreeNode> args)
    {
      DmsXtranModule xs = args.Data?.ConfigurationNode as DmsXtranModule;
      if (xs != null)
      {
        Module = xs;
      }
    }

    /// <summary>
    /// Voltage data goes to every processing control, since each one is built with the module's
    /// voltage block. Any other data goes to the control of the entity's own block. That block must
    /// be one the Module setter displayed, or the indexer throws KeyNotFoundException.
    /// </summary>
    private void OnEntityAdded(DocumentController<DmsXtranModule> sender, EventArgs<IDataEntityItemCollection> args)
    {
      if (args.Data.ActiveEntity.ProcessingBlock is DmsXtranVoltageProcessingBlock)
      {
        // Handle voltage update for all processing block controls
        foreach (ProcessingControl item in _processingBlockControls.Values)
        {
          item.HandleVoltageUpdate(args.Data);
        }
      }
      else
      {
        _processingBlockControls[(DmsXtranProcessingBlock)args.Data.ActiveEntity.ProcessingBlock].AddDataEntityCollection(args.Data);
      }
    }

    /// <summary>
    /// Copies the sender's new column width to every other control. Each set is wrapped in
    /// Disable/EnableLayoutChangedNotification, so the receiving control takes the width without
    /// reporting it as a change of its own.
    /// </summary>
    private void OnProcessingControlColumnWidthChanged(ProcessingControl sender, ColumnEventArgs args)
    {
      foreach (ProcessingControl processingControl in _processingBlockControls.Values.Where(c => c != sender))
      {
        processingControl.DisableLayoutChangedNotification();
        processingControl.SetColumnWidth(args.Column.FieldName, args.Column.Width);
        processingControl.EnableLayoutChangedNotification();
      }
    }

    /// <summary>
    /// Copies the sender's column index and visibility to every other control. Unlike the width
    /// handler, this one does not suspend notifications.
    /// </summary>
    private void OnProcessingControlColumnPositionAndVisibilityChanged(ProcessingControl sender, ColumnEventArgs args)
    {
      foreach (ProcessingControl processingControl in _processingBlockControls.Values.Where(c => c != sender))
      {
        processingControl.SetColumnPositionAndVisibility(args.Column.FieldName, args.Column.VisibleIndex, args.Column.Visible);
      }
    }

    /// <summary>
    /// The CoreManager handler is removed only on an explicit dispose, when disposing is true. A
    /// finalizer call skips it and goes straight to the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        CoreManager.Instance.SelectedTreeNodeChanged -= OnSelectedTreeNodeChanged;
      }
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. A right-docked "Status &amp; Commands" navigation pane, 300 wide,
    /// holds a nested nav bar with four groups. A 5-pixel splitter separates it from a fill-docked
    /// left table with the module label and the processing block nav bar. The child controls start
    /// with a null Module and ModuleController until the Module setter assigns them. Layout is
    /// suspended on all containers during setup and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
      _navBarControlStatusCommands = new NavBarControl();
      _navBarGroupStatusCommands = new NavBarGroup();
      _navbarGrpCtnerStatus = new NavBarGroupControlContainer();
      _tlpStatusLayout = new TableLayoutPanel();
      _navbarStatusContent = new NavBarControl();
      _navBarGroupDsiStatus = new NavBarGroup();
      _navBarGrpCtnerDsiStatus = new NavBarGroupControlContainer();
      _dsiStatusControl = new DsiStatusControl(true);
      _navBarGrpCtnerLogicalFunctions = new NavBarGroupControlContainer();
      _logicalFunctionsControl = new LogicalFunctionsControl();
      navBarGroupControlContainerDsiCommands = new NavBarGroupControlContainer();
      _dsiCommandsControl = new DsiCommandsControl(true);
      navBarGroupControlContainerRelays = new NavBarGroupControlContainer();
      _relaysStatusControl = new RelaysStatusControl();
      _navBarGroupLogicalFunctions = new NavBarGroup();
      _navBarGroupRelaysStatus = new NavBarGroup();
      _navBarGroupDsiCommands = new NavBarGroup();
      _splitter = new SplitterControl();
      _tlpLeftPanel = new TableLayoutPanel();
      _navBarControlProcessingBlocks = new NavBarControl();
      _lblModuleName = new LabelControl();
      ((ISupportInitialize)_navBarControlStatusCommands).BeginInit();
      _navBarControlStatusCommands.SuspendLayout();
      _navbarGrpCtnerStatus.SuspendLayout();
      _tlpStatusLayout.SuspendLayout();
      ((ISupportInitialize)_navbarStatusContent).BeginInit();
      _navbarStatusContent.SuspendLayout();
      _navBarGrpCtnerDsiStatus.SuspendLayout();
      _navBarGrpCtnerLogicalFunctions.SuspendLayout();
      navBarGroupControlContainerDsiCommands.SuspendLayout();
      navBarGroupControlContainerRelays.SuspendLayout();
      _tlpLeftPanel.SuspendLayout();
      ((ISupportInitialize)_navBarControlProcessingBlocks).BeginInit();
      SuspendLayout();
      //
      // _navBarControlStatusCommands
      //
      _navBarControlStatusCommands.ActiveGroup = _navBarGroupStatusCommands;
      _navBarControlStatusCommands.AllowDrop = false;
      _navBarControlStatusCommands.Controls.Add(_navbarGrpCtnerStatus);
      _navBarControlStatusCommands.Dock = DockStyle.Right;
      _navBarControlStatusCommands.Groups.AddRange(new NavBarGroup[] { _navBarGroupStatusCommands });
      _navBarControlStatusCommands.Location = new Point(530, 0);
      _navBarControlStatusCommands.Name = "_navBarControlStatusCommands";
      _navBarControlStatusCommands.NavigationPaneGroupClientHeight = 850;
      _navBarControlStatusCommands.OptionsNavPane.ExpandedWidth = 300;
      _navBarControlStatusCommands.OptionsNavPane.ShowOverflowButton = false;
      _navBarControlStatusCommands.OptionsNavPane.ShowOverflowPanel = false;
      _navBarControlStatusCommands.OptionsNavPane.ShowSplitter = false;
      _navBarControlStatusCommands.PaintStyleKind = NavBarViewKind.NavigationPane;
      _navBarControlStatusCommands.Size = new Size(300, 850);
      _navBarControlStatusCommands.TabIndex = 5;
      //
      // _navBarGroupStatusCommands
      //
      _navBarGroupStatusCommands.Caption = "Status & Commands";
      _navBarGroupStatusCommands.ControlContainer = _navbarGrpCtnerStatus;
      _navBarGroupStatusCommands.Expanded = true;
      _navBarGroupStatusCommands.GroupClientHeight = 250;
      _navBarGroupStatusCommands.GroupStyle = NavBarGroupStyle.ControlContainer;
      _navBarGroupStatusCommands.Name = "_navBarGroupStatusCommands";
      _navBarGroupStatusCommands.NavigationPaneVisible = false;
      //
      // _navbarGrpCtnerStatus
      //
      _navbarGrpCtnerStatus.Controls.Add(_tlpStatusLayout);
      _navbarGrpCtnerStatus.Name = "_navbarGrpCtnerStatus";
      _navbarGrpCtnerStatus.Size = new Size(300, 817);
      _navbarGrpCtnerStatus.TabIndex = 0;
      //
      // _tlpStatusLayout
      //
      _tlpStatusLayout.ColumnCount = 1;
      _tlpStatusLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _tlpStatusLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      _tlpStatusLayout.Controls.Add(_navbarStatusContent, 0, 0);
      _tlpStatusLayout.Dock = DockStyle.Fill;
      _tlpStatusLayout.Location = new Point(0, 0);
      _tlpStatusLayout.Name = "_tlpStatusLayout";
      _tlpStatusLayout.RowCount = 1;
      _tlpStatusLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      _tlpStatusLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 817F));
      _tlpStatusLayout.Size = new Size(300, 817);
      _tlpStatusLayout.TabIndex = 0;
      //
      // _navbarStatusContent
      //
      _navbarStatusContent.ActiveGroup = _navBarGroupDsiStatus;
      _navbarStatusContent.Controls.Add(_navBarGrpCtnerLogicalFunctions);
      _navbarStatusContent.Controls.Add(_navBarGrpCtnerDsiStatus);
      _navbarStatusContent.Controls.Add(navBarGroupControlContainerDsiCommands);
      _navbarStatusContent.Controls.Add(navBarGroupControlContainerRelays);
      _navbarStatusContent.Groups.AddRange(new NavBarGroup[] { _navBarGroupDsiStatus, _navBarGroupLogicalFunctions, _navBarGroupRelaysStatus, _navBarGroupDsiCommands });
      _navbarStatusContent.Location = new Point(3, 3);
      _navbarStatusContent.Name = "_navbarStatusContent";
      _navbarStatusContent.OptionsNavPane.ExpandedWidth = 294;
      _navbarStatusContent.Size = new Size(294, 811);
      _navbarStatusContent.TabIndex = 0;
      _navbarStatusContent.Text = "navBarControl1";
      //
      // _navBarGroupDsiStatus
      //
      _navBarGroupDsiStatus.Caption = "DSI Status";
      _navBarGroupDsiStatus.ControlContainer = _navBarGrpCtnerDsiStatus;
      _navBarGroupDsiStatus.Expanded = true;
      _navBarGroupDsiStatus.GroupClientHeight = 120;
      _navBarGroupDsiStatus.GroupStyle = NavBarGroupStyle.ControlContainer;
      _navBarGroupDsiStatus.Name = "_navBarGroupDsiStatus";
      //
      // _navBarGrpCtnerDsiStatus
      //
      _navBarGrpCtnerDsiStatus.Controls.Add(_dsiStatusControl);
      _navBarGrpCtnerDsiStatus.Name = "_navBarGrpCtnerDsiStatus";
      _navBarGrpCtnerDsiStatus.Size = new Size(286, 116);
      _navBarGrpCtnerDsiStatus.TabIndex = 1;
      //
      // _dsiStatusControl
      //
      _dsiStatusControl.Appearance.BackColor = Color.Transparent;
      _dsiStatusControl.Appearance.Options.UseBackColor = true;
      _dsiStatusControl.AutoSize = true;
      _dsiStatusControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _dsiStatusControl.Dock = DockStyle.Fill;
      _dsiStatusControl.Location = new Point(0, 0);
      _dsiStatusControl.MinimumSize = new Size(0, 250);
      _dsiStatusControl.ModuleController = null;
      _dsiStatusControl.Name = "_dsiStatusControl";
      _dsiStatusControl.Size = new Size(286, 250);
      _dsiStatusControl.TabIndex = 0;
      //
      // _navBarGrpCtnerLogicalFunctions
      //
      _navBarGrpCtnerLogicalFunctions.Controls.Add(_logicalFunctionsControl);
      _navBarGrpCtnerLogicalFunctions.Name = "_navBarGrpCtnerLogicalFunctions";
      _navBarGrpCtnerLogicalFunctions.Size = new Size(286, 76);
      _navBarGrpCtnerLogicalFunctions.TabIndex = 0;
      //
      // _logicalFunctionsControl
      //
      _logicalFunctionsControl.Appearance.BackColor = Color.Transparent;
      _logicalFunctionsControl.Appearance.Options.UseBackColor = true;
      _logicalFunctionsControl.Dock = DockStyle.Fill;
      _logicalFunctionsControl.Location = new Point(0, 0);
      _logicalFunctionsControl.Module = null;
      _logicalFunctionsControl.ModuleController = null;
      _logicalFunctionsControl.Name = "_logicalFunctionsControl";
      _logicalFunctionsControl.Size = new Size(286, 76);
      _logicalFunctionsControl.TabIndex = 1;
      //
      // navBarGroupControlContainerDsiCommands
      //
      navBarGroupControlContainerDsiCommands.Controls.Add(_dsiCommandsControl);
      navBarGroupControlContainerDsiCommands.Name = "navBarGroupControlContainerDsiCommands";
      navBarGroupControlContainerDsiCommands.Size = new Size(286, 596);
      navBarGroupControlContainerDsiCommands.TabIndex = 2;
      //
      // _dsiCommandsControl
      //
      _dsiCommandsControl.Appearance.BackColor = Color.Transparent;
      _dsiCommandsControl.Appearance.Options.UseBackColor = true;
      _dsiCommandsControl.AutoSize = true;
      _dsiCommandsControl.Dock = DockStyle.Fill;
      _dsiCommandsControl.Location = new Point(0, 0);
      _dsiCommandsControl.MaximumSize = new Size(300, 286);
      _dsiCommandsControl.MinimumSize = new Size(256, 286);
      _dsiCommandsControl.ModuleController = null;
      _dsiCommandsControl.Name = "_dsiCommandsControl";
      _dsiCommandsControl.Size = new Size(286, 286);
      _dsiCommandsControl.TabIndex = 3;
      //
      // navBarGroupControlContainerRelays
      //
      navBarGroupControlContainerRelays.Controls.Add(_relaysStatusControl);
      navBarGroupControlContainerRelays.Name = "navBarGroupControlContainerRelays";
      navBarGroupControlContainerRelays.Size = new Size(286, 76);
      navBarGroupControlContainerRelays.TabIndex = 3;
      //
      // _relaysStatusControl
      //
      _relaysStatusControl.Appearance.BackColor = Color.Transparent;
      _relaysStatusControl.Appearance.Options.UseBackColor = true;
      _relaysStatusControl.Dock = DockStyle.Fill;
      _relaysStatusControl.Location = new Point(0, 0);
      _relaysStatusControl.Module = null;
      _relaysStatusControl.ModuleController = null;
      _relaysStatusControl.Name = "_relaysStatusControl";
      _relaysStatusControl.Size = new Size(286, 76);
      _relaysStatusControl.TabIndex = 2;
      //
      // _navBarGroupLogicalFunctions
      //
      _navBarGroupLogicalFunctions.Caption = "Logical Functions";
      _navBarGroupLogicalFunctions.ControlContainer = _navBarGrpCtnerLogicalFunctions;
      _navBarGroupLogicalFunctions.Expanded = true;
      _navBarGroupLogicalFunctions.GroupClientHeight = 80;
      _navBarGroupLogicalFunctions.GroupStyle = NavBarGroupStyle.ControlContainer;
      _navBarGroupLogicalFunctions.Name = "_navBarGroupLogicalFunctions";
      //
      // _navBarGroupRelaysStatus
      //
      _navBarGroupRelaysStatus.Caption = "Relays Status";
      _navBarGroupRelaysStatus.ControlContainer = navBarGroupControlContainerRelays;
      _navBarGroupRelaysStatus.Expanded = true;
      _navBarGroupRelaysStatus.GroupClientHeight = 80;
      _navBarGroupRelaysStatus.GroupStyle = NavBarGroupStyle.ControlContainer;
      _navBarGroupRelaysStatus.Name = "_navBarGroupRelaysStatus";
      //
      // _navBarGroupDsiCommands
      //
      _navBarGroupDsiCommands.Caption = "DSI Commands";
      _navBarGroupDsiCommands.ControlContainer = navBarGroupControlContainerDsiCommands;
      _navBarGroupDsiCommands.Expanded = true;
      _navBarGroupDsiCommands.GroupClientHeight = 600;
      _navBarGroupDsiCommands.GroupStyle = NavBarGroupStyle.ControlContainer;
      _navBarGroupDsiCommands.Name = "_navBarGroupDsiCommands";
      //
      // _splitter
      //
      _splitter.Dock = DockStyle.Right;
      _splitter.Location = new Point(525, 0);
      _splitter.Name = "_splitter";
      _splitter.Size = new Size(5, 850);
      _splitter.TabIndex = 11;
      _splitter.TabStop = false;
      //
      // _tlpLeftPanel
      //
      _tlpLeftPanel.ColumnCount = 1;
      _tlpLeftPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _tlpLeftPanel.Controls.Add(_navBarControlProcessingBlocks, 0, 1);
      _tlpLeftPanel.Controls.Add(_lblModuleName, 0, 0);
      _tlpLeftPanel.Dock = DockStyle.Fill;
      _tlpLeftPanel.Location = new Point(0, 0);
      _tlpLeftPanel.Name = "_tlpLeftPanel";
      _tlpLeftPanel.RowCount = 2;
      _tlpLeftPanel.RowStyles.Add(new RowStyle());
      _tlpLeftPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      _tlpLeftPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      _tlpLeftPanel.Size = new Size(525, 850);
      _tlpLeftPanel.TabIndex = 12;
      //
      // _navBarControlProcessingBlocks
      //
      _navBarControlProcessingBlocks.AllowDrop = false;
      _navBarControlProcessingBlocks.Dock = DockStyle.Fill;
      _navBarControlProcessingBlocks.Location = new Point(3, 23);
      _navBarControlProcessingBlocks.Name = "_navBarControlProcessingBlocks";
      _navBarControlProcessingBlocks.OptionsNavPane.ExpandedWidth = 519;
      _navBarControlProcessingBlocks.Size = new Size(519, 824);
      _navBarControlProcessingBlocks.SkinExplorerBarViewScrollStyle = SkinExplorerBarViewScrollStyle.ScrollBar;
      _navBarControlProcessingBlocks.TabIndex = 8;
      _navBarControlProcessingBlocks.Text = "navBarControl1";
      //
      // _lblModuleName
      //
      _lblModuleName.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Bold);
      _lblModuleName.Appearance.Options.UseFont = true;
      _lblModuleName.Location = new Point(10, 3);
      _lblModuleName.Margin = new Padding(10, 3, 3, 3);
      _lblModuleName.Name = "_lblModuleName";
      _lblModuleName.Size = new Size(82, 14);
      _lblModuleName.TabIndex = 9;
      _lblModuleName.Text = "Module Name";
      //
      // XtranModuleDocument
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(_tlpLeftPanel);
      Controls.Add(_splitter);
      Controls.Add(_navBarControlStatusCommands);
      Name = "XtranModuleDocument";
      Size = new Size(830, 850);
      ((ISupportInitialize)_navBarControlStatusCommands).EndInit();
      _navBarControlStatusCommands.ResumeLayout(false);
      _navbarGrpCtnerStatus.ResumeLayout(false);
      _tlpStatusLayout.ResumeLayout(false);
      ((ISupportInitialize)_navbarStatusContent).EndInit();
      _navbarStatusContent.ResumeLayout(false);
      _navBarGrpCtnerDsiStatus.ResumeLayout(false);
      _navBarGrpCtnerDsiStatus.PerformLayout();
      _navBarGrpCtnerLogicalFunctions.ResumeLayout(false);
      navBarGroupControlContainerDsiCommands.ResumeLayout(false);
      navBarGroupControlContainerDsiCommands.PerformLayout();
      navBarGroupControlContainerRelays.ResumeLayout(false);
      _tlpLeftPanel.ResumeLayout(false);
      _tlpLeftPanel.PerformLayout();
      ((ISupportInitialize)_navBarControlProcessingBlocks).EndInit();
      ResumeLayout(false);
    }
  }
}
