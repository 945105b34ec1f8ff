/*
 * Shows a Modbus server adapter's data mappings in a DevExpress grid and lets admin users add,
 * remove, clear, reorder, readdress, edit and export them. SetAdapter binds the grid to the
 * adapter's DataMappings list and fills the memory-space choices; RefreshData then re-reads the
 * rows, best-fits the columns and resets the buttons through ApplyAccessRights. Grid events drive
 * editing: ShowingEditor gates each edit with CanActivateEditor and fills the combo items, and the
 * SelectedValueChanged and ValidatingEditor handlers write the new value into each selected row
 * and set Helper.HasChanges. Row order comes from the SortId column, which drag and drop rewrites,
 * and a global address-base setting changes the column captions and the adapter's base type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SearchControl = ch.AlraBex.Lantaria.Controls.SearchControl;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
	public class ModbusPublishedMeasurementsControl : UserControl
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Null until SetAdapter supplies it; most handlers dereference it without a check, so they
		/// rely on SetAdapter having run first.
		/// </summary>
		private IModbusServerAdapter m_adapter;
		/// <summary>
		/// Root of the configuration tree handed to AddDataDialog; while it is null,
		/// ApplyAccessRights keeps Add disabled.
		/// </summary>
		private ConfigurationTreeRootNode m_rootNode;
		/// <summary>
		/// A left-button press on a data row, stored by OnGridViewMouseDown so OnGridViewMouseMove
		/// can start a drag once the pointer has moved far enough; it is reset to null after the
		/// drag starts or on the next press.
		/// </summary>
		private GridHitInfo m_downHitInfo;
		/// <summary>
		/// View picked by the Machinery/Hardware radio pair; it is stamped on new mappings and
		/// passed to AddDataDialog.
		/// </summary>
		private ConfigurationView m_activeView = ConfigurationView.Machinery;
		private IContainer components;
		private BarDockControl m_barDockControlRight;
		private BarButtonItem m_barButtonItemExpand;
		private BarDockControl m_barDockControlLeft;
		private BarDockControl m_barDockControlBottom;
		private BarDockControl m_barDockControlTop;
		private BarButtonItem m_barButtonItemCollapse;
		private BarButtonItem m_barButtonItemShowSystemData;
		private PopupMenu m_popupMenuMeasurements;
		private BarManager m_barManager;
		private GroupControl m_groupControlPublished;
		private TableLayoutPanel m_tableLayoutPanelPublished;
		private TableLayoutPanel m_tableLayoutPanelPublishedControls;
		private CheckEdit m_checkEditFilterNonDefaults;
		private CheckEdit m_checkEditMachineryView;
		private CheckEdit m_checkEditHardwareView;
		private SearchControl m_searchControl;
		private TableLayoutPanel m_tableLayoutPanelPublishedCommand;
		private SimpleButton m_simpleButtonExportToCsv;
		private SimpleButton m_simpleButtonClear;
		private SimpleButton m_simpleButtonRemove;
		private SimpleButton m_simpleButtonAdd;
		private SimpleButton m_simpleButtonReassignAddresses;
		private GridControl m_gridControl;
		private GridView m_gridView;
		private GridColumn m_gridColumnMemorySpace;
		private RepositoryItemImageComboBox m_repositoryItemImageComboBoxMemorySpace;
		private GridColumn m_gridColumnAddress;
		private GridColumn m_gridColumnMeasurement;
		private RepositoryItemButtonEdit m_repositoryItemButtonMeasurement;
		private GridColumn m_gridColumnUnit;
		private RepositoryItemImageComboBox m_repositoryItemImageComboBoxUnit;
		private GridColumn m_gridColumnQualifier;
		private RepositoryItemImageComboBox m_repositoryItemImageComboBoxQualifier;
		private GridColumn m_gridColumnDataType;
		private RepositoryItemImageComboBox m_repositoryItemImageComboBoxDataType;
		private GridColumn m_gridColumnByteOrder;
		private RepositoryItemImageComboBox m_repositoryItemImageComboBoxByteOrder;
		private GridColumn m_gridColumnMinEngValue;
		private GridColumn m_gridColumnMaxEngValue;
		private GridColumn m_gridColumnSortId;
		private RepositoryItemTextEdit m_repositoryItemTextEditAddress;
		private ToolTipController m_toolTipController;
		private ImageList m_images;
		private RepositoryItemTextEdit m_repositoryItemTextEditMinFieldbusValue;
		private RepositoryItemTextEdit m_repositoryItemTextEditMaxFieldbusValue;
		private TableLayoutPanel tableLayoutPanel1;
		private LabelControl m_labelControlAdressTooltip;
		private GridColumn m_gridColumnBitNumber;
		private RepositoryItemComboBox m_repositoryItemComboBoxBitNumber;
		private GridColumn m_gridColumnMinFieldbusValue;
		private GridColumn m_gridColumnMaxFieldbusValue;
		private RepositoryItemTextEdit m_repositoryItemTextEditMinEngValue;
		private RepositoryItemTextEdit m_repositoryItemTextEditMaxEngValue;
		private GridColumn m_gridColumnDecodeFactor;
		private GridColumn m_gridColumnDecodeOffset;
		private LabelControl m_labelControlWarningFilterNonDefaults;

		/// <summary>
		/// Setter only: picks the one-based or zero-based captions for the address and bit columns,
		/// then pushes the value to the adapter and refreshes. Any other enum value throws, and the
		/// captions are left unchanged. It is set from SetAdapter and whenever the global setting
		/// changes.
		/// </summary>
		private AddressBaseType FieldbusAddressBaseType
		{
			set
			{
				if (value == AddressBaseType.OneBased)
				{
					m_gridColumnAddress.Caption = Properties.Resources.Fieldbus_Address1Based;
					m_gridColumnBitNumber.Caption = Properties.Resources.Fieldbus_Bit1Based;
				}

				else if (value == AddressBaseType.ZeroBased)
				{
					m_gridColumnAddress.Caption = Properties.Resources.Fieldbus_Address0Based;
					m_gridColumnBitNumber.Caption = Properties.Resources.Fieldbus_Bit0Based;
				}

				else
				{
					throw new NotSupportedException(Properties.Resources.ExceptionNoExceptionMessage);
				}

				// Before SetAdapter has run, only the captions change, so the caption switch must
				// stay ahead of this block.
				if (m_adapter != null)
				{
					m_adapter.FieldbusAddressBaseType = value;
					RefreshData();
				}
			}
		}

		public bool IsBitColumnVisible
		{
			set => m_gridColumnBitNumber.Visible = value;
		}

		/// <summary>
		/// When set to a non-empty text, OnGridViewCustomDrawEmptyForeground paints it over the
		/// grid while the grid shows no rows.
		/// </summary>
		public string GridErrorMessage { get; set; }

		/// <summary>
		/// Builds the controls, then BindParameters, which changes nothing here because the adapter
		/// is still null. The subscription to the global settings singleton is undone in Dispose;
		/// without that, the singleton would keep a reference to the control and keep calling it
		/// after disposal.
		/// </summary>
		public ModbusPublishedMeasurementsControl()
		{
			InitializeComponent();
			InitializeComponentEvents();
			BindParameters();

			if (m_labelControlAdressTooltip != null)
			{
				m_labelControlAdressTooltip.ToolTip = Properties.Resources.ModbusReassignAddresses_ToolTip;
				m_labelControlAdressTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
			}

			EnvironmentGeneralSettings.Instance.FieldbusAddressBaseTypePropertyChanged += OnFieldbusAddressBaseTypePropertyChanged;
			// The address column uses custom sort mode, so its order comes from
			// OnGridViewCustomColumnSort, not from the raw cell values.
			m_gridColumnAddress.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
		}

		/// <summary>
		/// Non-admins get every editing button disabled, whatever the data. For admins, Add needs a
		/// root node, and Remove, Clear and Export need at least one mapping. Reassign is only
		/// asked to turn on: SetReassignAddressesButtonState can still force it off when a filter
		/// or search is active.
		/// </summary>
		public void ApplyAccessRights()
		{
			if (!IsAdmin())
			{
				SetReassignAddressesButtonState(false);
				m_simpleButtonAdd.Enabled = false;
				m_simpleButtonRemove.Enabled = false;
				m_simpleButtonClear.Enabled = false;
				m_simpleButtonExportToCsv.Enabled = false;
				return;
			}

			if (m_rootNode != null)
			{
				m_simpleButtonAdd.Enabled = true;

				if (m_adapter.DataMappings.Count > 0)
				{
					m_simpleButtonRemove.Enabled = true;
					m_simpleButtonClear.Enabled = true;
					m_simpleButtonExportToCsv.Enabled = true;
				}

				else
				{
					m_simpleButtonRemove.Enabled = false;
					m_simpleButtonClear.Enabled = false;
					m_simpleButtonExportToCsv.Enabled = false;
				}

				SetReassignAddressesButtonState(true);
			}

			else
			{
				m_simpleButtonAdd.Enabled = false;
				SetReassignAddressesButtonState(false);
				m_simpleButtonRemove.Enabled = false;
				m_simpleButtonClear.Enabled = false;
				m_simpleButtonExportToCsv.Enabled = false;
			}
		}

		/// <summary>
		/// Either argument may be null. With a null adapter the grid's data source and the
		/// memory-space items are left as they were, and only RefreshData runs. With an adapter,
		/// the address-base assignment already calls RefreshData, so the grid is refreshed twice.
		/// </summary>
		public void SetAdapter(IModbusServerAdapter adapter, ConfigurationTreeRootNode rootNode)
		{
			m_adapter = adapter;
			m_rootNode = rootNode;
			if (m_adapter != null)
			{
				m_gridControl.DataSource = m_adapter.DataMappings;

				// Cleared first so that calling SetAdapter again does not duplicate the choices;
				// each item shows the localized name and carries the enum value that the
				// MemorySpace handler reads back.
				m_repositoryItemImageComboBoxMemorySpace.Items.Clear();
				foreach (var memorySpace in m_adapter.AvailableMemorySpaces)
				{
					m_repositoryItemImageComboBoxMemorySpace.Items.Add(new ImageComboBoxItem(memorySpace.ToLocalizedString(), memorySpace));
				}

				FieldbusAddressBaseType = EnvironmentGeneralSettings.Instance.FieldbusAddressBaseType;
			}

			RefreshData();
		}

		/// <summary>
		/// The order matters: rows are refreshed before best-fit so that column widths are measured
		/// on current values, and the buttons are reset last from the current mapping count.
		/// </summary>
		public void RefreshData()
		{
			m_gridView.RefreshData();
			GridViewBestFitColumns();
			ApplyAccessRights();
		}

		/// <summary>
		/// Only enables Add when an adapter is already present.
		/// </summary>
		protected void BindParameters()
		{
			if (m_adapter != null)
			{
				m_simpleButtonAdd.Enabled = true;
			}
		}

		protected void RegisterControls()
		{

		}

		/// <summary>
		/// On a non-UI thread the action is posted with BeginInvoke and the method returns without
		/// waiting, so an exception inside the posted action is not caught here. Only a failure of
		/// a direct run, or of BeginInvoke itself, is logged and shown to the user.
		/// </summary>
		private void ExecuteInMainThread(Action action)
		{
			try
			{
				if (InvokeRequired)
				{
					BeginInvoke(action);
				}

				else
				{
					action();
				}
			}

			catch (Exception exception)
			{
				_logger.Error(exception);
				LantariaMessageBox.ShowUnhandledError(exception);
			}
		}

		private void InitializeComponentEvents()
		{
		}

		/// <summary>
		/// Opens the point dialog in multi-select mode. On OK it works out the next free address
		/// for each memory space, then places the new mappings group by group: non-bit mappings
		/// first, each taking NumberOfUsedAddresses addresses, then bit mappings packed into the
		/// following addresses. RefreshData runs even when the dialog is cancelled.
		/// </summary>
		private void OnSimpleButtonAddClick(object sender, EventArgs e)
		{
			AddDataDialog adDialog = new AddDataDialog(true)
			{
				ConfigurationTreeRoot = m_rootNode,
				ConfigurationView = m_activeView
			};

			if (adDialog.ShowDialog() == DialogResult.OK)
			{
				// Maps each memory space to the next free address in that space; every enum value
				// gets an entry, so the lookups below cannot miss.
				Dictionary<ModbusMemorySpace, uint> memorySpaceAddressModifiers = new Dictionary<ModbusMemorySpace, uint>();
				foreach (ModbusMemorySpace memorySpace in Enum.GetValues(typeof(ModbusMemorySpace)))
				{
					// Next free address = highest address used in the space plus the size of the
					// mapping at that address. For example, if the highest holding-register
					// mapping sits at 10 and uses 2 addresses, new mappings start at 12. An empty
					// space starts at the base type's address modifier.
					if (m_adapter.DataMappings.Count(x => x.MemorySpace == memorySpace) > 0)
					{
						uint newAddress = m_adapter.DataMappings.Where(x => x.MemorySpace == memorySpace).Max(x => x.Address);
						// If several mappings share the highest address (packed bits), the first
						// one found sets the size that is added.
						IModbusMappingAdapter lastMapping = (IModbusMappingAdapter)m_adapter.DataMappings.First(x => x.MemorySpace == memorySpace && x.Address == newAddress);
						newAddress += (ushort)ModbusHelper.NumberOfUsedAddresses(lastMapping.DataType, lastMapping.MemorySpace);
						memorySpaceAddressModifiers.Add(memorySpace, newAddress);
					}

					else
					{
						memorySpaceAddressModifiers.Add(memorySpace, m_adapter.FieldbusAddressBaseType.ToAddressModifier());
					}
				}

				// Each selected point becomes one new mapping. Grouping by memory space lets each
				// space advance its own address counter in the dictionary.
				foreach (var group in adDialog.GetSelectedPoints().Select(p => (IModbusMappingAdapter)m_adapter.CreateDataMapping(p)).ToArray().GroupBy(mapping => mapping.MemorySpace))
				{
					//first add all the holding/input register
					foreach (IModbusMappingAdapter adapter in group.Where(mapping => mapping.DataType != DigitalDataType.Bit))
					{
						adapter.Address = memorySpaceAddressModifiers[adapter.MemorySpace];
						adapter.View = m_activeView;
						memorySpaceAddressModifiers[adapter.MemorySpace] += (ushort)ModbusHelper.NumberOfUsedAddresses(adapter.DataType, adapter.MemorySpace);
					}

					//then add all the coils
					byte firstBitAddress = m_adapter.FieldbusAddressBaseType.ToAddressModifier();
					foreach (IModbusMappingAdapter adapter in group.Where(mapping => mapping.DataType == DigitalDataType.Bit))
					{
						adapter.Address = memorySpaceAddressModifiers[adapter.MemorySpace];
						adapter.View = m_activeView;
						adapter.DestinationBitNumber = firstBitAddress;
						firstBitAddress++;
						// Once the counter reaches BitsPerAddressLocation, the address is full:
						// the bit number restarts and the next bit moves to the next address. For
						// example, with a modifier of 0 and 16 bits per location, the first 16 new
						// bits share one address with bits 0 to 15, and the 17th bit goes to the
						// next address as bit 0.
						if (firstBitAddress == adapter.BitsPerAddressLocation)
						{
							firstBitAddress = m_adapter.FieldbusAddressBaseType.ToAddressModifier();
							memorySpaceAddressModifiers[adapter.MemorySpace]++;
						}
					}
				}

				Helper.HasChanges = true;
			}

			RefreshData();
		}

		/// <summary>
		/// Changes only the text that is painted; the stored values stay as they are, which is why
		/// sorting and searching handle the same cases separately. Range and decode columns show
		/// "not applicable" for non-integer types, the bit column shows it for non-bit rows, unit
		/// and qualifier show it when there is no mappable item or rectifier, and byte order and
		/// data type show localized text.
		/// </summary>
		private void OnGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			var view = sender as GridView;
			if (view == null)
			{
				return;
			}

			//Remove tree line
			var viewInfo = view.GetViewInfo() as GridViewInfo;
			if (viewInfo != null)
			{
				viewInfo.GetGridRowInfo(e.RowHandle).Lines.Clear();
			}

			var modbusMappingAdapter = m_gridView.GetRow(e.RowHandle) as IModbusMappingAdapter;
			if (modbusMappingAdapter == null)
			{
				return;
			}

			if (e.Column == m_gridColumnByteOrder)
			{
				e.DisplayText = modbusMappingAdapter.ByteOrder.ToLocalizedString(modbusMappingAdapter.DataType);
			}

			else if (e.Column == m_gridColumnUnit)
			{
				e.DisplayText = modbusMappingAdapter.FieldbusMappableItem != null
					                ? modbusMappingAdapter.UnitName
					                : Properties.Resources.NotApplicable;
			}

			else if (e.Column == m_gridColumnQualifier)
			{
				e.DisplayText = modbusMappingAdapter.Rectifier != null
					                ? modbusMappingAdapter.RectifierName
					                : Properties.Resources.NotApplicable;
			}

			else if (e.Column == m_gridColumnMinEngValue)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnMaxEngValue)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnMaxFieldbusValue)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnMinFieldbusValue)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnDecodeFactor)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnDecodeOffset)
			{
				if (!modbusMappingAdapter.DataType.IsIntegerType())
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnBitNumber)
			{
				if (modbusMappingAdapter.DataType != DigitalDataType.Bit)
				{
					e.DisplayText = Properties.Resources.NotApplicable;
				}
			}

			else if (e.Column == m_gridColumnDataType)
			{
				e.DisplayText = modbusMappingAdapter.DataType.ToLocalizedString();
			}
		}

		/// <summary>
		/// Draws GridErrorMessage centred in 1.5 times the grid font, over a fill in the empty-area
		/// colour, and sets Handled so the default empty-grid painting is skipped. With no message,
		/// the default painting stays.
		/// </summary>
		private void OnGridViewCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			var errorMessage = GridErrorMessage;
			if (string.IsNullOrEmpty(errorMessage))
			{
				e.Handled = false;
				return;
			}

			var font = new Font(m_gridControl.Font.FontFamily, m_gridControl.Font.Size * 1.5f, m_gridControl.Font.Style);
			e.Graphics.FillRectangle(new SolidBrush(m_gridView.Appearance.Empty.BackColor2), e.Bounds);
			var stringSize = e.Graphics.MeasureString(errorMessage, font);
			// Vertical centring: for bounds starting at Y 0 with height 200 and text 30 high, the
			// text is drawn at 85. The X position below is worked out the same way from the
			// widths.
			var y = e.Bounds.Y + (e.Bounds.Height - stringSize.Height) / 2;
			e.Graphics.DrawString(errorMessage, font, new SolidBrush(SystemColors.GrayText), e.Bounds.X + (e.Bounds.Width - stringSize.Width) / 2, y);
			e.Handled = true;
		}

		/// <summary>
		/// Records a possible drag start for left clicks on data rows. Clicking an already selected
		/// row without modifier keys focuses the clicked cell, opens its editor at once and marks
		/// the mouse event handled. Marking it handled skips the grid's own click handling, which
		/// would change the selection, so the edit can apply to every selected row.
		/// </summary>
		private void OnGridViewMouseDown(object sender, MouseEventArgs e)
		{
			var grid = (GridView)sender;
			m_downHitInfo = null;

			GridHitInfo hitInfo = grid.CalcHitInfo(e.Location);
			if ((e.Button == MouseButtons.Left) && hitInfo.InRow && hitInfo.RowHandle != GridControl.NewItemRowHandle)
			{
				m_downHitInfo = hitInfo;
			}

			if ((ModifierKeys == Keys.None) && (m_gridView.GetSelectedRows().Contains(hitInfo.RowHandle)))
			{
				m_gridView.FocusedRowHandle = hitInfo.RowHandle;
				m_gridView.FocusedColumn = hitInfo.Column;

				var selectedRows = GetSelectedDataMappings();
				if (CanActivateEditor(selectedRows))
				{
					grid.ShowEditorByMouse();
					DXMouseEventArgs.GetMouseArgs(e).Handled = true;
				}
			}
		}

		/// <summary>
		/// A drag starts only when the pointer leaves a SystemInformation.DragSize rectangle
		/// centred on the press point. For example, with a 4×4 drag size and a press at (100,50),
		/// the rectangle spans x 98–101 and y 48–51, so moving to (103,50) starts dragging the
		/// stored GridHitInfo.
		/// </summary>
		private void OnGridViewMouseMove(object sender, MouseEventArgs e)
		{
			var grid = (GridView)sender;
			if ((e.Button == MouseButtons.Left) && m_downHitInfo != null)
			{
				Size dragSize = SystemInformation.DragSize;
				var dragRect = new Rectangle(new Point(m_downHitInfo.HitPoint.X - dragSize.Width / 2, m_downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);
				if (!dragRect.Contains(new Point(e.X, e.Y)))
				{
					grid.GridControl.DoDragDrop(m_downHitInfo, DragDropEffects.All);
					m_downHitInfo = null;
				}
			}
		}

		/// <summary>
		/// Allows a Move only over a different data row, and never over the new-item row. Data that
		/// is not a GridHitInfo leaves the effect unchanged.
		/// </summary>
		private void OnGridControlDragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(GridHitInfo)))
			{
				GridHitInfo sourceHitInfo = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
				if (sourceHitInfo == null)
				{
					return;
				}

				var grid = (GridControl)sender;
				GridHitInfo hitInfo = ((GridView)grid.MainView).CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
				if (hitInfo.InRow && hitInfo.RowHandle != sourceHitInfo.RowHandle && hitInfo.RowHandle != GridControl.NewItemRowHandle)
				{
					e.Effect = DragDropEffects.Move;
				}

				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// Cancels the edit when CanActivateEditor refuses it. Otherwise it rebuilds the item list
		/// of the combo for the focused column's field name, so that only choices valid for every
		/// selected row are offered. The focused row supplies the starting set and the labels.
		/// </summary>
		private void OnGridViewShowingEditor(object sender, CancelEventArgs e)
		{
			var selectedRow = m_gridView.GetFocusedRow() as IModbusMappingAdapter;
			if (selectedRow != null)
			{
				var selectedRows = GetSelectedDataMappings();
				if (!CanActivateEditor(selectedRows))
				{
					e.Cancel = true;
					return;
				}

				switch (m_gridView.FocusedColumn.FieldName)
				{
					case "Unit":
					{
						m_repositoryItemImageComboBoxUnit.Items.Clear();
						// Labels mark the row's own default unit, and separately the adapter's
						// default unit for the physical quantity. First needs DefaultUnits to hold
						// an entry for the quantity, or it throws.
						foreach (Unit unit in selectedRow.PhysicalQuantity.PreferredUnits)
						{
							//Unit
							if (unit == selectedRow.DefaultUnit)
							{
								m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(unit.Symbol + "(" + Properties.Resources.DefaultString + ")", unit));
							}

							//PhysicalQuantity
							else if (unit == m_adapter.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == selectedRow.PhysicalQuantity.SystemName).Unit)
							{
								m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(unit.Symbol + "(" + Properties.Resources.PhysicalQuantityString + " " + Properties.Resources.DefaultString + ")", unit));
							}

							else
							{
								m_repositoryItemImageComboBoxUnit.Items.Add(new ImageComboBoxItem(unit.Symbol, unit));
							}
						}

						break;
					}

					case "Rectifier":
					{
						//Supported Rectifiers
						var rectifier = new List<Rectifier>();
						if (selectedRow.Rectifier != null)
						{
							rectifier.AddRange(selectedRow.Rectifier.CompatibleRectifiers);
						}

						foreach (var row in selectedRows)
						{
							foreach (var rectifierToRemove in rectifier.Where(r => !row.Rectifier.CompatibleRectifiers.Contains(r)).ToArray())
							{
								rectifier.Remove(rectifierToRemove);
							}
						}

						m_repositoryItemImageComboBoxQualifier.Items.Clear();
						if (selectedRow.Rectifier != null)
						{
							foreach (var r in rectifier)
							{
								if (r == selectedRow.PreferredRectifier)
								{
									m_repositoryItemImageComboBoxQualifier.Items.Add(new ImageComboBoxItem(string.Format(Constants.QualifierPreferred, r.Name, Properties.Resources.DefaultString), r));
								}

								else
								{
									m_repositoryItemImageComboBoxQualifier.Items.Add(new ImageComboBoxItem(r.Name, r));
								}
							}
						}

						m_repositoryItemImageComboBoxQualifier.NullText = selectedRow.RectifierName;
						break;
					}

					case "ByteOrder":
					{
						//Supported ByteOrder
						var domType = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);
						foreach (var row in selectedRows)
						{
							var adapter = row;
							var supportedByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(adapter.DataType);
							foreach (var order in domType.ToArray())
							{
								if (!supportedByteOrder.Contains(order))
								{
									domType.Remove(order);
								}
							}
						}

						m_repositoryItemImageComboBoxByteOrder.Items.Clear();
						foreach (var byteOrder in domType)
						{
							m_repositoryItemImageComboBoxByteOrder.Items.Add(new ImageComboBoxItem(byteOrder.ToLocalizedString(selectedRow.DataType), byteOrder));
						}

						break;
					}

					case "DataType":
					{
						//Supported Datatype
						m_repositoryItemImageComboBoxDataType.Items.Clear();

						// If the selected rows are of different concrete types, the combo is left
						// empty and the method returns, because the supported types are read from
						// the first row only.
						var firstRow = selectedRows.First();
						if (!selectedRows.All(r => r.GetType() == firstRow.GetType()))
						{
							return;
						}

						foreach (var dat in selectedRows.First().SupportedDataTypes())
						{
							m_repositoryItemImageComboBoxDataType.Items.Add(new ImageComboBoxItem(dat.ToLocalizedString(), dat));
						}

						break;
					}

					case "DestinationBitNumber":
					{
						m_repositoryItemComboBoxBitNumber.Items.Clear();

						// Offers BitsPerAddressLocation bit numbers starting at the base modifier,
						// but only when all selected rows agree on that count; for example, a
						// modifier of 0 and 16 bits give 0 to 15.
						var firstAdapter = selectedRows.FirstOrDefault();
						if (firstAdapter != null && selectedRows.All(r => r.BitsPerAddressLocation == firstAdapter.BitsPerAddressLocation))
						{
							m_repositoryItemComboBoxBitNumber.Items.AddRange(Enumerable.Range(m_adapter.FieldbusAddressBaseType.ToAddressModifier(), firstAdapter.BitsPerAddressLocation).ToArray());
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// First renumbers SortId as 0, 1, 2 … in the current display order, so the visible rows
		/// have distinct whole-number ids. MoveRow then places the selected rows between the drop
		/// target and the row after it, and finally the sort is reset to SortId alone so the new
		/// ids become the order on screen. Rows hidden by the filter keep their old SortId.
		/// </summary>
		private void OnGridControlDragDrop(object sender, DragEventArgs e)
		{
			var grid = (GridControl)sender;
			var view = (GridView)grid.MainView;

			// A SortedList keyed by row handle walks the rows in display order. Mappings hidden
			// by the filter have no valid row handle and are skipped.
			var sortedList = new SortedList<int, IModbusMappingAdapter>();

			// GetRowHandle turns each list index into its row handle, and the SortedList orders by
			// that handle.
			for (int i = 0; i < m_adapter.DataMappings.Count; i++)
			{
				var rowHandle = m_gridView.GetRowHandle(i);
				if (rowHandle == GridControl.InvalidRowHandle)
				{
					continue;
				}

				var pointRow = (IModbusMappingAdapter)m_gridView.GetRow(rowHandle);
				sortedList.Add(rowHandle, pointRow);
			}

			int sortIndex = 0;
			foreach (var modbusMapping in sortedList.Values)
			{
				modbusMapping.SortId = sortIndex++;
			}

			GridHitInfo hitInfo = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));

			int[] sourceRows = view.GetSelectedRows();
			int targetRow = hitInfo.RowHandle;

			MoveRow(sourceRows, targetRow);

			// Clearing SortInfo drops any column sort the user chose; without this, the rewritten
			// SortId values would not decide the displayed order.
			var sortColumn = m_gridView.Columns["SortId"];
			sortColumn.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			sortColumn.View.SortInfo.Clear();
			sortColumn.View.SortInfo.Add(new GridColumnSortInfo(m_gridView.Columns["SortId"], DevExpress.Data.ColumnSortOrder.Ascending));

			view.RefreshData();
		}

		/// <summary>
		/// Moves rows by giving them fractional SortIds between the target row and the next row. It
		/// returns early when nothing is selected, or when the first selected row already is the
		/// target or sits just after it. Because of the renumbering in the caller, neighbouring ids
		/// differ by 1.
		/// </summary>
		private void MoveRow(int[] sourceRows, int targetRow)
		{
			if (sourceRows.Length == 0 || sourceRows[0] == targetRow || sourceRows[0] == targetRow + 1)
			{
				return;
			}

			var viewInfo = m_gridView;

			var insertBefore = viewInfo.GetRow(targetRow) as IModbusMappingAdapter;
			var insertAfter = viewInfo.GetRow(targetRow + 1) as IModbusMappingAdapter;

			// With no row at the target handle, the lower bound falls back to 0. With no row after
			// the target, every moved row gets lower bound + 1.
			double lowerBound = insertBefore?.SortId ?? 0;
			double? upperBound = insertAfter?.SortId;

			for (int i = 0; i < sourceRows.Length; i++)
			{
				var pointToMove = viewInfo.GetRow(sourceRows[i]) as IModbusMappingAdapter;
				if (pointToMove == null)
				{
					continue;
				}

				if ((upperBound == null))
				{
					pointToMove.SortId = lowerBound + 1;
				}

				else
				{
					// Spreads the moved rows evenly inside the gap, keeping their selection order:
					// with a target at 3, the next row at 4 and two moved rows, they get 3.333 and
					// 3.667.
					pointToMove.SortId = lowerBound + ((((double)upperBound) - lowerBound) / (sourceRows.Length + 1)) * (i + 1);
				}
			}
		}

		/// <summary>
		/// Only the Machinery radio has a handler; both radios share RadioGroupIndex 1, so picking
		/// Hardware unchecks Machinery and still fires this. Every mapping's View is rewritten and
		/// the configuration is marked changed.
		/// </summary>
		private void OnCheckEditMachineryViewCheckedChange(object sender, EventArgs e)
		{
			m_activeView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;
			foreach (var mapping in m_adapter.DataMappings)
			{
				mapping.View = m_activeView;
			}

			Helper.HasChanges = true;
			m_gridView.RefreshData();
		}

		/// <summary>
		/// The reassign button is re-evaluated first because it must be off while rows are
		/// filtered. The refresh then re-runs OnGridViewCustomRowFilter.
		/// </summary>
		private void OnCheckEditFilterNonDefaultsCheckedChanged(object sender, EventArgs e)
		{
			SetReassignAddressesButtonState();
			m_gridView.RefreshData();
			Helper.HasChanges = true;
		}

		/// <summary>
		/// ExecuteInMainThread lets the refresh run correctly whichever thread raises the search
		/// event.
		/// </summary>
		private void OnSearchControlSearchEditValueChanged(string obj)
		{
			SetReassignAddressesButtonState();
			ExecuteInMainThread(() => { m_gridView.RefreshData(); });
		}

		/// <summary>
		/// Reassign is allowed only for admins, with at least one mapping, no non-default filter
		/// and an empty search. Reassigning walks every mapping through the grid's row order, which
		/// needs every row visible. The help label is shown exactly when the button ends up
		/// disabled.
		/// </summary>
		private void SetReassignAddressesButtonState(bool tryEnable = true)
		{
			if (m_adapter == null || m_adapter.DataMappings.Count <= 0 || m_checkEditFilterNonDefaults.Checked || !string.IsNullOrEmpty(m_searchControl.Text) || !IsAdmin())
			{
				tryEnable = false;
			}

			ExecuteInMainThread(() =>
			{
				m_simpleButtonReassignAddresses.Enabled = tryEnable;
				m_labelControlAdressTooltip.Visible = !tryEnable;
			});
		}

		/// <summary>
		/// A row is visible when the search text is empty or matches, and, while the non-default
		/// filter is on, only if it does not use its default value. Handled is set so the grid's
		/// own filtering is bypassed. The data source must be a BindingList of
		/// IFieldbusMappingAdapter; before SetAdapter it is null and the grid decides.
		/// </summary>
		private void OnGridViewCustomRowFilter(object sender, RowFilterEventArgs e)
		{
			var list = (BindingList<IFieldbusMappingAdapter>)m_gridControl.DataSource;
			if (list == null)
			{
				return;
			}

			var filterText = m_searchControl.Text;
			var nonDefaultsFiltered = m_checkEditFilterNonDefaults.Checked;
			var entity = list[e.ListSourceRow];
			e.Visible = false;

			if (string.IsNullOrEmpty(filterText) || (!string.IsNullOrEmpty(filterText) && IsMatching(entity, filterText)))
			{
				if (!nonDefaultsFiltered || !entity.UseDefaultValue)
				{
					e.Visible = true;
				}
			}

			e.Handled = true;
		}

		/// <summary>
		/// Case-insensitive substring search over the text forms of the row's fields: localized and
		/// raw memory space, node name, byte order, unit, rectifier, data type, the range and
		/// decode values, and the address. Missing numeric values are searched as the "not
		/// applicable" text, so searching for that text finds rows without ranges. For example,
		/// "12" matches addresses 120 and 312.
		/// </summary>
		private bool IsMatching(IFieldbusMappingAdapter record, string filterText)
		{
			if (record.MemorySpace.ToLocalizedString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.ConfigurationNodeName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.ByteOrder.ToLocalizedString(record.DataType).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.UnitName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.RectifierName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.DataType.ToLocalizedString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.MinEngValue.HasValue ? record.MinEngValue.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.MaxEngValue.HasValue ? record.MaxEngValue.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.MinFieldbusValue.HasValue ? record.MinFieldbusValue.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.MaxFieldbusValue.HasValue ? record.MaxFieldbusValue.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.DecodeFactor.HasValue ? record.DecodeFactor.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.DecodeOffset.HasValue ? record.DecodeOffset.ToString() : Properties.Resources.NotApplicable).IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if (record.MemorySpace.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			if ((record.Address).ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
			{
				return true;
			}

			return false;
		}

		private void OnSimpleButtonRemoveClick(object sender, EventArgs e)
		{
			RemoveSelectedRows();
		}

		/// <summary>
		/// The mappings are collected first and removed afterwards, because each removal changes
		/// the data source and shifts the row handles; reading rows during removal would pick the
		/// wrong ones. RefreshData and the changed flag apply only when something was selected.
		/// </summary>
		private void RemoveSelectedRows()
		{
			if (m_gridView.RowCount > 0)
			{
				var selectedRows = m_gridView.GetSelectedRows();
				var adapters = new IFieldbusMappingAdapter[selectedRows.Length];
				for (int i = 0; i < selectedRows.Length; i++)
				{
					adapters[i] = (IFieldbusMappingAdapter)m_gridView.GetRow(selectedRows[i]);
				}

				foreach (var modbusAdapter in adapters)
				{
					m_adapter.RemoveDataMapping(modbusAdapter);
				}

				if (adapters.Any())
				{
					RefreshData();
					Helper.HasChanges = true;
				}
			}
		}

		/// <summary>
		/// Clears all mappings only after a Yes in the warning box. Helper.Execute wraps the work
		/// and receives the logger.
		/// </summary>
		private void OnSimpleButtonClearClick(object sender, EventArgs e)
		{
			Helper.Execute(this, () =>
			{
				if (XtraMessageBox.Show(this, Properties.Resources.ClearModbusObjects_WarningMessage, m_simpleButtonClear.Text,
					                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					m_adapter.ClearDataMappings();
					RefreshData();
					Helper.HasChanges = true;
				}
			}, _logger);
		}

		/// <summary>
		/// After confirmation, renumbers each memory space from the base modifier in grid display
		/// order. Non-bit mappings get consecutive blocks sized by NumberOfUsedAddresses. Bit
		/// mappings that shared an old address keep sharing one new address, and their bit numbers
		/// are left alone. Example: rows A (2 addresses), bit B at old 40, bit C at old 40 and D,
		/// starting at 0, give A = 0, B = C = 2, and D = 2 plus B's size.
		/// </summary>
		private void OnSimpleButtonReassignAddressesClick(object sender, EventArgs e)
		{
			Helper.Execute(this, () =>
			{
				if (XtraMessageBox.Show(this, Properties.Resources.InitializeModbusAddresses_WarningMessage, m_simpleButtonReassignAddresses.Text,
					                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					foreach (ModbusMemorySpace memorySpace in Enum.GetValues(typeof(ModbusMemorySpace)))
					{
						uint addressModifier = m_adapter.FieldbusAddressBaseType.ToAddressModifier();
						var sortedRows = new SortedList<int, IModbusMappingAdapter>();
						// Looks at every mapping by list index and keeps only this space's rows,
						// keyed by row handle. This relies on all rows being visible, which the
						// button state enforces.
						for (int i = 0; i < m_adapter.DataMappings.Count; i++)
						{
							var pointRow = (IModbusMappingAdapter)m_gridView.GetRow(m_gridView.GetRowHandle(i));
							if (pointRow.MemorySpace == memorySpace)
							{
								sortedRows.Add(m_gridView.GetRowHandle(i), pointRow);
							}
						}

						// Maps an old bit address to its new one. Only the first bit found at an
						// old address advances the counter.
						var coilsAddresses = new Dictionary<uint, uint>();
						foreach (var mapping in sortedRows.Values.Where(v => v.MemorySpace == memorySpace))
						{
							if (mapping.DataType != DigitalDataType.Bit)
							{
								mapping.Address = addressModifier;
								addressModifier += (uint)ModbusHelper.NumberOfUsedAddresses(mapping.DataType, mapping.MemorySpace);
							}

							else
							{
								if (coilsAddresses.TryGetValue(mapping.Address, out var newAddress))
								{
									mapping.Address = newAddress;
								}
								else
								{
									coilsAddresses.Add(mapping.Address, addressModifier);
									mapping.Address = addressModifier;
									addressModifier += (uint)ModbusHelper.NumberOfUsedAddresses(mapping.DataType, mapping.MemorySpace);
								}
							}
						}
					}

					Helper.HasChanges = true;
					m_gridView.RefreshData();
				}
			}, _logger);
		}

		/// <summary>
		/// Only column-header menus are changed. The loop runs backwards so that removing an item
		/// does not skip the next one. The fixed-column item is always removed, and best-fit is
		/// removed for the address header or when one of the listed columns has focus.
		/// </summary>
		private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			var view = sender as GridView;
			if (view != null && e.MenuType == GridMenuType.Column)
			{
				for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
				{
					var item = e.Menu.Items[i];
					var gridColumn = e.HitInfo.Column;
					if (item.Tag.Equals(GridStringId.MenuGroupRemoveThisFixedColumn))
					{
						e.Menu.Items.Remove(item);
					}

					else if (item.Tag.Equals(GridStringId.MenuColumnBestFit))
					{
						if ((gridColumn == m_gridColumnAddress) ||
							(view.FocusedColumn == m_gridColumnMaxEngValue) ||
							(view.FocusedColumn == m_gridColumnMeasurement) ||
							(view.FocusedColumn == m_gridColumnMinEngValue) ||
							(view.FocusedColumn == m_gridColumnMinFieldbusValue) ||
							(view.FocusedColumn == m_gridColumnMaxFieldbusValue))
						{
							e.Menu.Items.Remove(item);
						}
					}
				}
			}
		}

		private void OnRepositoryItemButtonMeasurementButtonClick(object sender, ButtonPressedEventArgs e)
		{
			OnRepositoryItemButtonMeasurementDoubleClick(sender, e);
		}

		/// <summary>
		/// Opens the point dialog in single-select mode, filtered by the focused row's current
		/// mappable item and preselected with it. On OK with a chosen point, only the focused row's
		/// mappable item is replaced; Cancel still refreshes.
		/// </summary>
		private void OnRepositoryItemButtonMeasurementDoubleClick(object sender, EventArgs e)
		{
			var selectedRow = (IModbusMappingAdapter)m_gridView.GetFocusedRow();

			AddDataDialog adDialog = new AddDataDialog(false)
			{
				ConfigurationTreeRoot = m_rootNode,
				ConfigurationView = m_activeView,
				TypeFilter = selectedRow.FieldbusMappableItem
			};

			adDialog.SetSelectedPoint(m_gridView.GetFocusedRow() as IFieldbusMappingAdapter);

			if (adDialog.ShowDialog() == DialogResult.OK)
			{
				var point = adDialog.GetSelectedPoint();
				if (point != null)
				{
					selectedRow.FieldbusMappableItem = point;
					Helper.HasChanges = true;
				}
			}

			RefreshData();
		}

		/// <summary>
		/// The grid passes list indexes, which are used directly on DataMappings. Handled is set
		/// only for the listed columns; any other column falls back to the grid's own comparison.
		/// </summary>
		private void OnGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			var adap1 = m_adapter.DataMappings[e.ListSourceRowIndex1];
			var adap2 = m_adapter.DataMappings[e.ListSourceRowIndex2];

			if (e.Column == m_gridColumnUnit)
			{
				e.Result = string.Compare(adap1.UnitName, adap2.UnitName, StringComparison.CurrentCultureIgnoreCase);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnQualifier)
			{
				e.Result = string.Compare(adap1.RectifierName, adap2.RectifierName, StringComparison.CurrentCultureIgnoreCase);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnAddress)
			{
				// Address order is memory-space enum value, then address, then bit number.
				// Example: two mappings in the same space at address 5 with bits 3 and 1 give 3 −
				// 1 = 2, so bit 1 sorts first. Addresses fit the range check's 65536 limit, so the
				// int cast of the difference stays small.
				if (adap1.MemorySpace == adap2.MemorySpace)
				{
					if (adap1.Address == adap2.Address)
					{
						if (adap1.DestinationBitNumber == adap2.DestinationBitNumber)
						{
							e.Result = 0;
						}

						else
						{
							e.Result = adap1.DestinationBitNumber - adap2.DestinationBitNumber;
						}
					}

					else
					{
						e.Result = (int)(adap1.Address - adap2.Address);
					}
				}

				else
				{
					e.Result = (int)adap1.MemorySpace - (int)adap2.MemorySpace;
				}

				e.Handled = true;
			}

			else if (e.Column == m_gridColumnBitNumber)
			{
				// Non-bit rows count as bit 16, so they sort after bit rows whose numbers are
				// below 16.
				int x = adap1.DataType == DigitalDataType.Bit ? adap1.DestinationBitNumber : 16;
				int y = adap2.DataType == DigitalDataType.Bit ? adap2.DestinationBitNumber : 16;
				e.Result = x - y;
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnMaxEngValue)
			{
				// A non-integer type or a missing value counts as float.MaxValue, so in ascending
				// order such rows come after every real engineering value.
				var x = adap1.DataType.IsIntegerType() && adap1.MaxEngValue.HasValue ? adap1.MaxEngValue.Value : float.MaxValue;
				var y = adap2.DataType.IsIntegerType() && adap2.MaxEngValue.HasValue ? adap2.MaxEngValue.Value : float.MaxValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnMinEngValue)
			{
				var x = adap1.DataType.IsIntegerType() && adap1.MinEngValue.HasValue ? adap1.MinEngValue.Value : float.MaxValue;
				var y = adap2.DataType.IsIntegerType() && adap2.MinEngValue.HasValue ? adap2.MinEngValue.Value : float.MaxValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnMaxFieldbusValue)
			{
				// Here the missing or non-integer case counts as decimal.MinValue instead, so in
				// ascending order those rows come first in the fieldbus columns.
				var x = adap1.DataType.IsIntegerType() && adap1.MaxFieldbusValue.HasValue ? adap1.MaxFieldbusValue.Value : decimal.MinValue;
				var y = adap2.DataType.IsIntegerType() && adap2.MaxFieldbusValue.HasValue ? adap2.MaxFieldbusValue.Value : decimal.MinValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnMinFieldbusValue)
			{
				var x = adap1.DataType.IsIntegerType() && adap1.MinFieldbusValue.HasValue ? adap1.MinFieldbusValue.Value : decimal.MinValue;
				var y = adap2.DataType.IsIntegerType() && adap2.MinFieldbusValue.HasValue ? adap2.MinFieldbusValue.Value : decimal.MinValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnDecodeFactor)
			{
				var x = adap1.DataType.IsIntegerType() && adap1.DecodeFactor.HasValue ? adap1.DecodeFactor.Value : float.MaxValue;
				var y = adap2.DataType.IsIntegerType() && adap2.DecodeFactor.HasValue ? adap2.DecodeFactor.Value : float.MaxValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnDecodeOffset)
			{
				var x = adap1.DataType.IsIntegerType() && adap1.DecodeOffset.HasValue ? adap1.DecodeOffset.Value : float.MaxValue;
				var y = adap2.DataType.IsIntegerType() && adap2.DecodeOffset.HasValue ? adap2.DecodeOffset.Value : float.MaxValue;
				e.Result = (x).CompareTo(y);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnDataType)
			{
				// Data type, byte order and memory space are ordered by their displayed localized
				// text, without case and with invariant culture, not by enum value.
				string firstDataTypeString = adap1.DataType.ToLocalizedString();
				string secondDataTypeString = adap2.DataType.ToLocalizedString();
				e.Result = string.Compare(firstDataTypeString, secondDataTypeString, true, System.Globalization.CultureInfo.InvariantCulture);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnByteOrder)
			{
				string firstByteOrderString = (adap1.ByteOrder).ToLocalizedString(adap1.DataType);
				string secondByteOrderString = (adap2.ByteOrder).ToLocalizedString(adap2.DataType);
				e.Result = string.Compare(firstByteOrderString, secondByteOrderString, true, System.Globalization.CultureInfo.InvariantCulture);
				e.Handled = true;
			}

			else if (e.Column == m_gridColumnMemorySpace)
			{
				string firstMemorySpaceString = (adap1.MemorySpace).ToLocalizedString();
				string secondMemorySpaceString = (adap2.MemorySpace).ToLocalizedString();
				e.Result = string.Compare(firstMemorySpaceString, secondMemorySpaceString, true, System.Globalization.CultureInfo.InvariantCulture);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Best-fit is measured on the plain localized-name fields: unit and qualifier are switched
		/// to them without editors and with free width, then restored with fixed width, the combo
		/// editors and the original fields. Each statement reads the column's current FieldName
		/// again, because that name changes partway through; caching it would miss the column.
		/// </summary>
		private void GridViewBestFitColumns()
		{
			m_gridView.Columns[m_gridColumnUnit.FieldName].OptionsColumn.FixedWidth = false;
			m_gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = null;
			m_gridView.Columns[m_gridColumnUnit.FieldName].FieldName = "UnitLocalizedName";

			m_gridView.Columns[m_gridColumnQualifier.FieldName].OptionsColumn.FixedWidth = false;
			m_gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = null;
			m_gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = "RectifierLocalizedName";

			m_gridView.RefreshData();
			m_gridView.BestFitColumns();

			m_gridView.Columns[m_gridColumnUnit.FieldName].OptionsColumn.FixedWidth = true;
			m_gridView.Columns[m_gridColumnUnit.FieldName].ColumnEdit = m_repositoryItemImageComboBoxUnit;
			m_gridView.Columns[m_gridColumnUnit.FieldName].FieldName = "UnitName";

			m_gridView.Columns[m_gridColumnQualifier.FieldName].OptionsColumn.FixedWidth = true;
			m_gridView.Columns[m_gridColumnQualifier.FieldName].ColumnEdit = m_repositoryItemImageComboBoxQualifier;
			m_gridView.Columns[m_gridColumnQualifier.FieldName].FieldName = "RectifierName";

			m_gridView.RefreshData();
		}

		/// <summary>
		/// For a hovered byte-order cell, shows the long byte-order text for the row's data type.
		/// While the byte-order combo editor is open, shows the long text of the item selected in
		/// it.
		/// </summary>
		private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == m_gridControl)
			{
				var view = m_gridControl.GetViewAt(e.ControlMousePosition) as GridView;
				if (view == null)
				{
					return;
				}

				GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
				if (info.Column == m_gridColumnByteOrder && info.HitTest == GridHitTest.RowCell)
				{
					var adapter = view.GetRow(info.RowHandle) as IFieldbusMappingAdapter;
					if (adapter != null)
					{
						string cellValue = adapter.ByteOrder.ToLocalizedLongString(adapter.DataType);
						e.Info = new ToolTipControlInfo(adapter, cellValue);
					}
				}
			}

			else if (m_gridView.FocusedColumn == m_gridColumnByteOrder && e.SelectedControl is ImageComboBoxEdit)
			{
				var edit = ((ImageComboBoxEdit)e.SelectedControl);
				var adapter = m_gridView.GetRow(m_gridView.FocusedRowHandle) as IFieldbusMappingAdapter;
				if (adapter != null && edit.SelectedItem != null)
				{
					var cellValue = (((ByteOrder)((ImageComboBoxItem)edit.SelectedItem).Value)).ToLocalizedLongString(adapter.DataType);
					e.Info = new ToolTipControlInfo(adapter, cellValue);
				}
			}
		}

		/// <summary>
		/// Applies the chosen unit to every selected row, and marks changes only for rows whose
		/// value differed. The filter is re-applied because a changed value can change which rows
		/// match the search.
		/// </summary>
		private void OnRepositoryItemImageComboBoxUnitSelectedValueChanged(object sender, EventArgs e)
		{
			var edit = sender as ImageComboBoxEdit;
			if (edit == null)
			{
				return;
			}

			var unit = (edit.SelectedItem as ImageComboBoxItem).Value as Unit;
			foreach (var i in m_gridView.GetSelectedRows())
			{
				var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
				if (val != null && val.Unit != unit)
				{
					val.Unit = unit;
					Helper.HasChanges = true;
				}
			}

			m_gridView.ApplyColumnsFilter();
			m_gridView.RefreshData();
		}

		/// <summary>
		/// Same pattern as the unit handler, applied to the rectifier.
		/// </summary>
		private void OnRepositoryItemImageComboBoxQualifierSelectedValueChanged(object sender, EventArgs e)
		{
			var edit = sender as ImageComboBoxEdit;
			if (edit == null)
			{
				return;
			}

			var rectifier = (edit.SelectedItem as ImageComboBoxItem).Value as Rectifier;
			foreach (var i in m_gridView.GetSelectedRows())
			{
				var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
				if (val != null && val.Rectifier != rectifier)
				{
					val.Rectifier = rectifier;
					Helper.HasChanges = true;
				}
			}

			m_gridView.ApplyColumnsFilter();
			m_gridView.RefreshData();
		}

		/// <summary>
		/// Same pattern, applied to the memory space; addresses are not recomputed.
		/// </summary>
		private void OnRepositoryItemImageComboBoxMemorySpaceSelectedValueChanged(object sender, EventArgs e)
		{
			var edit = sender as ImageComboBoxEdit;
			if (edit == null)
			{
				return;
			}

			var memorySpace = (ModbusMemorySpace)(edit.SelectedItem as ImageComboBoxItem).Value;
			foreach (var i in m_gridView.GetSelectedRows())
			{
				var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
				if (val != null && val.MemorySpace != memorySpace)
				{
					val.MemorySpace = memorySpace;
					Helper.HasChanges = true;
				}
			}

			m_gridView.ApplyColumnsFilter();
			m_gridView.RefreshData();
		}

		/// <summary>
		/// Besides setting the type, an integer type clamps the fieldbus range into the type's
		/// limits. For example, a maximum of 100000 becomes 32767 for a type whose GetMaxValue is
		/// 32767, and a missing minimum becomes the type's minimum. Values already in range are
		/// kept.
		/// </summary>
		private void OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged(object sender, EventArgs e)
		{
			var edit = sender as ImageComboBoxEdit;
			if (edit == null)
			{
				return;
			}

			var dataType = (DigitalDataType)(edit.SelectedItem as ImageComboBoxItem).Value;
			foreach (var i in m_gridView.GetSelectedRows())
			{
				var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
				if (val != null && val.DataType != dataType)
				{
					val.DataType = dataType;

					if (dataType.IsIntegerType())
					{
						if (!val.MaxFieldbusValue.HasValue || val.MaxFieldbusValue > (decimal)dataType.GetMaxValue())
						{
							val.MaxFieldbusValue = (decimal)dataType.GetMaxValue();
						}

						if (!val.MinFieldbusValue.HasValue || val.MinFieldbusValue < (decimal)dataType.GetMinValue())
						{
							val.MinFieldbusValue = (decimal)dataType.GetMinValue();
						}
					}

					Helper.HasChanges = true;
				}
			}

			m_gridView.ApplyColumnsFilter();
			m_gridView.RefreshData();
		}

		/// <summary>
		/// Same pattern, applied to the byte order.
		/// </summary>
		private void OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged(object sender, EventArgs e)
		{
			var edit = sender as ImageComboBoxEdit;
			if (edit == null)
			{
				return;
			}

			var byteOrder = (ByteOrder)(edit.SelectedItem as ImageComboBoxItem).Value;
			foreach (var i in m_gridView.GetSelectedRows())
			{
				var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
				if (val != null && val.ByteOrder != byteOrder)
				{
					val.ByteOrder = byteOrder;
					Helper.HasChanges = true;
				}
			}

			m_gridView.ApplyColumnsFilter();
			m_gridView.RefreshData();
		}

		/// <summary>
		/// The bit combo's text is converted with Convert.ToByte and written to every selected row.
		/// Text that is not a number is logged as a FormatException, and no row changes.
		/// </summary>
		private void OnRepositoryItemComboBoxBitNumberEditValueChanged(object sender, EventArgs e)
		{
			var edit = sender as TextEdit;
			try
			{
				if (edit != null && !string.IsNullOrEmpty(edit.Text))
				{
					byte value = Convert.ToByte(edit.Text);
					foreach (var i in m_gridView.GetSelectedRows())
					{
						var val = m_gridView.GetRow(i) as IFieldbusMappingAdapter;
						if (val != null && val.DestinationBitNumber != value)
						{
							val.DestinationBitNumber = value;
							Helper.HasChanges = true;
						}
					}
				}

				m_gridView.ApplyColumnsFilter();
				m_gridView.RefreshData();
			}

			catch (FormatException ex)
			{
				_logger.Error(ex);
			}
		}

		/// <summary>
		/// Saves to a CSV file chosen by the user, starting in My Documents with a file name taken
		/// from the last path part of the adapter's name. The file is written in the system default
		/// encoding. Security, IO and access errors show their message; any other error is logged
		/// and shown as unhandled. The using block disposes the exporter even when Run throws.
		/// </summary>
		private void OnSimpleButtonExportToCsvClick(object sender, EventArgs e)
		{
			try
			{
				var myDocumentsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				string outputFolderPath = m_adapter.Name;

				SaveFileDialog saveFileDialog = new SaveFileDialog
				{
					Filter = Properties.Resources.CsvFilterFile,
					FileName = new System.IO.FileInfo(outputFolderPath).Name,
					DefaultExt = Properties.Resources.CsvFileExtension,
					InitialDirectory = myDocumentsDir // Default file location
				};

				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						using (ModbusFieldbusCsvExporter exporter = new ModbusFieldbusCsvExporter(saveFileDialog.FileName, Encoding.Default))
						{
							exporter.Run(m_adapter);
						}
					}
					catch (SecurityException securityException)
					{
						LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, securityException.Message);
					}
					catch (System.IO.IOException ioException)
					{
						LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, ioException.Message);
					}
					catch (UnauthorizedAccessException unauthorizedAccessException)
					{
						LantariaMessageBox.ShowError(this, m_simpleButtonExportToCsv.Text, unauthorizedAccessException.Message);
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
				LantariaMessageBox.ShowUnhandledError(this, ex);
			}
		}

		/// <summary>
		/// Empty when the focused row is not a Modbus mapping. With no selection it holds just the
		/// focused row; otherwise it holds every selected row that is a mapping.
		/// </summary>
		private List<IFieldbusMappingAdapter> GetSelectedDataMappings()
		{
			var selectedRows = new List<IFieldbusMappingAdapter>();
			IModbusMappingAdapter focusedRow = m_gridView.GetFocusedRow() as IModbusMappingAdapter;
			if (focusedRow != null)
			{
				if (m_gridView.GetSelectedRows().Count() == 0)
				{
					selectedRows.Add(focusedRow);
				}

				else
				{
					foreach (var selected in m_gridView.GetSelectedRows())
					{
						var dataMapping = m_gridView.GetRow(selected) as IFieldbusMappingAdapter;
						if (dataMapping != null)
						{
							selectedRows.Add(dataMapping);
						}
					}
				}
			}

			return selectedRows;
		}

		/// <summary>
		/// Validates and also writes the value: each selected row is checked and updated on its
		/// own, so some rows can change even when another row fails and the edit is rejected. A
		/// null value is always invalid. Fieldbus bounds are parsed as long and checked against the
		/// row's type range and its opposite bound; engineering bounds are parsed as float.
		/// </summary>
		private void OnGridViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			var view = sender as GridView;
			if (view == null)
			{
				return;
			}

			if (e.Value == null)
			{
				e.ErrorText = Properties.Resources.Fieldbus_InvalidInput;
				e.Valid = false;
				return;
			}

			if (view.FocusedColumn == m_gridColumnMinFieldbusValue || view.FocusedColumn == m_gridColumnMaxFieldbusValue)
			{
				long value = long.Parse(e.Value.ToString());

				foreach (var val in view.GetSelectedRows().Select(rH => m_gridView.GetRow(rH) as IFieldbusMappingAdapter).OfType<IFieldbusMappingAdapter>())
				{
					if (value < val.DataType.GetMinValue() || value > val.DataType.GetMaxValue())
					{
						e.ErrorText = string.Format(Properties.Resources.Fieldbus_IntegerOutOfDataTypeRange, val.DataType.GetMinValue(), val.DataType.GetMaxValue());
						e.Valid = false;
						continue;
					}

					if (view.FocusedColumn == m_gridColumnMinFieldbusValue)
					{
						// The minimum must be strictly below the maximum. If the row has no
						// maximum, the lifted comparison with null is false and the edit is
						// rejected.
						if (value < val.MaxFieldbusValue)
						{
							val.MinFieldbusValue = value;
							Helper.HasChanges = true;
							m_gridView.ApplyColumnsFilter();
							m_gridView.RefreshData();
						}

						else
						{
							e.ErrorText = Properties.Resources.Fieldbus_IntegerMinGreaterThanMax;
							e.Valid = false;
						}
					}

					else
					{
						if (value > val.MinFieldbusValue)
						{
							val.MaxFieldbusValue = value;
							Helper.HasChanges = true;
							m_gridView.ApplyColumnsFilter();
							m_gridView.RefreshData();
						}

						else
						{
							e.ErrorText = Properties.Resources.Fieldbus_IntegerMaxLessThanMin;
							e.Valid = false;
						}
					}
				}

				return;
			}

			if (view.FocusedColumn == m_gridColumnMinEngValue || view.FocusedColumn == m_gridColumnMaxEngValue)
			{
				float value = float.Parse(e.Value.ToString());

				foreach (var val in view.GetSelectedRows().Select(rH => m_gridView.GetRow(rH) as IFieldbusMappingAdapter).OfType<IFieldbusMappingAdapter>())
				{
					if (view.FocusedColumn == m_gridColumnMinEngValue)
					{
						if (value < val.MaxEngValue)
						{
							val.MinEngValue = value;
							Helper.HasChanges = true;
							m_gridView.ApplyColumnsFilter();
							m_gridView.RefreshData();
						}

						else
						{
							e.ErrorText = Properties.Resources.Fieldbus_IntegerMinGreaterThanMax;
							e.Valid = false;
						}
					}

					else
					{
						if (value > val.MinEngValue)
						{
							val.MaxEngValue = value;
							Helper.HasChanges = true;
							m_gridView.ApplyColumnsFilter();
							m_gridView.RefreshData();
						}

						else
						{
							e.ErrorText = Properties.Resources.Fieldbus_IntegerMaxLessThanMin;
							e.Valid = false;
						}
					}
				}

				return;
			}

			if (view.FocusedColumn == m_gridColumnAddress)
			{
				uint address = uint.Parse(e.Value.ToString());

				foreach (var val in view.GetSelectedRows().Select(rH => m_gridView.GetRow(rH) as IFieldbusMappingAdapter).OfType<IFieldbusMappingAdapter>())
				{
					uint min = m_adapter.FieldbusAddressBaseType.ToAddressModifier();
					// The address must lie in the 65536-wide range that starts at the base
					// modifier; a modifier of 1, for example, allows 1 to 65536.
					uint max = 65535u + m_adapter.FieldbusAddressBaseType.ToAddressModifier();
					if (address >= min && address <= max)
					{
						val.Address = address;
						Helper.HasChanges = true;
						m_gridView.ApplyColumnsFilter();
						m_gridView.RefreshData();
					}

					else
					{
						e.ErrorText = string.Format(Properties.Resources.Fieldbus_AddressOutOfRange, min, max);
						e.Valid = false;
					}
				}
			}
		}

		/// <summary>
		/// Admins only: Delete removes the selected rows, and Return opens the editor and drops
		/// down its list if it is a combo box.
		/// </summary>
		private void OnGridViewKeyDown(object sender, KeyEventArgs e)
		{
			var view = sender as GridView;
			if (view != null && IsAdmin())
			{
				if (e.KeyCode == Keys.Delete)
				{
					RemoveSelectedRows();
					e.Handled = true;
					return;
				}

				if (e.KeyCode == Keys.Return)
				{
					view.ShowEditor();
					var editor = view.ActiveEditor as ComboBoxEdit;
					if (editor != null)
					{
						editor.ShowPopup();
						e.Handled = true;
					}
				}
			}
		}

		private void OnFieldbusAddressBaseTypePropertyChanged(object sender, EventArgs eventArgs)
		{
			FieldbusAddressBaseType = EnvironmentGeneralSettings.Instance.FieldbusAddressBaseType;
		}

		/// <summary>
		/// Lets Delete remove rows while the measurement button editor has focus.
		/// </summary>
		private void OnRepositoryItemButtonMeasurementKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && IsAdmin())
			{
				RemoveSelectedRows();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Builds the admin role name from the configuration source prefix and checks it against
		/// the current principal.
		/// </summary>
		private static bool IsAdmin()
		{
			return LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));
		}

		/// <summary>
		/// Returns true only for admins with a focused Modbus mapping that passes the rule for the
		/// focused column. Outside the measurement column, every selected row must have a mappable
		/// item. Field names not listed in the switch are editable once those checks pass, and the
		/// data-type column is never editable.
		/// </summary>
		private bool CanActivateEditor(List<IFieldbusMappingAdapter> selectedRows)
		{
			if (!IsAdmin())
			{
				return false;
			}

			if (m_gridView.FocusedColumn.FieldName != "ValueLocatorLocalizedName")
			{
				foreach (var row in selectedRows)
				{
					if (row.FieldbusMappableItem == null)
					{
						return false;
					}
				}
			}

			var selectedRow = m_gridView.GetFocusedRow() as IModbusMappingAdapter;
			if (selectedRow != null)
			{
				switch (m_gridView.FocusedColumn.FieldName)
				{
					case "UnitLocalizedName":
					{
						foreach (var row in selectedRows)
						{
							if (selectedRow.PhysicalQuantity != row.PhysicalQuantity || !row.UnitEditable)
							{
								return false;
							}
						}

						break;
					}

					case "RectifierLocalizedName":
					{
						var supportedRectifier = new List<Rectifier>();
						if (selectedRow.Rectifier != null)
						{
							supportedRectifier.AddRange(selectedRow.Rectifier.CompatibleRectifiers);
						}

						foreach (var row in selectedRows)
						{
							if (!row.RectifierEditable)
							{
								return false;
							}

							// The compatible rectifiers must overlap across all selected rows; an
							// empty intersection leaves nothing to choose, so the edit is refused.
							foreach (var rectifierToRemove in supportedRectifier.ToArray().Where(rectifier => !row.Rectifier.CompatibleRectifiers.Contains(rectifier)))
							{
								supportedRectifier.Remove(rectifierToRemove);
							}
						}

						if (supportedRectifier.Count == 0)
						{
							return false;
						}

						break;
					}

					case "ByteOrderLocalizedName":
					{
						if (!selectedRow.ByteOrderEditable)
						{
							return false;
						}

						var validByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(selectedRow.DataType);

						foreach (var row in selectedRows)
						{
							if (!row.ByteOrderEditable)
							{
								return false;
							}

							var supportedByteOrder = ValidModbusTypeByteOrdering.GetValidsModbusTypeByteOrdering(row.DataType);
							foreach (var byteOrderToRemove in validByteOrder.ToArray())
							{
								if (!supportedByteOrder.Contains(byteOrderToRemove))
								{
									validByteOrder.Remove(byteOrderToRemove);
								}
							}
						}

						if (validByteOrder.Count == 0)
						{
							return false;
						}

						break;
					}

					case "MinFieldbusValue":
					case "MaxFieldbusValue":
					case "MinEngValue":
					case "MaxEngValue":
					{
						foreach (var row in selectedRows)
						{
							if (row != null && !row.MinimumMaximumRangeEditable)
							{
								return false;
							}
						}

						break;
					}

					case "DataLocalizedTypeName":
					{
						return false;
					}

					case "MemorySpaceName":
					{
						foreach (var row in selectedRows)
						{
							if (row != null && row.IsDataTypeReadOnly)
							{
								return false;
							}
						}

						break;
					}

					case "DestinationBitNumber":
					{
						foreach (var row in selectedRows)
						{
							if (row != null && row.DataType != DigitalDataType.Bit)
							{
								return false;
							}
						}

						break;
					}

					// The measurement is replaced for the focused row only, so a multi-row
					// selection is refused.
					case "ValueLocatorLocalizedName":
					{
						if (selectedRows.Count > 1)
						{
							return false;
						}

						break;
					}
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Unsubscribes from the settings singleton before disposing, so a later setting change
		/// cannot reach a disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			EnvironmentGeneralSettings.Instance.FieldbusAddressBaseTypePropertyChanged -= OnFieldbusAddressBaseTypePropertyChanged;
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style setup. It creates the controls and docks them, sets the grid to
		/// multi-select without adding or deleting rows, turns off the built-in filter UI in favour
		/// of CustomRowFilter, makes the listed columns sort through CustomColumnSort, sorts by
		/// SortId at start, and attaches all the event handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ModbusPublishedMeasurementsControl));
			m_barManager = new BarManager(components);
			m_barDockControlTop = new BarDockControl();
			m_barDockControlBottom = new BarDockControl();
			m_barDockControlLeft = new BarDockControl();
			m_barDockControlRight = new BarDockControl();
			m_images = new ImageList(components);
			m_barButtonItemExpand = new BarButtonItem();
			m_barButtonItemCollapse = new BarButtonItem();
			m_barButtonItemShowSystemData = new BarButtonItem();
			m_popupMenuMeasurements = new PopupMenu(components);
			m_groupControlPublished = new GroupControl();
			m_tableLayoutPanelPublished = new TableLayoutPanel();
			m_tableLayoutPanelPublishedControls = new TableLayoutPanel();
			m_checkEditMachineryView = new CheckEdit();
			m_checkEditHardwareView = new CheckEdit();
			this.m_labelControlWarningFilterNonDefaults = new DevExpress.XtraEditors.LabelControl();
			m_checkEditFilterNonDefaults = new CheckEdit();
			m_searchControl = new SearchControl();
			m_tableLayoutPanelPublishedCommand = new TableLayoutPanel();
			m_simpleButtonExportToCsv = new SimpleButton();
			m_simpleButtonClear = new SimpleButton();
			m_simpleButtonRemove = new SimpleButton();
			m_simpleButtonAdd = new SimpleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlAdressTooltip = new DevExpress.XtraEditors.LabelControl();
			m_simpleButtonReassignAddresses = new SimpleButton();
			m_gridControl = new GridControl();
			m_gridView = new GridView();
			m_gridColumnAddress = new GridColumn();
			m_repositoryItemTextEditAddress = new RepositoryItemTextEdit();
			m_gridColumnMemorySpace = new GridColumn();
			m_repositoryItemImageComboBoxMemorySpace = new RepositoryItemImageComboBox();
			m_gridColumnBitNumber = new GridColumn();
			m_repositoryItemComboBoxBitNumber = new RepositoryItemComboBox();
			m_gridColumnMeasurement = new GridColumn();
			m_repositoryItemButtonMeasurement = new RepositoryItemButtonEdit();
			m_gridColumnUnit = new GridColumn();
			m_repositoryItemImageComboBoxUnit = new RepositoryItemImageComboBox();
			m_gridColumnQualifier = new GridColumn();
			m_repositoryItemImageComboBoxQualifier = new RepositoryItemImageComboBox();
			m_gridColumnDataType = new GridColumn();
			m_repositoryItemImageComboBoxDataType = new RepositoryItemImageComboBox();
			m_gridColumnByteOrder = new GridColumn();
			m_repositoryItemImageComboBoxByteOrder = new RepositoryItemImageComboBox();
			m_gridColumnMinEngValue = new GridColumn();
			this.m_repositoryItemTextEditMinEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			m_gridColumnMaxEngValue = new GridColumn();
			this.m_repositoryItemTextEditMaxEngValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			m_gridColumnMinFieldbusValue = new GridColumn();
			this.m_repositoryItemTextEditMinFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			m_gridColumnMaxFieldbusValue = new GridColumn();
			this.m_repositoryItemTextEditMaxFieldbusValue = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			m_gridColumnDecodeFactor = new GridColumn();
			m_gridColumnDecodeOffset = new GridColumn();
			m_gridColumnSortId = new GridColumn();
			m_toolTipController = new ToolTipController(components);
			((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuMeasurements)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_groupControlPublished)).BeginInit();
			m_groupControlPublished.SuspendLayout();
			m_tableLayoutPanelPublished.SuspendLayout();
			m_tableLayoutPanelPublishedControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_checkEditMachineryView.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_checkEditHardwareView.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_checkEditFilterNonDefaults.Properties)).BeginInit();
			m_tableLayoutPanelPublishedCommand.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemTextEditAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxMemorySpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemComboBoxBitNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemButtonMeasurement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxQualifier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxDataType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxByteOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinFieldbusValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxFieldbusValue)).BeginInit();
			this.SuspendLayout();
			// 
			// m_barManager
			// 
			m_barManager.DockControls.Add(m_barDockControlTop);
			m_barManager.DockControls.Add(m_barDockControlBottom);
			m_barManager.DockControls.Add(m_barDockControlLeft);
			m_barManager.DockControls.Add(m_barDockControlRight);
			m_barManager.Form = this;
			m_barManager.Images = m_images;
			m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { m_barButtonItemExpand, m_barButtonItemCollapse, m_barButtonItemShowSystemData });
			m_barManager.MaxItemId = 7;
			// 
			// m_barDockControlTop
			// 
			m_barDockControlTop.CausesValidation = false;
			resources.ApplyResources(m_barDockControlTop, "m_barDockControlTop");
			// 
			// m_barDockControlBottom
			// 
			m_barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(m_barDockControlBottom, "m_barDockControlBottom");
			// 
			// m_barDockControlLeft
			// 
			m_barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(m_barDockControlLeft, "m_barDockControlLeft");
			// 
			// m_barDockControlRight
			// 
			m_barDockControlRight.CausesValidation = false;
			resources.ApplyResources(m_barDockControlRight, "m_barDockControlRight");
			// 
			// m_images
			// 
			m_images.ImageStream = ((ImageListStreamer)(resources.GetObject("m_images.ImageStream")));
			m_images.TransparentColor = Color.Transparent;
			m_images.Images.SetKeyName(0, "Collapse rectangle.bmp");
			m_images.Images.SetKeyName(1, "Expand.bmp");
			m_images.Images.SetKeyName(2, "warning-18.png");
			// 
			// m_barButtonItemExpand
			// 
			resources.ApplyResources(m_barButtonItemExpand, "m_barButtonItemExpand");
			m_barButtonItemExpand.Id = 0;
			m_barButtonItemExpand.ImageIndex = 1;
			m_barButtonItemExpand.Name = "m_barButtonItemExpand";
			// 
			// m_barButtonItemCollapse
			// 
			resources.ApplyResources(m_barButtonItemCollapse, "m_barButtonItemCollapse");
			m_barButtonItemCollapse.Id = 2;
			m_barButtonItemCollapse.ImageIndex = 0;
			m_barButtonItemCollapse.Name = "m_barButtonItemCollapse";
			// 
			// m_barButtonItemShowSystemData
			// 
			resources.ApplyResources(m_barButtonItemShowSystemData, "m_barButtonItemShowSystemData");
			m_barButtonItemShowSystemData.Id = 3;
			m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
			// 
			// m_popupMenuMeasurements
			// 
			m_popupMenuMeasurements.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(m_barButtonItemExpand), new LinkPersistInfo(m_barButtonItemCollapse), new LinkPersistInfo(m_barButtonItemShowSystemData) });
			m_popupMenuMeasurements.Manager = m_barManager;
			m_popupMenuMeasurements.Name = "m_popupMenuMeasurements";
			// 
			// m_groupControlPublished
			// 
			resources.ApplyResources(m_groupControlPublished, "m_groupControlPublished");
			m_groupControlPublished.Controls.Add(m_tableLayoutPanelPublished);
			m_groupControlPublished.Name = "m_groupControlPublished";
			// 
			// m_tableLayoutPanelPublished
			// 
			resources.ApplyResources(m_tableLayoutPanelPublished, "m_tableLayoutPanelPublished");
			m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedControls, 0, 0);
			m_tableLayoutPanelPublished.Controls.Add(m_tableLayoutPanelPublishedCommand, 0, 2);
			m_tableLayoutPanelPublished.Controls.Add(m_gridControl, 0, 1);
			m_tableLayoutPanelPublished.Name = "m_tableLayoutPanelPublished";
			// 
			// m_tableLayoutPanelPublishedControls
			// 
			resources.ApplyResources(m_tableLayoutPanelPublishedControls, "m_tableLayoutPanelPublishedControls");
			m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditMachineryView, 0, 0);
			m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditHardwareView, 1, 0);
			m_tableLayoutPanelPublishedControls.Controls.Add(this.m_labelControlWarningFilterNonDefaults, 3, 0);
			m_tableLayoutPanelPublishedControls.Controls.Add(m_checkEditFilterNonDefaults, 4, 0);
			m_tableLayoutPanelPublishedControls.Controls.Add(m_searchControl, 5, 0);
			m_tableLayoutPanelPublishedControls.Name = "m_tableLayoutPanelPublishedControls";
			// 
			// m_checkEditMachineryView
			// 
			resources.ApplyResources(m_checkEditMachineryView, "m_checkEditMachineryView");
			m_checkEditMachineryView.Name = "m_checkEditMachineryView";
			m_checkEditMachineryView.Properties.Caption = resources.GetString("m_checkEditMachineryView.Properties.Caption");
			m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
			m_checkEditMachineryView.CheckedChanged += OnCheckEditMachineryViewCheckedChange;
			// 
			// m_checkEditHardwareView
			// 
			resources.ApplyResources(m_checkEditHardwareView, "m_checkEditHardwareView");
			m_checkEditHardwareView.Name = "m_checkEditHardwareView";
			m_checkEditHardwareView.Properties.Caption = resources.GetString("m_checkEditHardwareView.Properties.Caption");
			m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
			m_checkEditHardwareView.TabStop = false;
			// 
			// m_labelControlWarningFilterNonDefaults
			// 
			resources.ApplyResources(this.m_labelControlWarningFilterNonDefaults, "m_labelControlWarningFilterNonDefaults");
			this.m_labelControlWarningFilterNonDefaults.Appearance.ImageIndex = 2;
			this.m_labelControlWarningFilterNonDefaults.Appearance.ImageList = this.m_images;
			this.m_labelControlWarningFilterNonDefaults.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
			this.m_labelControlWarningFilterNonDefaults.Name = "m_labelControlWarningFilterNonDefaults";
			// 
			// m_checkEditFilterNonDefaults
			// 
			resources.ApplyResources(m_checkEditFilterNonDefaults, "m_checkEditFilterNonDefaults");
			m_checkEditFilterNonDefaults.Name = "m_checkEditFilterNonDefaults";
			m_checkEditFilterNonDefaults.Properties.Caption = resources.GetString("m_checkEditFilterNonDefaults.Properties.Caption");
			m_checkEditFilterNonDefaults.CheckedChanged += OnCheckEditFilterNonDefaultsCheckedChanged;
			// 
			// m_searchControl
			// 
			resources.ApplyResources(m_searchControl, "m_searchControl");
			m_searchControl.Name = "m_searchControl";
			m_searchControl.SearchEditValueChanged += OnSearchControlSearchEditValueChanged;
			// 
			// m_tableLayoutPanelPublishedCommand
			// 
			resources.ApplyResources(m_tableLayoutPanelPublishedCommand, "m_tableLayoutPanelPublishedCommand");
			m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonExportToCsv, 5, 0);
			m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonClear, 4, 0);
			m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonRemove, 3, 0);
			m_tableLayoutPanelPublishedCommand.Controls.Add(m_simpleButtonAdd, 2, 0);
			m_tableLayoutPanelPublishedCommand.Controls.Add(this.tableLayoutPanel1, 1, 0);
			m_tableLayoutPanelPublishedCommand.Name = "m_tableLayoutPanelPublishedCommand";
			// 
			// m_simpleButtonExportToCsv
			// 
			m_simpleButtonExportToCsv.AutoWidthInLayoutControl = true;
			resources.ApplyResources(m_simpleButtonExportToCsv, "m_simpleButtonExportToCsv");
			m_simpleButtonExportToCsv.Name = "m_simpleButtonExportToCsv";
			m_simpleButtonExportToCsv.Click += OnSimpleButtonExportToCsvClick;
			// 
			// m_simpleButtonClear
			// 
			resources.ApplyResources(m_simpleButtonClear, "m_simpleButtonClear");
			m_simpleButtonClear.Name = "m_simpleButtonClear";
			m_simpleButtonClear.Click += OnSimpleButtonClearClick;
			// 
			// m_simpleButtonRemove
			// 
			resources.ApplyResources(m_simpleButtonRemove, "m_simpleButtonRemove");
			m_simpleButtonRemove.Name = "m_simpleButtonRemove";
			m_simpleButtonRemove.Click += OnSimpleButtonRemoveClick;
			// 
			// m_simpleButtonAdd
			// 
			resources.ApplyResources(m_simpleButtonAdd, "m_simpleButtonAdd");
			m_simpleButtonAdd.Name = "m_simpleButtonAdd";
			m_simpleButtonAdd.Click += OnSimpleButtonAddClick;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_labelControlAdressTooltip, 1, 0);
			this.tableLayoutPanel1.Controls.Add(m_simpleButtonReassignAddresses, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// m_labelControlAdressTooltip
			// 
			resources.ApplyResources(this.m_labelControlAdressTooltip, "m_labelControlAdressTooltip");
			this.m_labelControlAdressTooltip.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_labelControlAdressTooltip.Name = "m_labelControlAdressTooltip";
			// 
			// m_simpleButtonReassignAddresses
			// 
			resources.ApplyResources(m_simpleButtonReassignAddresses, "m_simpleButtonReassignAddresses");
			m_simpleButtonReassignAddresses.Name = "m_simpleButtonReassignAddresses";
			m_simpleButtonReassignAddresses.Click += OnSimpleButtonReassignAddressesClick;
			// 
			// m_gridControl
			// 
			this.m_gridControl.AllowDrop = true;
			resources.ApplyResources(m_gridControl, "m_gridControl");
			this.m_gridControl.MainView = this.m_gridView;
			this.m_gridControl.MenuManager = this.m_barManager;
			this.m_gridControl.Name = "m_gridControl";
			this.m_gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.m_repositoryItemImageComboBoxMemorySpace, this.m_repositoryItemImageComboBoxDataType, this.m_repositoryItemImageComboBoxByteOrder, this.m_repositoryItemImageComboBoxUnit, this.m_repositoryItemImageComboBoxQualifier, this.m_repositoryItemButtonMeasurement, this.m_repositoryItemTextEditAddress, this.m_repositoryItemTextEditMinFieldbusValue, this.m_repositoryItemTextEditMaxFieldbusValue, this.m_repositoryItemComboBoxBitNumber, this.m_repositoryItemTextEditMaxEngValue, this.m_repositoryItemTextEditMinEngValue });
			this.m_gridControl.ToolTipController = this.m_toolTipController;
			this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.m_gridView });
			this.m_gridControl.DragDrop += OnGridControlDragDrop;
			this.m_gridControl.DragOver += OnGridControlDragOver;
			// 
			// m_gridView
			// 
			this.m_gridView.Columns.AddRange(new GridColumn[] { this.m_gridColumnAddress, this.m_gridColumnMemorySpace, this.m_gridColumnBitNumber, this.m_gridColumnMeasurement, this.m_gridColumnUnit, this.m_gridColumnQualifier, this.m_gridColumnDataType, this.m_gridColumnByteOrder, this.m_gridColumnMinEngValue, this.m_gridColumnMaxEngValue, this.m_gridColumnMinFieldbusValue, this.m_gridColumnMaxFieldbusValue, this.m_gridColumnDecodeFactor, this.m_gridColumnDecodeOffset, this.m_gridColumnSortId });
			this.m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.m_gridView.GridControl = this.m_gridControl;
			this.m_gridView.Name = "m_gridView";
			this.m_gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.m_gridView.OptionsCustomization.AllowFilter = false;
			this.m_gridView.OptionsFilter.AllowFilterEditor = false;
			this.m_gridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
			this.m_gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.m_gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.m_gridView.OptionsSelection.MultiSelect = true;
			this.m_gridView.OptionsView.ColumnAutoWidth = false;
			this.m_gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.m_gridView.OptionsView.ShowGroupPanel = false;
			this.m_gridView.OptionsView.ShowIndicator = false;
			this.m_gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_gridColumnSortId, DevExpress.Data.ColumnSortOrder.Ascending) });
			this.m_gridView.CustomDrawCell += OnGridViewCustomDrawCell;
			this.m_gridView.PopupMenuShowing += OnGridViewPopupMenuShowing;
			this.m_gridView.CustomDrawEmptyForeground += OnGridViewCustomDrawEmptyForeground;
			this.m_gridView.ShowingEditor += OnGridViewShowingEditor;
			this.m_gridView.CustomColumnSort += OnGridViewCustomColumnSort;
			this.m_gridView.CustomRowFilter += OnGridViewCustomRowFilter;
			this.m_gridView.KeyDown += OnGridViewKeyDown;
			this.m_gridView.MouseDown += OnGridViewMouseDown;
			this.m_gridView.MouseMove += OnGridViewMouseMove;
			this.m_gridView.ValidatingEditor += OnGridViewValidatingEditor;
			// 
			// m_gridColumnAddress
			// 
			resources.ApplyResources(this.m_gridColumnAddress, "m_gridColumnAddress");
			this.m_gridColumnAddress.ColumnEdit = this.m_repositoryItemTextEditAddress;
			this.m_gridColumnAddress.FieldName = "AddressProperty";
			this.m_gridColumnAddress.Name = "m_gridColumnAddress";
			this.m_gridColumnAddress.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditAddress
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditAddress, "m_repositoryItemTextEditAddress");
			this.m_repositoryItemTextEditAddress.Mask.EditMask = resources.GetString("m_repositoryItemTextEditAddress.Mask.EditMask");
			this.m_repositoryItemTextEditAddress.Mask.MaskType = ((MaskType)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.MaskType")));
			this.m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("m_repositoryItemTextEditAddress.Mask.UseMaskAsDisplayFormat")));
			this.m_repositoryItemTextEditAddress.Name = "m_repositoryItemTextEditAddress";
			// 
			// m_gridColumnMemorySpace
			// 
			resources.ApplyResources(this.m_gridColumnMemorySpace, "m_gridColumnMemorySpace");
			this.m_gridColumnMemorySpace.ColumnEdit = this.m_repositoryItemImageComboBoxMemorySpace;
			this.m_gridColumnMemorySpace.FieldName = "MemorySpaceName";
			this.m_gridColumnMemorySpace.Name = "m_gridColumnMemorySpace";
			this.m_gridColumnMemorySpace.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMemorySpace.OptionsFilter.AllowFilter = false;
			this.m_gridColumnMemorySpace.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxMemorySpace
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxMemorySpace, "m_repositoryItemImageComboBoxMemorySpace");
			this.m_repositoryItemImageComboBoxMemorySpace.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxMemorySpace.Buttons"))))});
			this.m_repositoryItemImageComboBoxMemorySpace.Name = "m_repositoryItemImageComboBoxMemorySpace";
			this.m_repositoryItemImageComboBoxMemorySpace.SelectedValueChanged += OnRepositoryItemImageComboBoxMemorySpaceSelectedValueChanged;
			// 
			// m_gridColumnBitNumber
			// 
			resources.ApplyResources(this.m_gridColumnBitNumber, "m_gridColumnBitNumber");
			this.m_gridColumnBitNumber.ColumnEdit = this.m_repositoryItemComboBoxBitNumber;
			this.m_gridColumnBitNumber.DisplayFormat.FormatString = "d2";
			this.m_gridColumnBitNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_gridColumnBitNumber.FieldName = "DestinationBitNumber";
			this.m_gridColumnBitNumber.Name = "m_gridColumnBitNumber";
			this.m_gridColumnBitNumber.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnBitNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemComboBoxBitNumber
			// 
			resources.ApplyResources(this.m_repositoryItemComboBoxBitNumber, "m_repositoryItemComboBoxBitNumber");
			this.m_repositoryItemComboBoxBitNumber.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemComboBoxBitNumber.Buttons[0].Kind"))))});
			this.m_repositoryItemComboBoxBitNumber.DropDownRows = 8;
			this.m_repositoryItemComboBoxBitNumber.Name = "m_repositoryItemComboBoxBitNumber";
			this.m_repositoryItemComboBoxBitNumber.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.m_repositoryItemComboBoxBitNumber.EditValueChanged += OnRepositoryItemComboBoxBitNumberEditValueChanged;
			// 
			// m_gridColumnMeasurement
			// 
			resources.ApplyResources(this.m_gridColumnMeasurement, "m_gridColumnMeasurement");
			this.m_gridColumnMeasurement.ColumnEdit = this.m_repositoryItemButtonMeasurement;
			this.m_gridColumnMeasurement.FieldName = "Measurement";
			this.m_gridColumnMeasurement.Name = "m_gridColumnMeasurement";
			this.m_gridColumnMeasurement.OptionsFilter.AllowAutoFilter = false;
			// 
			// m_repositoryItemButtonMeasurement
			// 
			resources.ApplyResources(this.m_repositoryItemButtonMeasurement, "m_repositoryItemButtonMeasurement");
			this.m_repositoryItemButtonMeasurement.Buttons.AddRange(new EditorButton[] { new EditorButton()});
			this.m_repositoryItemButtonMeasurement.Name = "m_repositoryItemButtonMeasurement";
			this.m_repositoryItemButtonMeasurement.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.m_repositoryItemButtonMeasurement.ButtonClick += OnRepositoryItemButtonMeasurementButtonClick;
			this.m_repositoryItemButtonMeasurement.DoubleClick += OnRepositoryItemButtonMeasurementDoubleClick;
			this.m_repositoryItemButtonMeasurement.KeyDown += OnRepositoryItemButtonMeasurementKeyDown;
			// 
			// m_gridColumnUnit
			// 
			resources.ApplyResources(this.m_gridColumnUnit, "m_gridColumnUnit");
			this.m_gridColumnUnit.ColumnEdit = this.m_repositoryItemImageComboBoxUnit;
			this.m_gridColumnUnit.FieldName = "UnitName";
			this.m_gridColumnUnit.Name = "m_gridColumnUnit";
			this.m_gridColumnUnit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_gridColumnUnit.OptionsColumn.FixedWidth = true;
			this.m_gridColumnUnit.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnUnit.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxUnit
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxUnit, "m_repositoryItemImageComboBoxUnit");
			this.m_repositoryItemImageComboBoxUnit.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxUnit.Buttons"))))});
			this.m_repositoryItemImageComboBoxUnit.Name = "m_repositoryItemImageComboBoxUnit";
			this.m_repositoryItemImageComboBoxUnit.SelectedValueChanged += OnRepositoryItemImageComboBoxUnitSelectedValueChanged;
			// 
			// m_gridColumnQualifier
			// 
			resources.ApplyResources(this.m_gridColumnQualifier, "m_gridColumnQualifier");
			this.m_gridColumnQualifier.ColumnEdit = this.m_repositoryItemImageComboBoxQualifier;
			this.m_gridColumnQualifier.FieldName = "RectifierName";
			this.m_gridColumnQualifier.Name = "m_gridColumnQualifier";
			this.m_gridColumnQualifier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.m_gridColumnQualifier.OptionsColumn.FixedWidth = true;
			this.m_gridColumnQualifier.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnQualifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxQualifier
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxQualifier, "m_repositoryItemImageComboBoxQualifier");
			this.m_repositoryItemImageComboBoxQualifier.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxQualifier.Buttons"))))});
			this.m_repositoryItemImageComboBoxQualifier.Name = "m_repositoryItemImageComboBoxQualifier";
			this.m_repositoryItemImageComboBoxQualifier.SelectedValueChanged += OnRepositoryItemImageComboBoxQualifierSelectedValueChanged;
			// 
			// m_gridColumnDataType
			// 
			resources.ApplyResources(this.m_gridColumnDataType, "m_gridColumnDataType");
			this.m_gridColumnDataType.ColumnEdit = this.m_repositoryItemImageComboBoxDataType;
			this.m_gridColumnDataType.FieldName = "DataLocalizedTypeName";
			this.m_gridColumnDataType.Name = "m_gridColumnDataType";
			this.m_gridColumnDataType.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDataType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxDataType
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxDataType, "m_repositoryItemImageComboBoxDataType");
			this.m_repositoryItemImageComboBoxDataType.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxDataType.Buttons"))))});
			this.m_repositoryItemImageComboBoxDataType.Name = "m_repositoryItemImageComboBoxDataType";
			this.m_repositoryItemImageComboBoxDataType.SelectedValueChanged += OnRepositoryItemImageComboBoxDataTypeSelectedValueChanged;
			// 
			// m_gridColumnByteOrder
			// 
			resources.ApplyResources(this.m_gridColumnByteOrder, "m_gridColumnByteOrder");
			this.m_gridColumnByteOrder.ColumnEdit = this.m_repositoryItemImageComboBoxByteOrder;
			this.m_gridColumnByteOrder.FieldName = "ByteOrderLocalizedName";
			this.m_gridColumnByteOrder.Name = "m_gridColumnByteOrder";
			this.m_gridColumnByteOrder.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnByteOrder.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemImageComboBoxByteOrder
			// 
			resources.ApplyResources(this.m_repositoryItemImageComboBoxByteOrder, "m_repositoryItemImageComboBoxByteOrder");
			this.m_repositoryItemImageComboBoxByteOrder.Buttons.AddRange(new EditorButton[] { new EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemImageComboBoxByteOrder.Buttons"))))});
			this.m_repositoryItemImageComboBoxByteOrder.Name = "m_repositoryItemImageComboBoxByteOrder";
			this.m_repositoryItemImageComboBoxByteOrder.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
			this.m_repositoryItemImageComboBoxByteOrder.SelectedValueChanged += OnRepositoryItemImageComboBoxByteOrderSelectedValueChanged;
			// 
			// m_gridColumnMinEngValue
			// 
			resources.ApplyResources(this.m_gridColumnMinEngValue, "m_gridColumnMinEngValue");
			this.m_gridColumnMinEngValue.ColumnEdit = this.m_repositoryItemTextEditMinEngValue;
			this.m_gridColumnMinEngValue.FieldName = "MinEngValue";
			this.m_gridColumnMinEngValue.Name = "m_gridColumnMinEngValue";
			this.m_gridColumnMinEngValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMinEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMinEngValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMinEngValue, "m_repositoryItemTextEditMinEngValue");
			this.m_repositoryItemTextEditMinEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMinEngValue.Mask.EditMask");
			this.m_repositoryItemTextEditMinEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMinEngValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMinEngValue.Name = "m_repositoryItemTextEditMinEngValue";
			// 
			// m_gridColumnMaxEngValue
			// 
			resources.ApplyResources(this.m_gridColumnMaxEngValue, "m_gridColumnMaxEngValue");
			this.m_gridColumnMaxEngValue.ColumnEdit = this.m_repositoryItemTextEditMaxEngValue;
			this.m_gridColumnMaxEngValue.FieldName = "MaxEngValue";
			this.m_gridColumnMaxEngValue.Name = "m_gridColumnMaxEngValue";
			this.m_gridColumnMaxEngValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMaxEngValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMaxEngValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMaxEngValue, "m_repositoryItemTextEditMaxEngValue");
			this.m_repositoryItemTextEditMaxEngValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMaxEngValue.Mask.EditMask");
			this.m_repositoryItemTextEditMaxEngValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMaxEngValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMaxEngValue.Name = "m_repositoryItemTextEditMaxEngValue";
			// 
			// m_gridColumnMinFieldbusValue
			// 
			resources.ApplyResources(this.m_gridColumnMinFieldbusValue, "m_gridColumnMinFieldbusValue");
			this.m_gridColumnMinFieldbusValue.ColumnEdit = this.m_repositoryItemTextEditMinFieldbusValue;
			this.m_gridColumnMinFieldbusValue.FieldName = "MinFieldbusValue";
			this.m_gridColumnMinFieldbusValue.Name = "m_gridColumnMinFieldbusValue";
			this.m_gridColumnMinFieldbusValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMinFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMinFieldbusValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMinFieldbusValue, "m_repositoryItemTextEditMinFieldbusValue");
			this.m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMinFieldbusValue.Mask.EditMask");
			this.m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMinFieldbusValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMinFieldbusValue.Name = "m_repositoryItemTextEditMinFieldbusValue";
			// 
			// m_gridColumnMaxFieldbusValue
			// 
			resources.ApplyResources(this.m_gridColumnMaxFieldbusValue, "m_gridColumnMaxFieldbusValue");
			this.m_gridColumnMaxFieldbusValue.ColumnEdit = this.m_repositoryItemTextEditMaxFieldbusValue;
			this.m_gridColumnMaxFieldbusValue.FieldName = "MaxFieldbusValue";
			this.m_gridColumnMaxFieldbusValue.Name = "m_gridColumnMaxFieldbusValue";
			this.m_gridColumnMaxFieldbusValue.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnMaxFieldbusValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_repositoryItemTextEditMaxFieldbusValue
			// 
			resources.ApplyResources(this.m_repositoryItemTextEditMaxFieldbusValue, "m_repositoryItemTextEditMaxFieldbusValue");
			this.m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask = resources.GetString("m_repositoryItemTextEditMaxFieldbusValue.Mask.EditMask");
			this.m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_repositoryItemTextEditMaxFieldbusValue.Mask.MaskType")));
			this.m_repositoryItemTextEditMaxFieldbusValue.Name = "m_repositoryItemTextEditMaxFieldbusValue";
			// 
			// m_gridColumnDecodeFactor
			// 
			resources.ApplyResources(this.m_gridColumnDecodeFactor, "m_gridColumnDecodeFactor");
			this.m_gridColumnDecodeFactor.FieldName = "DecodeFactor";
			this.m_gridColumnDecodeFactor.Name = "m_gridColumnDecodeFactor";
			this.m_gridColumnDecodeFactor.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDecodeFactor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_gridColumnDecodeOffset
			// 
			resources.ApplyResources(this.m_gridColumnDecodeOffset, "m_gridColumnDecodeOffset");
			this.m_gridColumnDecodeOffset.FieldName = "DecodeOffset";
			this.m_gridColumnDecodeOffset.Name = "m_gridColumnDecodeOffset";
			this.m_gridColumnDecodeOffset.OptionsFilter.AllowAutoFilter = false;
			this.m_gridColumnDecodeOffset.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// m_gridColumnSortId
			// 
			resources.ApplyResources(this.m_gridColumnSortId, "m_gridColumnSortId");
			this.m_gridColumnSortId.FieldName = "SortId";
			this.m_gridColumnSortId.Name = "m_gridColumnSortId";
			this.m_gridColumnSortId.OptionsFilter.AllowAutoFilter = false;
			// 
			// m_toolTipController
			// 
			this.m_toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.m_toolTipController.GetActiveObjectInfo += OnToolTipControllerGetActiveObjectInfo;
			// 
			// ModbusPublishedMeasurementsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(m_groupControlPublished);
			this.Controls.Add(m_barDockControlLeft);
			this.Controls.Add(m_barDockControlRight);
			this.Controls.Add(m_barDockControlBottom);
			this.Controls.Add(m_barDockControlTop);
			this.Name = "ModbusPublishedMeasurementsControl";
			((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_popupMenuMeasurements)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_groupControlPublished)).EndInit();
			m_groupControlPublished.ResumeLayout(false);
			m_groupControlPublished.PerformLayout();
			m_tableLayoutPanelPublished.ResumeLayout(false);
			m_tableLayoutPanelPublished.PerformLayout();
			m_tableLayoutPanelPublishedControls.ResumeLayout(false);
			m_tableLayoutPanelPublishedControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(m_checkEditMachineryView.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_checkEditHardwareView.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_checkEditFilterNonDefaults.Properties)).EndInit();
			m_tableLayoutPanelPublishedCommand.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(m_gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemTextEditAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxMemorySpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemComboBoxBitNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemButtonMeasurement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxQualifier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxDataType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemImageComboBoxByteOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinEngValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxEngValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMinFieldbusValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemTextEditMaxFieldbusValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
