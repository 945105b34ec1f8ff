/*
 * Shows a wizard step's task list in a grid with a status icon for each task, plus a title label
 * and either a determinate progress bar or a marquee bar in one shared layout cell. Operation
 * callbacks (status, min/max, current value and detail text) go through InvokeIfRequired to the UI
 * thread, where they update the label, the bars and the task rows. A timer runs only while the
 * pane is active; it advances a four-frame icon index and repaints the first in-progress row,
 * whose image comes from the unbound column handler. ProgressDisplayMode must be WaitingBar before
 * the marquee start or stop methods are called.
 */
#region Using Directives

using System;
using static ch.AlraBex.Lantaria.WizardProgressPaneOld;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.VisualStyles;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using System.Threading;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Winform.Properties;

#endregion Using Directives


namespace ch.AlraBex.Lantaria.Controls
{
	using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
	public partial class OldWizardProgressPane : WizardContentPaneBase
	{
		#region Fields

		/// <summary>
		/// Rows shown in the grid; the unbound image handler indexes this list by the grid's
		/// list-source row index, so both must stay in the same order.
		/// </summary>
		private readonly BindingList<TaskInfo> m_tasksList;
		/// <summary>
		/// Change this only through the ProgressDisplayMode property so that the visibility of the
		/// two bars follows it.
		/// </summary>
		private ProgressDisplayMode m_progressDisplayMode ;
		/// <summary>
		/// Animation frames for an in-progress task; only indices 0 to 3 are ever used.
		/// </summary>
		private readonly Image[] m_rotateImages;
		/// <summary>
		/// Drives the icon animation; started on activation and stopped on deactivation.
		/// </summary>
		private readonly System.Windows.Forms.Timer m_updateImageTimer;
		/// <summary>
		/// Current frame, cycling 0, 1, 2, 3, 0 on each tick while some task is in progress.
		/// </summary>
		private int m_rotateImageIndex;
		/// <summary>
		/// Prefix that SetTaskStatus puts before the task name in the title label.
		/// </summary>
		private readonly string m_originalLblProgressTitle;

		/// <summary>
		/// The Column is disable to Show,Export,Copy by the right click popup menu
		/// </summary>
		/// <remarks>
		/// 1. Column not allow to Hide,Export,Search,Copy
		/// </remarks>
		private readonly GridStringId[] m_gridStringIdsToDisable =
		{
			GridStringId.MenuColumnChooser,
			GridStringId.MenuColumnColumnCustomization,
			GridStringId.MenuColumnShowGroupedColumns,
			GridStringId.MenuColumnGroup,
			GridStringId.MenuColumnRemoveColumn,
			GridStringId.MenuColumnHideColumn,
			GridStringId.MenuColumnFilterEditor,
			GridStringId.MenuFooterSumOf,
			GridStringId.MenuFooterCountOf,
			GridStringId.MenuFooterMinOf
		};

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel m_tblMain;
		private DevExpress.XtraEditors.LabelControl m_lblProgressTitle;
		private DevExpress.XtraEditors.ProgressBarControl m_progressBarControl;
		private DevExpress.XtraGrid.GridControl m_gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
		private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnTaskName;
		private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnStatus;
		private DevExpress.XtraEditors.MarqueeProgressBarControl m_marqueeProgressBarControl;
		private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnImage;
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repositoryItemPictureEdit;
		private System.Windows.Forms.TableLayoutPanel m_tableGrid;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Chains to the parameterless constructor first, so the controls exist before AllowCancel
		/// is applied.
		/// </summary>
		public OldWizardProgressPane(bool allowCancel)
			: this()
		{
			this.AllowCancel = allowCancel;
		}

		#endregion Constructors

		#region Properties

		public string ProgressBarTitle
		{
			get { return m_lblProgressTitle.Text; }
			set { m_lblProgressTitle.Text = value; }
		}

		public int Minimum
		{
			get { return m_progressBarControl.Properties.Minimum; }
			set { m_progressBarControl.Properties.Minimum = value; }
		}

		public int Maximum
		{
			get { return m_progressBarControl.Properties.Maximum; }
			set { m_progressBarControl.Properties.Maximum = value; }
		}

