/*
 * Shows the live outputs of one processing block in a read-only grid grouped by extraction. Above
 * the grid, a header panel shows a sensor-OK indicator and a level value read from a voltage
 * entity. The constructor builds one row object per displayed value component, assigns each its
 * index in the bound list, computes the height the control needs, and indexes the rows by their
 * configuration entity. Callers then pass item collections through AddDataEntityCollection and
 * HandleVoltageUpdate, which makes the row objects subscribe to data. When data arrives, a row
 * object reformats its value, status, alarm and flags and raises RowUpdated; the control then
 * resets that list position on the UI thread. Sensor-OK changes come from the ModuleController's
 * event, and column width and position changes are reported out through two events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope.Dms.DocumentsControllers;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran;

using Resources = ch.AlraBex.Lantaria.Client.Scope.Dms.Properties.Resources;
using ConfigurationView = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView;

public class ProcessingControl : XtraUserControl
{
  /// <summary>
  /// Set once, in the constructor. It is the sum of the margins, the header height, the info panel
  /// height when there is an input channel, one RowHeight per row and one GroupRowHeight per
  /// extraction group that produced rows. With the sizes set in InitializeComponent: 4+4 (main
  /// layout) + 4+4 (control) + 4+4 (grid) + 29 header + 58 info panel = 111. One phasor entity
  /// alone in its group then adds 3×29 rows + 29 for the group row = 116, giving 227.
  /// </summary>
  public int CalculatedHeight { get; private set; }

  #region ModuleController
  private XtranModuleDocumentController _moduleController;
  /// <summary>
  /// The setter detaches from the previous controller before storing the new one, so at most one
  /// controller drives the sensor-OK display. Assigning null disables the control.
  /// </summary>
  public XtranModuleDocumentController ModuleController
  {
    get { return _moduleController; }
    set
    {
      if (_moduleController != null)
      {
        _moduleController.SensorOkStatusChanged -= OnSensorOkStatusChanged;
      }
      _moduleController = value;
      // A null controller, a null DataInterface or missing state support all yield false, and that
      // disables the whole control.
      Enabled = _moduleController?.DataInterface?.IsStatesSupported == true;
      if (_moduleController != null)
      {
        _moduleController.SensorOkStatusChanged += OnSensorOkStatusChanged;
      }
    }
  }
  #endregion ModuleController
  /// <summary>
  /// Created once in the constructor, so OnRowUpdated hands the same delegate instance to
  /// BeginInvoke on every update.
  /// </summary>
  private readonly Action<int> _resetItem;
  /// <summary>
  /// Feeds only the Level label and is never part of the grid list. It is null when the processing
  /// block has no input channel.
  /// </summary>
  private IDataEntityInfo _voltageDataEntityInfo;
  private readonly DmsXtranProcessingBlock _processingBlock;

  private IContainer components;
  private GridControl m_gridControl;
  private GridView m_gridView;
  private GridColumn m_colExtractionName;
  private GridColumn m_colName;
  private GridColumn m_colAlarm;
  private GridColumn m_colStatus;
  private TableLayoutPanel m_tlpMainLayout;
  private GridColumn m_colValue;
  private GridColumn m_colFlags;
  private RepositoryItemImageComboBox m_statusRepositoryItemImageComboBox;
  private ImageList m_statusImageList;
  private ToolTipController m_toolTipController;
  private TableLayoutPanel m_tableLayoutPanelGeneralInfo;
  private LabelControl m_lblSensorOk;
  private ColorStatusControl m_gaugeCtrlSensorOk;
  private LabelControl m_lblSensorOkState;
  private LabelControl m_labelControlSensorLabel;
  private LabelControl m_labelControlLevel;

  #region Columns properties

  #region ColumnName
  /// <summary>
  /// gets/sets the width of the column Name
  /// </summary>
  public int ColumnNameWidth
  {
    get => m_colName.Width;
    set => m_colName.Width = value;
  }
  /// <summary>
  /// Gets/set the index of the column Name
  /// </summary>
  public int ColumnNameIndex
  {
    get => m_colName.VisibleIndex;
    set => m_colName.VisibleIndex = value;
  }
  #endregion ColumnName

  #region ColumnValue
  /// <summary>
  /// gets/sets the width of the column value
  /// </summary>
  public int ColumnValueWidth
  {
    get => m_colValue.Width;
    set => m_colValue.Width = value;
  }
  /// <summary>
  /// Gets/Sets the index of the column value
  /// </summary>
  public int ColumnValueIndex
  {
    get => m_colValue.VisibleIndex;
    set => m_colValue.VisibleIndex = value;
  }
  #endregion ColumnValue

  #region ColumnStatus
  /// <summary>
  /// gets/sets the width of the column Status
  /// </summary>
  public int ColumnStatusWidth
  {
    get => m_colStatus.Width;
    set => m_colStatus.Width = value;
  }
  /// <summary>
  /// Gets/set the index of the column Status
  /// </summary>
  public int ColumnStatusIndex
  {
    get => m_colStatus.VisibleIndex;
    set => m_colStatus.VisibleIndex = value;
  }
  #endregion ColumnStatus

  #region ColumnAlarm
  /// <summary>
  /// gets/sets the width of the column alarm
  /// </summary>
  public int ColumnAlarmWidth
  {
    get => m_colAlarm.Width;
    set => m_colAlarm.Width = value;
  }
  /// <summary>
  /// Gets/Sets the index of the column alarm
  /// </summary>
  public int ColumnAlarmIndex
  {
    get => m_colAlarm.VisibleIndex;
    set => m_colAlarm.VisibleIndex = value;
  }
  #endregion ColumnAlarm

  #region ColumnFlags
  /// <summary>
  /// Gets/set if the Flags column is visible or not
  /// </summary>
  public bool ColumnFlagsVisible
  {
    // The Flags column is given no VisibleIndex in InitializeComponent, so it starts hidden until
    // a caller sets this to true.
    get => m_colFlags.Visible;
    set => m_colFlags.Visible = value;
  }
  /// <summary>
  /// Gets/Sets the index of the column flags
  /// </summary>
  public int ColumnFlagsIndex
  {
    get => m_colFlags.VisibleIndex;
    set => m_colFlags.VisibleIndex = value;
  }
  #endregion ColumnFlags
  #endregion Columns properties

  #region Data

  /// <summary>
  /// The grid's data source. Every item's row position equals its index in this list, because
  /// InitializeGridDataEntities hands out rowIndex in the same order it adds items. ResetItem
  /// depends on that match to refresh the right row.
  /// </summary>
  private readonly BindingList<IDataEntityInfo> _dataEntitiesInfo = new BindingList<IDataEntityInfo>();
  /// <summary>
  /// Maps each configuration entity to every row built from it, for example three rows for one
  /// phasor. This lets AddDataEntityCollection attach one item collection to all of them.
  /// </summary>
  private readonly Dictionary<IDataEntity, List<IDataEntityInfo>> _dataEntitiesDataEntityInfo = new Dictionary<IDataEntity, List<IDataEntityInfo>>();
  #endregion Data

  #region Construction/Destruction


  /// <summary>
  /// Builds the Instance
  /// </summary>
  public ProcessingControl(DmsXtranProcessingBlock processingBlock, DmsXtranVoltageProcessingBlock voltageProcessingBlock)
  {
    _processingBlock = processingBlock;
    // Creates the grid, columns and labels. Every following line uses those fields, so this call
    // must come first.
    InitializeComponent();
    _resetItem = ResetItem;
    // Flags cells are written through HexaDecimalFormatter as 0x followed by the value's X format.
    m_colFlags.DisplayFormat.FormatType = FormatType.Custom;
    m_colFlags.DisplayFormat.Format = new HexaDecimalFormatter();
    m_gridControl.DataSource = _dataEntitiesInfo;
    // The voltage entity is set up before the rows. InitializeGridDataEntities checks InputChannel
    // itself to decide whether to count the info panel height.
    InitializeVoltageDataEntity(processingBlock, voltageProcessingBlock);
    InitializeGridDataEntities(processingBlock);
  }



  /// <summary>
  /// Releases unmanaged and - optionally - managed resources.
  /// </summary>
  /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources./&gt;.</param>
  protected override void Dispose(bool disposing)
  {
    // Each row object unregisters from its item collection and disposes its alarm parameter,
    // whatever the value of disposing.
    foreach (IDataEntityInfo dataEntityInfo in _dataEntitiesInfo)
    {
      dataEntityInfo.Dispose();
    }
    if (_voltageDataEntityInfo != null)
    {
      // The handler is detached first, so any later update from the voltage entity no longer
      // reaches OnVoltageDataEntityUpdated.
      _voltageDataEntityInfo.RowUpdated -= OnVoltageDataEntityUpdated;
      _voltageDataEntityInfo.Dispose();
    }
    if (disposing)
    {
      components?.Dispose();
    }
    base.Dispose(disposing);
  }
  #endregion Construction/Destruction

  /// <summary>
  /// Gives the collection to every row built for its active entity. The DataEntityItem setter
  /// unregisters a row from any previous collection and registers it with the new one. The
  /// dictionary indexer throws KeyNotFoundException for an entity that has no rows here, such as an
  /// inactive entity or one of a type the grid skips.
  /// </summary>
  public void AddDataEntityCollection(IDataEntityItemCollection collection)
  {
    var dataEntityInfos = _dataEntitiesDataEntityInfo[collection.ActiveEntity];
    foreach (IDataEntityInfo dataEntityInfo in dataEntityInfos)
    {
      dataEntityInfo.DataEntityItem = collection;
    }
  }


  public void HandleVoltageUpdate(IDataEntityItemCollection dataItemCollection)
  {
    // Collections for any other entity are ignored, so a caller may pass every voltage collection.
    // Only the one matching the entity chosen in InitializeVoltageDataEntity gets attached.
    if (_voltageDataEntityInfo != null && _voltageDataEntityInfo.Configuration.Equals(dataItemCollection.ActiveEntity))
    {
      _voltageDataEntityInfo.DataEntityItem = dataItemCollection;
    }
  }

  /// <summary>
  /// Sets the width of a given column
  /// </summary>
  /// <param name="fieldName">Name of the field representing the column</param>
  /// <param name="width">Value of the width</param>
  public void SetColumnWidth(string fieldName, int width)
  {
    // Field names are the bound property names, for example DisplayValue for the Value column. An
    // unknown name changes nothing.
    GridColumn column = m_gridView.Columns.ColumnByFieldName(fieldName);
    if (column != null)
    {
      column.Width = width;
    }
  }

  /// <summary>
  /// Sets the position and visibility of a given column
  /// </summary>
  /// <param name="fieldName"></param>
  /// <param name="visibleIndex"></param>
  /// <param name="visible"></param>
  public void SetColumnPositionAndVisibility(string fieldName, int visibleIndex, bool visible)
  {
    GridColumn column = m_gridView.Columns.ColumnByFieldName(fieldName);
    if (column != null)
    {
      column.Visible = visible;
      column.VisibleIndex = visibleIndex;
    }
  }


  /// <summary>
  /// Enable the event : <see cref="ColumnWidthChanged"/> Notify table layout changed.
  /// </summary>
  public void EnableLayoutChangedNotification()
  {
    // Callers can bracket their own SetColumnWidth calls with DisableLayoutChangedNotification and
    // this method, so the widths they apply are not reported back through ColumnWidthChanged.
    m_gridView.Layout += OnLayoutChanged;
  }


  /// <summary>
  /// Disable the event : <see cref="ColumnWidthChanged"/> Notify table layout changed.
  /// </summary>
  public void DisableLayoutChangedNotification()
  {
    m_gridView.Layout -= OnLayoutChanged;
  }
  #region Private methods

  /// <summary>
  /// A dynamic channel whose InputId is Channel1 reads DCCh1, any other dynamic input reads DCCh2,
  /// and a non-dynamic or null channel selects DCAux. The info object is created only when a
  /// channel exists. Without a channel, the Sensor OK and Level panel is hidden and the selected
  /// entity goes unused.
  /// </summary>
  private void InitializeVoltageDataEntity(DmsXtranProcessingBlock processingBlock, DmsXtranVoltageProcessingBlock voltageProcessingBlock)
  {
    DmsXtranDeviceScalarDataEntity dataEntity;
    if (processingBlock.InputChannel is DmsXtranDynamicInputChannel dynamicInputChannel)
    {
      dataEntity = dynamicInputChannel.InputId == DmsXtranDynamicInputId.Channel1 ? voltageProcessingBlock.DCCh1 : voltageProcessingBlock.DCCh2;
    }
    else
    {
      dataEntity = voltageProcessingBlock.DCAux;
    }

    if (processingBlock.InputChannel != null)
    {
      // Row position 0 has no meaning here, because this object is not in _dataEntitiesInfo and
      // its RowUpdated event goes to OnVoltageDataEntityUpdated instead of OnRowUpdated.
      _voltageDataEntityInfo = new ScalarDataEntityInfo(dataEntity, 0);
      _voltageDataEntityInfo.RowUpdated += OnVoltageDataEntityUpdated;
    }
    else
    {
      m_tableLayoutPanelGeneralInfo.Visible = false;
    }
  }

  private void OnVoltageDataEntityUpdated(IDataEntityInfo dataEntityInfo, int row)
  {
    // Runs on the UI thread. If the module that owns the input channel in the hardware view
    // differs from the block's module, the label shows a message naming that module instead of a
    // value. Otherwise it shows the latest value with three decimals. If the owner is not a
    // DmsModule, the label stays as it was.
    this.InvokeIfRequired(() =>
    {
      // InputChannel is not null here, because this handler is only attached when a channel
      // exists.
      var voltageOwner = _processingBlock.InputChannel.GetParent(ConfigurationView.Hardware) as DmsModule;
      if (voltageOwner != null)
      {
        bool diffModule = !_processingBlock.Module.Equals(voltageOwner);
        m_labelControlLevel.Text = diffModule ? string.Format(Resources.ProcessingControl_CheckOnOtherModule, voltageOwner.Name) : dataEntityInfo.GetDisplayValue(Constants.FloatingFormatThreeDecimal, null);
      }
    });
  }

  private void InitializeGridDataEntities(DmsXtranProcessingBlock processingBlock)
  {
    // Only active entities are used, ordered by name. GroupBy keeps that order inside each owner
    // group. The grid itself groups and sorts by ExtractionName, which is the owner's name.
    IOrderedEnumerable<DmsXtranStaticDataEntity> dataEntities = processingBlock.GetEntities<DmsXtranStaticDataEntity>().
      Values.Where(e => e.IsActive).OrderBy(e => e.Name);
    #region Compute the optimal height of the control without vertical scrolling 
    // general height >> margin of table layout control containing all (TLC) + margin of general table layout control + margin of the current control + margin of the Grid Control
    int calculatedHeight = m_tlpMainLayout.Margin.Bottom + m_tlpMainLayout.Margin.Top + Margin.Bottom + Margin.Top
                           + m_gridControl.Margin.Bottom + m_gridControl.Margin.Top
    // height of the grid header
                           + m_gridView.ColumnPanelRowHeight;
    // The height of the table displaying the sensor and level values
    if (processingBlock.InputChannel != null)
    {
      // the height of the table displaying the sensor and level values.
      calculatedHeight += m_tableLayoutPanelGeneralInfo.Height;
    }
    #endregion Compute the optimal height ...

    // Must stay equal to the item's index in _dataEntitiesInfo, so it increments only when an item
    // is added.
    int rowIndex = 0;
    foreach (IGrouping<string, DmsXtranStaticDataEntity> dataEntityGroup in dataEntities.GroupBy(e => e.EntityOwner.Name))
    {
      bool atLeastOne = false; // variable used to update the overall height (as the some of the processnig block might not support some data entities)
      foreach (DmsXtranStaticDataEntity dataEntity in dataEntityGroup)
      {
        // Each matched entity becomes one row per component. A phasor gives 3 rows (amplitude,
        // frequency, phase), a frequency line gives 2 (amplitude, frequency), a vector gives 2
        // (amplitude, phase), a DmsXtranSElteToEntity gives 2 (amplitude, orientation) and a
        // scalar gives 1. Each row adds one RowHeight.
        if (dataEntity is DmsXtranPhasorDataEntity phasorDataEntity)
        {
          _dataEntitiesInfo.Add(new PhasorDataEntityInfo(phasorDataEntity, ValueType.Amplitude, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
          _dataEntitiesInfo.Add(new PhasorDataEntityInfo(phasorDataEntity, ValueType.Frequency, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
          _dataEntitiesInfo.Add(new PhasorDataEntityInfo(phasorDataEntity, ValueType.Phase, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
        }
        else if (dataEntity is DmsXtranFrequencyLineDataEntity frequencyLineDataEntity)
        {
          _dataEntitiesInfo.Add(new FrequencyLineDataEntityInfo(frequencyLineDataEntity, ValueType.Amplitude, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
          _dataEntitiesInfo.Add(new FrequencyLineDataEntityInfo(frequencyLineDataEntity, ValueType.Frequency, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
        }
        else if (dataEntity is DmsXtranVectorDataEntity vectorDataEntity)
        {
          _dataEntitiesInfo.Add(new VectorLineDataEntityInfo(vectorDataEntity, ValueType.Amplitude, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
          _dataEntitiesInfo.Add(new VectorLineDataEntityInfo(vectorDataEntity, ValueType.Phase, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
        }
        else if (dataEntity is DmsXtranSElteToEntity sElteToEntity)
        {
          _dataEntitiesInfo.Add(new SElteToEntityInfo(sElteToEntity, ValueType.Amplitude, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
          _dataEntitiesInfo.Add(new SElteToEntityInfo(sElteToEntity, ValueType.Orientation, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
        }
        else if (dataEntity is DmsXtranScalarDataEntity scalarDataEntity)
        {
          _dataEntitiesInfo.Add(new ScalarDataEntityInfo(scalarDataEntity, rowIndex++));
          calculatedHeight += m_gridView.RowHeight; // Row height of the grid view
        }
        else
        {
          // Entities of any other type get no row and leave atLeastOne unchanged, so they add no
          // height.
          continue;
        }
        atLeastOne = true;
      }
      if (atLeastOne)
      {
        calculatedHeight += m_gridView.GroupRowHeight;
      }
    }
    // The height is final here, before any data subscription exists.
    CalculatedHeight = calculatedHeight;
    // Builds the entity-to-rows index and subscribes OnRowUpdated for the grid rows only. The
    // voltage object is not in this list, so AddDataEntityCollection never reaches it.
    foreach (IDataEntityInfo dataEntityInfo in _dataEntitiesInfo)
    {
      List<IDataEntityInfo> dataEntityInfos;
      if (_dataEntitiesDataEntityInfo.TryGetValue(dataEntityInfo.Configuration, out dataEntityInfos))
      {
        dataEntityInfos.Add(dataEntityInfo);
      }
      else
      {
        _dataEntitiesDataEntityInfo.Add(dataEntityInfo.Configuration, new List<IDataEntityInfo> { dataEntityInfo });
      }
      dataEntityInfo.RowUpdated += OnRowUpdated;
    }
  }





  /// <summary>
  /// When called off the UI thread, it reposts itself with BeginInvoke and returns without waiting.
  /// Only events for this block's input channel are handled. If the block's hardware-view parent is
  /// not its own module, the label names that module. Otherwise, a NotOk status starts the
  /// grey/green blinking with red text, and any other status sets a steady green indicator with
  /// green text.
  /// </summary>
  private void OnSensorOkStatusChanged(IDocumentController sender, SensorOkStateChangeEventArgs args)
  {
    if (InvokeRequired)
    {
      BeginInvoke(new Action<IDocumentController, SensorOkStateChangeEventArgs>(OnSensorOkStatusChanged), sender, args);
      return;
    }

    if (_processingBlock?.InputChannel != null && _processingBlock.InputChannel.Id.Equals(args.InputChannel.Id))
    {
      var sensorOkOwner = _processingBlock.GetParent(ConfigurationView.Hardware) as DmsModule;
      if (sensorOkOwner != null)
      {
        if (!_processingBlock.Module.Equals(sensorOkOwner))
        {
          m_lblSensorOkState.Text = string.Format(Resources.ProcessingControl_CheckOnOtherModule, sensorOkOwner.Name);
        }
        else
        {
          if (args.Status.Equals(DmsStatesDefinitionProvider.SensorOkStatus.NotOk))
          {
            // The blinking start and the text change are applied only when the indicator is not
            // already blinking, so repeated NotOk events do not restart the blinking.
            if (!m_gaugeCtrlSensorOk.Blinking)
            {
              m_gaugeCtrlSensorOk.StartBlinking(ColorStatus.Grey, ColorStatus.Green);
              m_lblSensorOkState.Text = Resources.ProcessingControl_SensorNotOk;
              m_lblSensorOkState.ForeColor = Color.Red;
            }
          }
          else
          {
            m_gaugeCtrlSensorOk.State = ColorStatus.Green;
            m_lblSensorOkState.Text = Resources.ProcessingControl_SensorOk;
            m_lblSensorOkState.ForeColor = Color.Green;
          }
        }
      }
    }
  }
  /// <summary>
  /// Handle the grid update (see <see cref="IDataEntityInfo.RowUpdated"/>)
  /// </summary>
  /// <param name="dataEntityInfo">not used : contain the updated information about the row</param>
  /// <param name="rowPosition">position of the updated row</param>
  private void OnRowUpdated(IDataEntityInfo dataEntityInfo, int rowPosition)
  {
    // ResetItem works on the BindingList bound to the grid, so it has to run on the UI thread.
    // BeginInvoke queues it without blocking the data thread. It needs a window handle, so updates
    // that arrive before the handle exists or after disposal are skipped.
    if (!IsHandleCreated || IsDisposed)
    {
      return;
    }
    // The position is passed as the argument, so each queued reset targets the row that changed,
    // even when several updates arrive before the UI thread runs them.
    BeginInvoke(_resetItem, rowPosition);
  }

  /// <summary>
  /// notify update to the <see cref="_dataEntitiesInfo"/>
  /// </summary>
  /// <param name="rowPosition"></param>
  private void ResetItem(int rowPosition) => _dataEntitiesInfo.ResetItem(rowPosition);



  #region Event Handler
  /// <summary>
  /// Preventcollapsing
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void OnGroupRowCollapsing(object sender, RowAllowEventArgs e)
  {
    // AutoExpandAllGroups opens every group and this handler refuses every collapse. Groups
    // therefore stay open, and the shown rows match CalculatedHeight.
    e.Allow = false;
  }

  /// <summary>
  /// Draw an alarm control
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
  {
    // An alarm cell holds an AlarmControlParameter. Its control is sized to the cell, rendered
    // into a temporary bitmap and drawn at the cell's position. The display text is cleared so the
    // object's text is not painted. Cells holding anything else keep the grid's normal drawing.
    if (e.Column == m_colAlarm)
    {
      AlarmControlParameter alarmControlParameter = e.CellValue as AlarmControlParameter;
      if (alarmControlParameter != null)
      {
        alarmControlParameter.AlarmControl.Bounds = e.Bounds;
        Bitmap bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height);
        alarmControlParameter.AlarmControl.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        e.DisplayText = string.Empty;
        e.Graphics.DrawImage(bitmap, e.Bounds.Location);
        bitmap.Dispose();
      }
    }
  }

  /// <summary>
  /// Remove undesired buttons of the menu popup
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
  {
    // Only the row context menu is trimmed. Items are matched by their localized caption, so
    // hiding works in whichever language GridLocalizer is set to.
    if (e.MenuType == GridMenuType.Row)
    {
      // remove grouping
      DevExpress.Utils.Menu.DXMenuItem item = GetItemByStringId(e.Menu, GridStringId.MenuColumnGroupBox); // show group by box
      if (item != null)
      {
        item.Visible = false;
      }
      item = GetItemByStringId(e.Menu, GridStringId.MenuColumnGroup); // group by this column
      if (item != null)
      {
        item.Visible = false;
      }
      item = GetItemByStringId(e.Menu, GridStringId.MenuColumnUnGroup); // ungroup
      if (item != null)
      {
        item.Visible = false;
      }
      item = GetItemByStringId(e.Menu, GridStringId.MenuGroupPanelClearGrouping); // clear grouping
      if (item != null)
      {
        item.Visible = false;
      }

      // remove sorting
      item = GetItemByStringId(e.Menu, GridStringId.MenuColumnSortDescending); // sort descending
      if (item != null)
      {
        item.Visible = false;
      }
      item = GetItemByStringId(e.Menu, GridStringId.MenuColumnSortAscending); // sort ascending
      if (item != null)
      {
        item.Visible = false;
      }
    }
  }

  /// <summary>
  /// A linear search of the top-level items only. It compares each caption with the active
  /// localizer's text for the id and returns the first match, or null if none matches.
  /// </summary>
  private static DevExpress.Utils.Menu.DXMenuItem GetItemByStringId(DevExpress.Utils.Menu.DXPopupMenu menu, GridStringId id)
  {
    foreach (DevExpress.Utils.Menu.DXMenuItem item in menu.Items)
    {
      if (item.Caption == GridLocalizer.Active.GetLocalizedString(id))
      {
        return item;
      }
    }
    return null;
  }

  private void OnToolTipGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
  {
    // Acts only when no tooltip has been supplied yet and the mouse is over a Flags cell. The
    // title joins the row handle, a resource string and the column. The text lists the flags that
    // are set.
    if (e.Info == null && e.SelectedControl == m_gridControl)
    {
      GridHitInfo hitInfo = m_gridView.CalcHitInfo(e.ControlMousePosition);
      if (hitInfo.InRowCell && hitInfo.Column == m_colFlags)
      {
        // check if value of flags is valid
        object value = m_gridView.GetRowCellValue(hitInfo.RowHandle, m_colFlags);
        // Cell values that are not DmsDataFlags produce no tooltip.
        if (value is DmsDataFlags dataFlags)
        {
          string toolTipText = GetFlagsDetail(dataFlags);
          string toolTipTitle = $"{hitInfo.RowHandle}{Resources.Code_407_ProcessingControl_AT}{hitInfo.Column}";
          e.Info = new ToolTipControlInfo(toolTipTitle, toolTipText);
        }
      }
    }
  }

  /// <summary>
  /// For None, it returns only the localized name of None. Otherwise, every defined value whose
  /// bits are all set in flags adds one line, in Enum.GetValues order, which sorts by underlying
  /// value. For example, if A=1, B=2 and AB=3 were defined and flags were 3, all three lines would
  /// appear, because combined values match too. Bits with no named value are not listed.
  /// </summary>
  private static string GetFlagsDetail(DmsDataFlags flags)
  {
    StringBuilder description = new StringBuilder();

    // if none, we directly return the localized none value
    if (flags == DmsDataFlags.None)
    {
      return DmsDataFlagsExtension.ToLocalizedString(DmsDataFlags.None);
    }

    // for each individual flags
    foreach (DmsDataFlags specificFlag in Enum.GetValues(typeof(DmsDataFlags)))
    {
      string detail;
      if (ContainsSpecificFlag(flags, specificFlag, out detail))
      {
        description.AppendLine(detail);
      }
    }
    return description.ToString();
  }

  private static bool ContainsSpecificFlag(DmsDataFlags flags, DmsDataFlags specificFlag, out string detail)
  {
    // None is excluded because flags & 0 equals 0, which would match every value.
    if ((specificFlag != DmsDataFlags.None) && ((flags & specificFlag) == specificFlag))
    {
      detail = specificFlag.ToLocalizedString();
      return true;
    }

    detail = null;
    return false;
  }

  #endregion


  /// <summary>
  /// Reports only the column that moved. A sender that is not a GridColumn is ignored.
  /// </summary>
  private void OnColumnPositionChanged(object sender, EventArgs e)
  {
    if (sender is GridColumn column)
    {
      ColumnPositionAndVisibilityChanged?.Invoke(this, new ColumnEventArgs(column));
    }
  }

  private void OnLayoutChanged(object sender, EventArgs e)
  {
    // The null check skips the loop when nobody listens. When someone does, every column in the
    // view is reported, whether visible or not, because the Layout event does not say which column
    // changed.
    if (ColumnWidthChanged != null)
    {
      foreach (GridColumn column in m_gridView.Columns)
      {
        ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));
      }
    }
  }

  #region Events
  /// <summary>
  /// Notify if one column has his width changed
  /// </summary>
  public event EventHandler<ProcessingControl, ColumnEventArgs> ColumnWidthChanged;
  /// <summary>
  /// Notification when position or index changed. Position of a column aren't taken into account
  /// </summary>
  public event EventHandler<ProcessingControl, ColumnEventArgs> ColumnPositionAndVisibilityChanged;
  #endregion
  #endregion Private methods

  #region Component Designer generated code

  /// <summary>
  /// GroupCount 1, together with the ascending sort on m_colExtractionName, groups rows by
  /// ExtractionName. That column gets no VisibleIndex, so the owner name appears only in the group
  /// headers. The row, group and header heights of 29 and the info panel size set here are what
  /// CalculatedHeight adds up. The Status combo items map 0, 1 and 2 to the three status images.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    ComponentResourceManager resources = new ComponentResourceManager(typeof(ProcessingControl));
    m_gridControl = new GridControl();
    m_gridView = new GridView();
    m_colExtractionName = new GridColumn();
    m_colName = new GridColumn();
    m_colValue = new GridColumn();
    m_colAlarm = new GridColumn();
    m_colStatus = new GridColumn();
    m_statusRepositoryItemImageComboBox = new RepositoryItemImageComboBox();
    m_statusImageList = new ImageList(components);
    m_colFlags = new GridColumn();
    m_toolTipController = new ToolTipController(components);
    m_tlpMainLayout = new TableLayoutPanel();
    m_tableLayoutPanelGeneralInfo = new TableLayoutPanel();
    m_labelControlSensorLabel = new LabelControl();
    m_lblSensorOkState = new LabelControl();
    m_lblSensorOk = new LabelControl();
    m_gaugeCtrlSensorOk = new ColorStatusControl();
    m_labelControlLevel = new LabelControl();
    ((ISupportInitialize)m_gridControl).BeginInit();
    ((ISupportInitialize)m_gridView).BeginInit();
    ((ISupportInitialize)m_statusRepositoryItemImageComboBox).BeginInit();
    m_tlpMainLayout.SuspendLayout();
    m_tableLayoutPanelGeneralInfo.SuspendLayout();
    SuspendLayout();
    // 
    // m_gridControl
    // 
    m_gridControl.Dock = DockStyle.Fill;
    m_gridControl.EmbeddedNavigator.Margin = new Padding(4, 4, 4, 4);
    m_gridControl.Location = new Point(4, 62);
    m_gridControl.MainView = m_gridView;
    m_gridControl.Margin = new Padding(4, 4, 4, 4);
    m_gridControl.Name = "m_gridControl";
    m_gridControl.RepositoryItems.AddRange(new RepositoryItem[] { m_statusRepositoryItemImageComboBox });
    m_gridControl.Size = new Size(790, 187);
    m_gridControl.TabIndex = 4;
    m_gridControl.ToolTipController = m_toolTipController;
    m_gridControl.ViewCollection.AddRange(new BaseView[] { m_gridView });
    // 
    // m_gridView
    // 
    m_gridView.ColumnPanelRowHeight = 29;
    m_gridView.Columns.AddRange(new GridColumn[] { m_colExtractionName, m_colName, m_colValue, m_colAlarm, m_colStatus, m_colFlags });
    m_gridView.DetailHeight = 512;
    m_gridView.FixedLineWidth = 3;
    m_gridView.FocusRectStyle = DrawFocusRectStyle.None;
    m_gridView.GridControl = m_gridControl;
    m_gridView.GroupCount = 1;
    m_gridView.GroupRowHeight = 29;
    m_gridView.Name = "m_gridView";
    m_gridView.OptionsBehavior.AutoExpandAllGroups = true;
    m_gridView.OptionsBehavior.Editable = false;
    m_gridView.OptionsBehavior.ReadOnly = true;
    m_gridView.OptionsCustomization.AllowFilter = false;
    m_gridView.OptionsCustomization.AllowGroup = false;
    m_gridView.OptionsCustomization.AllowSort = false;
    m_gridView.OptionsMenu.ShowAutoFilterRowItem = false;
    m_gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
    m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
    m_gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
    m_gridView.OptionsSelection.UseIndicatorForSelection = false;
    m_gridView.OptionsView.ShowDetailButtons = false;
    m_gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
    m_gridView.OptionsView.ShowGroupPanel = false;
    m_gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
    m_gridView.OptionsView.ShowIndicator = false;
    m_gridView.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
    m_gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
    m_gridView.RowHeight = 29;
    m_gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(m_colExtractionName, ColumnSortOrder.Ascending) });
    m_gridView.CustomDrawCell += OnCustomDrawCell;
    m_gridView.PopupMenuShowing += OnPopupMenuShowing;
    m_gridView.GroupRowCollapsing += OnGroupRowCollapsing;
    m_gridView.ColumnPositionChanged += OnColumnPositionChanged;
    m_gridView.Layout += OnLayoutChanged;
    // 
    // m_colExtractionName
    // 
    m_colExtractionName.Caption = "Extraction";
    m_colExtractionName.FieldName = "ExtractionName";
    m_colExtractionName.MinWidth = 30;
    m_colExtractionName.Name = "m_colExtractionName";
    m_colExtractionName.OptionsColumn.AllowSort = DefaultBoolean.False;
    m_colExtractionName.Width = 112;
    // 
    // m_colName
    // 
    m_colName.Caption = "Name";
    m_colName.FieldName = "Name";
    m_colName.MinWidth = 30;
    m_colName.Name = "m_colName";
    m_colName.OptionsColumn.AllowShowHide = false;
    m_colName.Visible = true;
    m_colName.VisibleIndex = 0;
    m_colName.Width = 112;
    // 
    // m_colValue
    // 
    m_colValue.Caption = "Value";
    m_colValue.FieldName = "DisplayValue";
    m_colValue.MinWidth = 30;
    m_colValue.Name = "m_colValue";
    m_colValue.OptionsColumn.AllowShowHide = false;
    m_colValue.Visible = true;
    m_colValue.VisibleIndex = 1;
    m_colValue.Width = 112;
    // 
    // m_colAlarm
    // 
    m_colAlarm.Caption = "Alarm";
    m_colAlarm.FieldName = "Alarm";
    m_colAlarm.MinWidth = 30;
    m_colAlarm.Name = "m_colAlarm";
    m_colAlarm.OptionsColumn.AllowShowHide = false;
    m_colAlarm.Visible = true;
    m_colAlarm.VisibleIndex = 2;
    m_colAlarm.Width = 112;
    // 
    // m_colStatus
    // 
    m_colStatus.Caption = "Status";
    m_colStatus.ColumnEdit = m_statusRepositoryItemImageComboBox;
    m_colStatus.FieldName = "Status";
    m_colStatus.MinWidth = 30;
    m_colStatus.Name = "m_colStatus";
    m_colStatus.OptionsColumn.AllowShowHide = false;
    m_colStatus.Visible = true;
    m_colStatus.VisibleIndex = 3;
    m_colStatus.Width = 112;
    // 
    // m_statusRepositoryItemImageComboBox
    // 
    m_statusRepositoryItemImageComboBox.AutoHeight = false;
    m_statusRepositoryItemImageComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
    m_statusRepositoryItemImageComboBox.Items.AddRange(new ImageComboBoxItem[]
    {
      new ImageComboBoxItem("Ok", 0, 0),
      new ImageComboBoxItem("Bad", 1, 1),
      new ImageComboBoxItem("Questionable", 2, 2)
    });
    m_statusRepositoryItemImageComboBox.Name = "m_statusRepositoryItemImageComboBox";
    m_statusRepositoryItemImageComboBox.SmallImages = m_statusImageList;
    // 
    // m_statusImageList
    // 
    m_statusImageList.ImageStream = (ImageListStreamer)resources.GetObject("m_statusImageList.ImageStream");
    m_statusImageList.TransparentColor = Color.Transparent;
    m_statusImageList.Images.SetKeyName(0, "StatusOk");
    m_statusImageList.Images.SetKeyName(1, "StatusBad");
    m_statusImageList.Images.SetKeyName(2, "StatusQuestionable");
    // 
    // m_colFlags
    // 
    m_colFlags.AppearanceCell.Options.UseTextOptions = true;
    m_colFlags.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
    m_colFlags.Caption = "Flags";
    m_colFlags.FieldName = "Flags";
    m_colFlags.MinWidth = 30;
    m_colFlags.Name = "m_colFlags";
    m_colFlags.Width = 112;
    // 
    // m_toolTipController
    // 
    m_toolTipController.AutoPopDelay = 30000;
    m_toolTipController.Rounded = true;
    m_toolTipController.GetActiveObjectInfo += OnToolTipGetActiveObjectInfo;
    // 
    // m_tlpMainLayout
    // 
    m_tlpMainLayout.AutoSize = true;
    m_tlpMainLayout.ColumnCount = 1;
    m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    m_tlpMainLayout.Controls.Add(m_tableLayoutPanelGeneralInfo, 0, 0);
    m_tlpMainLayout.Controls.Add(m_gridControl, 0, 1);
    m_tlpMainLayout.Dock = DockStyle.Fill;
    m_tlpMainLayout.Location = new Point(0, 0);
    m_tlpMainLayout.Margin = new Padding(4, 4, 4, 4);
    m_tlpMainLayout.Name = "m_tlpMainLayout";
    m_tlpMainLayout.RowCount = 2;
    m_tlpMainLayout.RowStyles.Add(new RowStyle());
    m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
    m_tlpMainLayout.Size = new Size(798, 253);
    m_tlpMainLayout.TabIndex = 0;
    // 
    // m_tableLayoutPanelGeneralInfo
    // 
    m_tableLayoutPanelGeneralInfo.AutoSize = true;
    m_tableLayoutPanelGeneralInfo.ColumnCount = 3;
    m_tableLayoutPanelGeneralInfo.ColumnStyles.Add(new ColumnStyle());
    m_tableLayoutPanelGeneralInfo.ColumnStyles.Add(new ColumnStyle());
    m_tableLayoutPanelGeneralInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    m_tableLayoutPanelGeneralInfo.Controls.Add(m_labelControlSensorLabel, 0, 1);
    m_tableLayoutPanelGeneralInfo.Controls.Add(m_lblSensorOkState, 2, 0);
    m_tableLayoutPanelGeneralInfo.Controls.Add(m_lblSensorOk, 0, 0);
    m_tableLayoutPanelGeneralInfo.Controls.Add(m_gaugeCtrlSensorOk, 1, 0);
    m_tableLayoutPanelGeneralInfo.Controls.Add(m_labelControlLevel, 1, 1);
    m_tableLayoutPanelGeneralInfo.Dock = DockStyle.Fill;
    m_tableLayoutPanelGeneralInfo.Location = new Point(0, 0);
    m_tableLayoutPanelGeneralInfo.Margin = new Padding(0);
    m_tableLayoutPanelGeneralInfo.Name = "m_tableLayoutPanelGeneralInfo";
    m_tableLayoutPanelGeneralInfo.RowCount = 2;
    m_tableLayoutPanelGeneralInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
    m_tableLayoutPanelGeneralInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
    m_tableLayoutPanelGeneralInfo.Size = new Size(798, 58);
    m_tableLayoutPanelGeneralInfo.TabIndex = 7;
    // 
    // m_labelControlSensorLabel
    // 
    m_labelControlSensorLabel.Anchor = AnchorStyles.Right;
    m_labelControlSensorLabel.Location = new Point(38, 34);
    m_labelControlSensorLabel.Margin = new Padding(4, 4, 4, 4);
    m_labelControlSensorLabel.Name = "m_labelControlSensorLabel";
    m_labelControlSensorLabel.Size = new Size(64, 19);
    m_labelControlSensorLabel.TabIndex = 10;
    m_labelControlSensorLabel.Text = "Level:";
    // 
    // m_lblSensorOkState
    // 
    m_lblSensorOkState.Anchor = AnchorStyles.Left;
    m_lblSensorOkState.Location = new Point(140, 5);
    m_lblSensorOkState.Margin = new Padding(4, 4, 4, 4);
    m_lblSensorOkState.Name = "m_lblSensorOkState";
    m_lblSensorOkState.Size = new Size(67, 19);
    m_lblSensorOkState.TabIndex = 9;
    m_lblSensorOkState.Text = "Unknown";
    // 
    // m_lblSensorOk
    // 
    m_lblSensorOk.Anchor = AnchorStyles.Right;
    m_lblSensorOk.Location = new Point(4, 5);
    m_lblSensorOk.Margin = new Padding(4, 4, 4, 4);
    m_lblSensorOk.Name = "m_lblSensorOk";
    m_lblSensorOk.Size = new Size(98, 19);
    m_lblSensorOk.TabIndex = 4;
    m_lblSensorOk.Text = "Sensor OK:";
    // 
    // m_gaugeCtrlSensorOk
    // 
    m_gaugeCtrlSensorOk.BackgroundImage = (Image)resources.GetObject("m_gaugeCtrlSensorOk.BackgroundImage");
    m_gaugeCtrlSensorOk.BackgroundImageLayout = ImageLayout.Center;
    m_gaugeCtrlSensorOk.Location = new Point(106, 0);
    m_gaugeCtrlSensorOk.Margin = new Padding(0);
    m_gaugeCtrlSensorOk.Name = "m_gaugeCtrlSensorOk";
    m_gaugeCtrlSensorOk.Size = new Size(30, 29);
    m_gaugeCtrlSensorOk.State = ColorStatus.Grey;
    m_gaugeCtrlSensorOk.TabIndex = 8;
    m_gaugeCtrlSensorOk.ToolTipEnabled = false;
    m_gaugeCtrlSensorOk.ToolTipText = "";
    // 
    // m_labelControlLevel
    // 
    m_labelControlLevel.Anchor = AnchorStyles.Left;
    m_tableLayoutPanelGeneralInfo.SetColumnSpan(m_labelControlLevel, 2);
    m_labelControlLevel.Location = new Point(110, 34);
    m_labelControlLevel.Margin = new Padding(4, 4, 4, 4);
    m_labelControlLevel.Name = "m_labelControlLevel";
    m_labelControlLevel.Size = new Size(67, 19);
    m_labelControlLevel.TabIndex = 11;
    m_labelControlLevel.Text = "Unknown";
    // 
    // ProcessingControl
    // 
    Appearance.BackColor = Color.Transparent;
    Appearance.Options.UseBackColor = true;
    AutoScaleDimensions = new SizeF(9F, 19F);
    AutoScaleMode = AutoScaleMode.Font;
    Controls.Add(m_tlpMainLayout);
    Margin = new Padding(4, 4, 4, 4);
    Name = "ProcessingControl";
    Size = new Size(798, 253);
    ((ISupportInitialize)m_gridControl).EndInit();
    ((ISupportInitialize)m_gridView).EndInit();
    ((ISupportInitialize)m_statusRepositoryItemImageComboBox).EndInit();
    m_tlpMainLayout.ResumeLayout(false);
    m_tlpMainLayout.PerformLayout();
    m_tableLayoutPanelGeneralInfo.ResumeLayout(false);
    m_tableLayoutPanelGeneralInfo.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }

  #endregion Component Designer generated code

  #region Nested classes



  /// <summary>
  /// GetFormat returns this object for any requested type, so formatting sends every argument to
  /// Format. Format ignores the format string and the provider and writes 0x plus the argument in X
  /// format. For an enum, that is the underlying value in hex, padded to two digits per byte of the
  /// underlying type.
  /// </summary>
  private class HexaDecimalFormatter : IFormatProvider, ICustomFormatter
  {
    /// <summary>
    /// Gets the format by type.
    /// </summary>
    /// <param name="type">The format type.</param>
    /// <returns>
    /// The object of a type.
    /// </returns>
    public object GetFormat(Type type)
    {
      return this;
    }
    /// <summary>
    /// Defines the format for numbers.
    /// </summary>
    /// <param name="format">The format of the number.</param>
    /// <param name="arg">The parameter.</param>
    /// <param name="formatProvider">The format provider interface.</param>
    /// <returns>It returns a string.</returns>
    public string Format(string format, object arg, IFormatProvider formatProvider)
    {
      return $"0x{arg:X}";
    }
  }

  /// <summary>
  /// The bindable properties match the grid field names: Name, DisplayValue, Alarm, Status,
  /// ExtractionName and Flags. DataEntityItem is write-only and attaches a row to its data source.
  /// RowUpdated reports the row's position after new data.
  /// </summary>
  private interface IDataEntityInfo : IDisposable
  {
    event Action<IDataEntityInfo, int> RowUpdated;
    string Name { get; }
    string DisplayValue { get; }
    AlarmControlParameter Alarm { get; }
    int Status { get; }
    string ExtractionName { get; }
    DmsDataFlags Flags { get; }
    IDataEntity Configuration { get; }
    IDataEntityItemCollection DataEntityItem { set; }
    string GetDisplayValue(string numberFormat, Unit unit);
  }

  /// <summary>
  /// Selects which component of an entity's value a row shows. Each GetValue override handles only
  /// the components its entity type is built with and throws for any other.
  /// </summary>
  private enum ValueType
  {
    Scalar,
    Amplitude,
    Frequency,
    Phase,
    Orientation
  }

  private abstract class DataEntityInfo<T> : IDataEntityInfo, IDataEntityItemsConsumer<ILantariaDataItem>
      where T : DmsXtranStaticDataEntity
  {
    private readonly T _configuration;
    private readonly int _rowPosition;

    #region DataEntityItem

    private IDataEntityItemCollection _dataEntityItem;
    /// <summary>
    /// Holds the last received item, so the public GetDisplayValue can reformat it with another
    /// number format or unit. It is null until the first data arrives.
    /// </summary>
    private DmsDataItem _lastDataItem;
    public IDataEntityItemCollection DataEntityItem
    {
      // Unregisters from the old collection before registering with the new one, so a row listens
      // to one collection at a time. A null value only unregisters.
      set
      {
        _dataEntityItem?.UnregisterDataEntityItemConsumer(this);
        _dataEntityItem = value;
        _dataEntityItem?.RegisterDataEntityItemConsumer(this);
      }
    }
    #endregion DataEntityItem

    #region RowUpdated

    public event Action<IDataEntityInfo, int> RowUpdated;
    #endregion RowUpdated

    public string Name { get; }
    public string DisplayValue { get; private set; }
    public AlarmControlParameter Alarm { get; }
    public int Status { get; private set; }

    /// <summary>
    /// The grid groups rows by this value.
    /// </summary>
    public string ExtractionName => _configuration.EntityOwner.Name;

    public DmsDataFlags Flags { get; private set; }
    protected ValueType Type { get; }
    public IDataEntity Configuration => _configuration;
    protected abstract float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier);
    /// <summary>
    /// For Scalar, Name is the entity name. For the other components, the entity name is followed
    /// by two resource strings, the second naming the component. DisplayValue shows the
    /// unknown-status text until data arrives. Only the entity's first fixed-limits alarm is shown.
    /// With none, Alarm stays null and OnCustomDrawCell draws nothing for the cell.
    /// </summary>
    protected DataEntityInfo(T configuration, ValueType valueType, int rowPosition)
    {
      Type = valueType;
      _configuration = configuration;
      _rowPosition = rowPosition;
      switch (Type)
      {
        case ValueType.Scalar:
          Name = configuration.Name;
          break;
        case ValueType.Amplitude:
          Name = configuration.Name + Resources.Code407ProcessingControl407 + Resources.OutputType_Amplitude;
          break;
        case ValueType.Frequency:
          Name = configuration.Name + Resources.Code407ProcessingControl407 + Resources.OutputType_Frequency;
          break;
        case ValueType.Phase:
          Name = configuration.Name + Resources.Code407ProcessingControl407 + Resources.OutputType_Phase;
          break;
        case ValueType.Orientation:
          Name = configuration.Name + Resources.Code407ProcessingControl407 + Resources.OutputType_Orientation;
          break;
        default:
          // A number cast to ValueType outside the defined members lands here and throws.
          throw new NotSupportedException();
      }
      DisplayValue = Resources.UnknownStatus;


      DmsXtranFixedLimitsAlarmBase alarmConfig = _configuration.Alarms.OfType<DmsXtranFixedLimitsAlarmBase>().FirstOrDefault();
      if (alarmConfig != null)
      {
        Alarm = new AlarmControlParameter(alarmConfig);
      }
    }
    public string GetDisplayValue(string numberFormat, Unit unit)
    {
      // Before any data has arrived, it returns the unknown-status text instead of formatting.
      if (_lastDataItem == null)
      {
        return Resources.UnknownStatus;
      }
      return GetDisplayValue(_lastDataItem, numberFormat, unit);
    }

    public void Dispose()
    {
      // Goes through the setter, so the row unregisters from its current collection.
      DataEntityItem = null;
      Alarm?.Dispose();
    }

    /// <summary>
    /// Works in three steps. First, a rectifier conversion applies when both measured and preferred
    /// rectifiers exist. Next, the value is converted from the reference unit into the given unit,
    /// or into the quantity's default unit when none is given. Last, the number is formatted in the
    /// current culture. Example with f3: a converted value of 1.23456 in a unit with symbol V and
    /// no preferred rectifier gives "1.235V". With a preferred rectifier, its abbreviation follows
    /// the symbol.
    /// </summary>
    private string GetDisplayValue(DmsDataItem dataItem, string numberFormat = "f3", Unit unit = null)
    {
      PhysicalQuantity physicalQuantity;
      Rectifier measuredQualifier, preferredQualifier;
      var value = GetValue(dataItem, out physicalQuantity, out measuredQualifier, out preferredQualifier);

      // When only one of the two rectifiers is set, no conversion happens. The preferred
      // abbreviation is still appended whenever it is set.
      if (measuredQualifier != null && preferredQualifier != null)
      {
        value = measuredQualifier.ConvertTo(preferredQualifier, value);
      }

      if (unit == null)
      {
        unit = physicalQuantity.DefaultUnit;
      }
      value = unit.ConvertFromReference(value);
      string format = "{0:" + numberFormat + "}";
      if (preferredQualifier == null)
      {
        return string.Format(format + "{1}", value, unit.Symbol);
      }
      return string.Format(format + "{1}{2}", value, unit.Symbol, preferredQualifier.Abbreviation);

    }

    #region IDataEntityItemsConsumer<ILantariaDataItem> Members

    /// <summary>
    /// Always returns true, so the collection may push changes at any time.
    /// </summary>
    public bool CanAcceptMoreChanges() => true;

    public void HandleDataItemsChanges(object source,
        IEnumerable<ILantariaDataItem> addedItems, IEnumerable<ILantariaDataItem> removedItems, IEnumerable<ILantariaDataItem> updatedItems)
    {
      // Only the last item of added, then removed, then updated is used, and earlier items are
      // dropped. An empty batch makes Last throw InvalidOperationException. If the final item is
      // not a DmsDataItem, the row is unchanged and nothing is raised.
      var dataItem = addedItems.Concat(removedItems).Concat(updatedItems).Last() as DmsDataItem;
      if (dataItem != null)
      {
        _lastDataItem = dataItem;
        DisplayValue = GetDisplayValue(dataItem, Constants.FloatingFormat, null);
        if (Alarm != null)
        {
          Alarm.SeverityLevel = dataItem.SeverityLevel;
        }
        // Status values match the image combo items in the Status column: Good gives 0 (Ok), Bad
        // gives 1 and Uncertain gives 2 (Questionable). Any other quality throws before Flags and
        // RowUpdated are set.
        switch (dataItem.Quality)
        {
          case LantariaQuality.Good:
            Status = 0;
            break;
          case LantariaQuality.Bad:
            Status = 1;
            break;
          case LantariaQuality.Uncertain:
            Status = 2;
            break;
          default:
            throw new NotSupportedException();
        }

        Flags = dataItem.Flags;
        // Raised on whichever thread delivered the changes. OnRowUpdated moves the grid refresh
        // onto the UI thread.
        RowUpdated?.Invoke(this, _rowPosition);
      }
    }

    #endregion IDataEntityItemsConsumer<ILantariaDataItem> Members
  }

  private class ScalarDataEntityInfo : DataEntityInfo<DmsXtranScalarDataEntity>
  {
    /// <summary>
    /// Scalar rows always use ValueType.Scalar, so the base constructor's Name is just the entity
    /// name.
    /// </summary>
    public ScalarDataEntityInfo(DmsXtranScalarDataEntity dataEntity, int rowPosition) : base(dataEntity, ValueType.Scalar, rowPosition) { }

    protected override float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier)
    {
      // An item of any other type causes an InvalidCastException here.
      var scalarDataItem = (DmsScalarDataItem)dataItem;
      quantity = scalarDataItem.Configuration.PhysicalQuantity;
      measuredQualifier = scalarDataItem.Configuration.MeasuredDataRectifier;
      preferredQualifier = scalarDataItem.Configuration.PreferredRectifier;
      return scalarDataItem.Value;
    }
  }

  private class FrequencyLineDataEntityInfo : DataEntityInfo<DmsXtranFrequencyLineDataEntity>
  {
    public FrequencyLineDataEntityInfo(DmsXtranFrequencyLineDataEntity dataEntity, ValueType valueType, int rowPosition) : base(dataEntity, valueType, rowPosition) { }

    protected override float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier)
    {
      var frequencyLineDataItem = (DmsFrequencyLineDataItem)dataItem;
      // Amplitude uses the entity's quantity and rectifiers. Frequency uses the frequency quantity
      // with no rectifiers, so neither a conversion nor an abbreviation applies to it.
      switch (Type)
      {
        case ValueType.Amplitude:
          quantity = frequencyLineDataItem.Configuration.PhysicalQuantity;
          measuredQualifier = frequencyLineDataItem.Configuration.MeasuredDataRectifier;
          preferredQualifier = frequencyLineDataItem.Configuration.PreferredRectifier;
          return frequencyLineDataItem.Value.Amplitude;
        case ValueType.Frequency:
          quantity = frequencyLineDataItem.Configuration.FrequencyPhysicalQuantity;
          measuredQualifier = null;
          preferredQualifier = null;
          return frequencyLineDataItem.Value.Frequency;
        default:
          throw new NotSupportedException();
      }
    }

  }

  private class SElteToEntityInfo : DataEntityInfo<DmsXtranSElteToEntity>
  {
    public SElteToEntityInfo(DmsXtranSElteToEntity dataEntity, ValueType valueType, int rowPosition) : base(dataEntity, valueType, rowPosition) { }

    protected override float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier)
    {
      // Reads a DmsVectorDataItem. The Orientation row reports the vector's Phase value with the
      // phase quantity and phase rectifiers.
      var vectorDataItem = (DmsVectorDataItem)dataItem;
      switch (Type)
      {
        case ValueType.Amplitude:
          quantity = vectorDataItem.Configuration.PhysicalQuantity;
          measuredQualifier = vectorDataItem.Configuration.MeasuredDataRectifier;
          preferredQualifier = vectorDataItem.Configuration.PreferredRectifier;
          return vectorDataItem.Value.Amplitude;
        case ValueType.Orientation:
          quantity = vectorDataItem.Configuration.PhasePhysicalQuantity;
          measuredQualifier = vectorDataItem.Configuration.PhaseMeasuredDataRectifier;
          preferredQualifier = vectorDataItem.Configuration.PhasePreferredRectifier;
          return vectorDataItem.Value.Phase;
        default:
          throw new NotSupportedException();
      }
    }

  }

  private class VectorLineDataEntityInfo : DataEntityInfo<DmsXtranVectorDataEntity>
  {
    public VectorLineDataEntityInfo(DmsXtranVectorDataEntity dataEntity, ValueType valueType, int rowPosition) : base(dataEntity, valueType, rowPosition) { }

    protected override float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier)
    {
      var vectorDataItem = (DmsVectorDataItem)dataItem;
      // Amplitude and Phase each read their own quantity and rectifier pair from the item's
      // configuration. Any other component throws.
      switch (Type)
      {
        case ValueType.Amplitude:
          quantity = vectorDataItem.Configuration.PhysicalQuantity;
          measuredQualifier = vectorDataItem.Configuration.MeasuredDataRectifier;
          preferredQualifier = vectorDataItem.Configuration.PreferredRectifier;
          return vectorDataItem.Value.Amplitude;
        case ValueType.Phase:
          quantity = vectorDataItem.Configuration.PhasePhysicalQuantity;
          measuredQualifier = vectorDataItem.Configuration.PhaseMeasuredDataRectifier;
          preferredQualifier = vectorDataItem.Configuration.PhasePreferredRectifier;
          return vectorDataItem.Value.Phase;
        default:
          throw new NotSupportedException();
      }
    }
  }

  private class PhasorDataEntityInfo : DataEntityInfo<DmsXtranPhasorDataEntity>
  {
    public PhasorDataEntityInfo(DmsXtranPhasorDataEntity dataEntity, ValueType valueType, int rowPosition) : base(dataEntity, valueType, rowPosition) { }
    protected override float GetValue(ILantariaDataItem dataItem, out PhysicalQuantity quantity, out Rectifier measuredQualifier, out Rectifier preferredQualifier)
    {
      var phasorDataItem = (DmsPhasorDataItem)dataItem;
      // The three rows built for one phasor each call this with a different Type. Only Frequency
      // has no rectifiers, so it gets no rectifier conversion or abbreviation.
      switch (Type)
      {
        case ValueType.Amplitude:
          quantity = phasorDataItem.Configuration.PhysicalQuantity;
          measuredQualifier = phasorDataItem.Configuration.MeasuredDataRectifier;
          preferredQualifier = phasorDataItem.Configuration.PreferredRectifier;
          return phasorDataItem.Value.Amplitude;
        case ValueType.Frequency:
          quantity = phasorDataItem.Configuration.FrequencyPhysicalQuantity;
          measuredQualifier = null;
          preferredQualifier = null;
          return phasorDataItem.Value.Frequency;
        case ValueType.Phase:
          quantity = phasorDataItem.Configuration.PhasePhysicalQuantity;
          measuredQualifier = phasorDataItem.Configuration.PhaseMeasuredDataRectifier;
          preferredQualifier = phasorDataItem.Configuration.PhasePreferredRectifier;
          return phasorDataItem.Value.Phase;
        default:
          throw new NotSupportedException();
      }
    }
  }
  #endregion Nested interface,classes and enums
}