		public int Value
		{
			// The cast assumes EditValue holds a boxed int.
			get { return (int)m_progressBarControl.EditValue; }
			set { m_progressBarControl.EditValue = value; }
		}

		public ProgressDisplayMode ProgressDisplayMode
		{
			get { return m_progressDisplayMode; }
			set
			{
				// The field is stored before the UI update because UpdateProgressMode reads the
				// field, not the property value.
				m_progressDisplayMode = value;
				this.UpdateProgressMode();
			}
		}

		#endregion Properties

		#region Private Methods

		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			m_updateImageTimer.Start();
		}

		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			m_updateImageTimer.Stop();
		}

		public void SetAllowCancel(bool allowCancel)
		{
			this.AllowCancel = allowCancel;
		}

		public void AddTasks(List<TaskInfo> taskInfos)
		{
			// The whole batch is added before one resize and best-fit, rather than once per task.
			this.InvokeIfRequired(delegate
			{
				foreach (TaskInfo taskInfo in taskInfos)
				{
					m_tasksList.Add(taskInfo);
				}
				m_gridControl.ResizeToContent(m_tableGrid.Height);
				m_gridView.BestFitColumns();
			});
		}

		public void ClearTasks()
		{
			this.InvokeIfRequired(delegate
			{
				m_tasksList.Clear();
			});
		}

		public void SetTaskStatus(string name, OperationStatus status, bool updateBarTitle = false)
		{
		    // Single throws if no task, or more than one task, has this name, so task names must
		    // be unique and added before their status is set.
		    TaskInfo taskInfo = this.m_tasksList.Single(task => task.Name == name);
			this.InvokeIfRequired(delegate
			{
				taskInfo.Status = status;

				// This overwrites any title set just before, for example by
				// OnCurrentStatusChanged.
				m_lblProgressTitle.Text = this.m_originalLblProgressTitle + "...>" + name;

				// The list index is mapped to a grid row handle so that the updated task is
				// scrolled into view.
				int index = this.m_tasksList.IndexOf(taskInfo);
				int handle = m_gridView.GetRowHandle(index);
				m_gridView.MakeRowVisible(handle);
			});
		}


		/// <summary>
		/// Starts the waiting bar animation.
		/// </summary>
		/// <exception cref="System.InvalidOperationException"></exception>
		public void StartWaitingBarAnimation()
		{
            if (this.m_progressDisplayMode != ProgressDisplayMode.WaitingBar)
            {
                throw new InvalidOperationException($"may only be called in mode {ProgressDisplayMode.WaitingBar}");
            }

            // Clearing Stopped resumes the marquee; the mode check above means the marquee is the
            // visible bar.
            m_marqueeProgressBarControl.InvokeIfRequired(() => m_marqueeProgressBarControl.Properties.Stopped = false);
		}


		/// <summary>
		/// Stops the waiting bar animation.
		/// </summary>
		/// <exception cref="System.InvalidOperationException"></exception>
		public void StopWaitingBarAnimation()
		{
			if (m_progressDisplayMode != ProgressDisplayMode.WaitingBar)
			{
				throw new InvalidOperationException(
					string.Format("may only be called in mode {0}", ProgressDisplayMode.WaitingBar));
			}
            m_marqueeProgressBarControl.InvokeIfRequired(() => m_marqueeProgressBarControl.Properties.Stopped = true);           
		}

		public void OnCurrentStatusChanged(IOperationInfo info)
		{
			this.InvokeIfRequired(delegate
			{
				// For InProgress and Finished this title is replaced at once by SetTaskStatus;
				// other statuses keep it.
				this.ProgressBarTitle = String.Format(Resources.Progress_CurrentOperation, info.Text);

				switch (info.CurrentStatus)
				{
					case OperationStatus.InProgress:
						SetTaskStatus(info.Text, OperationStatus.InProgress);
						break;
					case OperationStatus.Finished:
						SetTaskStatus(info.Text, OperationStatus.Finished);
						break;
				}
			});
		}

		public void OnProgressMinMaxValueChanged(IOperationInfo info)
		{
			this.InvokeIfRequired(delegate
			{

				// A span of one or less is treated as indeterminate: min 0 and max 1 shows the
				// marquee, animated while the current value is 0 and stopped once it reaches 1.
				if (info.ProgressMaxValue - info.ProgressMinValue <= Decimal.One)
				{
					// The mode must be switched first, because Start/StopWaitingBarAnimation throw
					// in any other mode.
					this.ProgressDisplayMode = ProgressDisplayMode.WaitingBar;
					if (info.ProgressCurrentValue < info.ProgressMaxValue)
					{
						this.StartWaitingBarAnimation();
					}
					else
					{
						this.StopWaitingBarAnimation();
					}
				}
				else
				{
					// Only a concrete OperationInfo has its current value reset to zero; other
					// IOperationInfo types keep their value, which is then shown as is.
					if (info is OperationInfo)
					{
						(info as OperationInfo).ProgressCurrentValue = decimal.Zero;
					}

					this.ProgressDisplayMode = ProgressDisplayMode.ProgressBar;
					// Convert.ToInt32 rounds to the nearest integer, with halves going to even,
					// and throws OverflowException for values outside the int range.
					this.Minimum = Convert.ToInt32(info.ProgressMinValue);
					this.Maximum = Convert.ToInt32(info.ProgressMaxValue);
					this.Value = Convert.ToInt32(info.ProgressCurrentValue);
				}
					
				this.ProgressBarTitle = String.Format(Resources.Progress_CurrentOperation, info.CurrentDetailText);
			});
		}

		public void OnProgressCurrentValueChanged(IOperationInfo info)	
		{
			this.InvokeIfRequired(delegate
			{
				int value = Convert.ToInt32(info.ProgressCurrentValue);
				// The bar's range is widened instead of clamping the value: with range 0 to 100, a
				// value of 120 raises Maximum to 120 and the bar shows full.
				if (this.Minimum > value)
				{
					this.Minimum = value;
				}

				if (this.Maximum < value)
				{
					this.Maximum = value;
				}

				this.Value = value;
			});
		}

		public void OnCurrentDetailTextChanged(IOperationInfo info)	
		{
			this.InvokeIfRequired(delegate
			{
				this.ProgressBarTitle = String.Format(Resources.Progress_CurrentOperation, info.CurrentDetailText);
			});
		}

		private void UpdateProgressMode()
		{
			// Both bars sit in the same layout cell, so toggling visibility swaps which one is
			// shown.
			Action updateUiAction = delegate
			{
				switch (m_progressDisplayMode)
				{
					case ProgressDisplayMode.ProgressBar:
						{
							m_marqueeProgressBarControl.Visible = false;
							m_progressBarControl.Visible = true;
						}
						break;
					case ProgressDisplayMode.WaitingBar:
						{
							m_progressBarControl.Visible = false;
							m_marqueeProgressBarControl.Visible = true;
						}
						break;
					// Any mode other than the two above throws, so the field has already changed
					// while the bars keep their previous visibility.
					default:
						throw new NotSupportedException("Unsupport Progress Display Mode");
				}
			};

			this.InvokeIfRequired(updateUiAction);
		}

		private void OnUpdateImageTimerTick(object sender, EventArgs e)
		{
			// Only the first in-progress task is animated; later in-progress rows keep their last
			// frame until they are repainted some other way.
			int rowIndex = GetInProgressRowIndex();
			if (rowIndex != -1)
			{
				m_rotateImageIndex = (m_rotateImageIndex < 3) ? m_rotateImageIndex + 1 : 0;

				int handle = m_gridView.GetRowHandle(rowIndex);
				// Repainting the cell makes the grid ask OnCustomUnboundColumnData again, which
				// picks up the new frame.
				m_gridView.RefreshRowCell(handle, m_gridColumnImage);
			}
		}

		private int GetInProgressRowIndex()
		{
			for (int i = 0; i < m_tasksList.Count; i++)
			{
				if (m_tasksList[i].Status == OperationStatus.InProgress)
				{
					return i;
				}
			}
			return -1;
		}

		private void OnPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Only the column-header menu is trimmed; other grid menus are left as they are.
			if (e.Menu != null && e.Menu.MenuType == GridMenuType.Column)
			{
				GridUtility.DisableGridMenuColumnItem(e.Menu.Items, m_gridStringIdsToDisable);
			}
		}

		private void OnResize(object sender, System.EventArgs e)
		{
			// Re-fits the grid to its host panel whenever that panel is resized, as AddTasks does
			// after new rows arrive.
			m_gridControl.ResizeToContent(m_tableGrid.Height);
		}

		private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// The image column is unbound (Object type), so the grid asks for its value row by row
			// here; write requests are ignored.
			if (e.Column == m_gridColumnImage)
			{
				if (e.IsGetData)
				{
					//only handle IsGetData( readonly)
					TaskInfo taskInfo = m_tasksList[e.ListSourceRowIndex];
					e.Value = GetStatusImage(taskInfo);
				}
			}
		}

		private Image GetStatusImage(TaskInfo taskInfo)
		{
			switch (taskInfo.Status)
			{
				case OperationStatus.Waiting:
					return Resources.Status_Waiting;
				case OperationStatus.InProgress:
					// The frame depends on the timer's shared index, so every in-progress row that
					// gets repainted shows the same frame.
					return m_rotateImages[m_rotateImageIndex];
				case OperationStatus.Finished:
					return Resources.Status_Finished;
				case OperationStatus.Error:
					return Resources.Status_Error;
				default:
					// A status not listed above throws while the grid is fetching the cell.
					throw new NotSupportedException();
			}
		}
		#endregion Private Methods

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// Only managed child components are disposed, and only on an explicit Dispose, not
			// from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tblMain = new TableLayoutPanel();
			this.m_lblProgressTitle = new LabelControl();
			this.m_progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
			this.m_marqueeProgressBarControl = new MarqueeProgressBarControl();
			this.m_tableGrid = new System.Windows.Forms.TableLayoutPanel();
			this.m_gridControl = new DevExpress.XtraGrid.GridControl();
			this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.m_gridColumnImage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.m_gridColumnTaskName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.m_tblMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_progressBarControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_marqueeProgressBarControl.Properties)).BeginInit();
			this.m_tableGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemPictureEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tblMain
			// 
			this.m_tblMain.ColumnCount = 1;
			this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tblMain.Controls.Add(this.m_lblProgressTitle, 0, 2);
			this.m_tblMain.Controls.Add(this.m_progressBarControl, 0, 3);
			this.m_tblMain.Controls.Add(this.m_marqueeProgressBarControl, 0, 3);
			this.m_tblMain.Controls.Add(this.m_tableGrid, 0, 0);
			this.m_tblMain.Dock = DockStyle.Fill;
			this.m_tblMain.Location = new System.Drawing.Point(0, 0);
			this.m_tblMain.Name = "m_tblMain";
			this.m_tblMain.RowCount = 5;
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.m_tblMain.Size = new System.Drawing.Size(540, 300);
			this.m_tblMain.TabIndex = 0;
			// 
			// m_lblProgressTitle
			// 
			this.m_lblProgressTitle.Dock = DockStyle.Fill;
			this.m_lblProgressTitle.Location = new System.Drawing.Point(3, 258);
			this.m_lblProgressTitle.Name = "m_lblProgressTitle";
			this.m_lblProgressTitle.Size = new System.Drawing.Size(66, 13);
			this.m_lblProgressTitle.TabIndex = 4;
			this.m_lblProgressTitle.Text = "ProgressTitle";
			// 
			// m_progressBarControl
			// 
			this.m_progressBarControl.Dock = DockStyle.Fill;
			this.m_progressBarControl.Location = new System.Drawing.Point(3, 273);
			this.m_progressBarControl.Name = "m_progressBarControl";
			this.m_progressBarControl.Size = new System.Drawing.Size(534, 14);
			this.m_progressBarControl.TabIndex = 5;
			// 
			// m_marqueeProgressBarControl
			// 
			this.m_marqueeProgressBarControl.Dock = DockStyle.Fill;
			this.m_marqueeProgressBarControl.EditValue = 0;
			this.m_marqueeProgressBarControl.Location = new System.Drawing.Point(3, 293);
			this.m_marqueeProgressBarControl.Name = "m_marqueeProgressBarControl";
			this.m_marqueeProgressBarControl.Size = new System.Drawing.Size(534, 4);
			this.m_marqueeProgressBarControl.TabIndex = 7;
			// 
			// m_tableGrid
			// 
			this.m_tableGrid.ColumnCount = 1;
			this.m_tableGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableGrid.Controls.Add(this.m_gridControl, 0, 0);
			this.m_tableGrid.Dock = DockStyle.Fill;
			this.m_tableGrid.Location = new System.Drawing.Point(0, 0);
			this.m_tableGrid.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableGrid.Name = "m_tableGrid";
			this.m_tableGrid.RowCount = 1;
			this.m_tableGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableGrid.Size = new System.Drawing.Size(540, 245);
			this.m_tableGrid.TabIndex = 8;
			this.m_tableGrid.Resize += new System.EventHandler(this.OnResize);
			// 
			// m_gridControl
			// 
			this.m_gridControl.Dock = DockStyle.Top;
			this.m_gridControl.Location = new System.Drawing.Point(0, 0);
			this.m_gridControl.MainView = this.m_gridView;
			this.m_gridControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_gridControl.Name = "m_gridControl";
			this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemPictureEdit});
			this.m_gridControl.Size = new System.Drawing.Size(540, 222);
			this.m_gridControl.TabIndex = 6;
			this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
			// 
			// m_gridView
			// 
			this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnImage,
            this.m_gridColumnTaskName,
            this.m_gridColumnStatus});
			this.m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.m_gridView.GridControl = this.m_gridControl;
			this.m_gridView.Name = "m_gridView";
			this.m_gridView.OptionsBehavior.Editable = false;
			this.m_gridView.OptionsBehavior.ReadOnly = true;
			this.m_gridView.OptionsCustomization.AllowFilter = false;
			this.m_gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.m_gridView.OptionsView.EnableAppearanceEvenRow = true;
			this.m_gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.m_gridView.OptionsView.ShowGroupPanel = false;
			this.m_gridView.OptionsView.ShowIndicator = false;
			this.m_gridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
			this.m_gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomUnboundColumnData);
			// 
			// m_gridColumnImage
			// 
			this.m_gridColumnImage.Caption = "   ";
			this.m_gridColumnImage.ColumnEdit = this.m_repositoryItemPictureEdit;
			this.m_gridColumnImage.FieldName = "UnboundStatusImage";
			this.m_gridColumnImage.MaxWidth = 20;
			this.m_gridColumnImage.Name = "m_gridColumnImage";
			this.m_gridColumnImage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.m_gridColumnImage.Visible = true;
			this.m_gridColumnImage.VisibleIndex = 0;
			this.m_gridColumnImage.Width = 20;
			// 
			// m_repositoryItemPictureEdit
			// 
			this.m_repositoryItemPictureEdit.Name = "m_repositoryItemPictureEdit";
			this.m_repositoryItemPictureEdit.NullText = " ";
			this.m_repositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			// 
			// m_gridColumnTaskName
			// 
			this.m_gridColumnTaskName.Caption = "Task Name";
			this.m_gridColumnTaskName.FieldName = "Name";
			this.m_gridColumnTaskName.Name = "m_gridColumnTaskName";
			this.m_gridColumnTaskName.Visible = true;
			this.m_gridColumnTaskName.VisibleIndex = 1;
			// 
			// m_gridColumnStatus
			// 
			this.m_gridColumnStatus.AppearanceCell.Options.UseTextOptions = true;
			this.m_gridColumnStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_gridColumnStatus.Caption = "Status";
			this.m_gridColumnStatus.FieldName = "Status";
			this.m_gridColumnStatus.Name = "m_gridColumnStatus";
			this.m_gridColumnStatus.Visible = true;
			this.m_gridColumnStatus.VisibleIndex = 2;
			// 
			// OldWizardProgressPane
			// 
			this.Controls.Add(this.m_tblMain);
			this.Name = "OldWizardProgressPane";
			this.m_tblMain.ResumeLayout(false);
			this.m_tblMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_progressBarControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_marqueeProgressBarControl.Properties)).EndInit();
			this.m_tableGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemPictureEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
