/*
 * Runs a plot properties dialog made of tabs, with OK, Cancel and Apply buttons. Callers add,
 * remove and query tabs by type. Subclasses override Controller and call Initialize once their
 * controller exists. OK and Apply first ask the controller to validate; on error they focus the
 * first bad field, otherwise they raise ChangesApplied through the series control's ExecuteTask.
 * The title follows the plot model's name through a NameChanged subscription made in the
 * constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public class PropertiesDialog : LantariaDialogBox
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PropertiesDialog));

		private readonly ISeriesControlUI m_seriesControl;

		private IContainer components;
		private TableLayoutPanel m_tableLayoutPanelMain;
		private TableLayoutPanel m_tableLayoutPanelButtons;
		private SimpleButton m_simpleButtonCancel;
		private SimpleButton m_simpleButtonApply;

		protected XtraTabControl m_xtraTabControl;
		private SimpleButton m_simpleButtonOK;

		/// <summary>
		/// The base getter always throws, so Initialize and both button handlers work only in a
		/// subclass that overrides it.
		/// </summary>
		public virtual IPlotPropertiesController Controller
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public int SelectedTabIndex
		{
			get { return m_xtraTabControl.SelectedTabPageIndex; }
			set { SetSelectedTabPageIndex(value); }
		}

		public event EventHandler ChangesApplied;

		public PropertiesDialog()
		{
			InitializeComponent();
		}

		public PropertiesDialog(ISeriesControlUI seriesControl)
			: this()
		{
			m_seriesControl = seriesControl;
			// The series control, its ViewModel and Model must be non-null here because Name is
			// read directly, before RegisterPlotModelEvents runs its null check.
			SetTitle(string.Format(Resources.PlotPropertiesDialogTitle, m_seriesControl.ViewModel.Model.Name));
			RegisterPlotModelEvents();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);

			// Detaching from NameChanged stops the plot model from calling back into this dialog
			// after disposal.
			UnregisterPlotModelEvents();
		}

		public void AddTab(XtraTabPage tab)
		{
			m_xtraTabControl.TabPages.Add(tab);
		}

		public void RemoveAllTabs<T>()
			where T : XtraTabPage
		{
			// ToList takes a snapshot first, so removing pages does not change the collection
			// while it is being enumerated.
			foreach (var tab in m_xtraTabControl.TabPages.OfType<T>().ToList())
			{
				m_xtraTabControl.TabPages.Remove(tab);
			}
		}

		public IEnumerable<T> GetTabs<T>()
			where T : XtraTabPage
		{
			// The query is lazy, so it reflects the tabs present when the caller enumerates it,
			// not when it is called.
			return m_xtraTabControl.TabPages.OfType<T>();
		}

		public void HandleConfigurationReloaded()
		{
			// Shows the warning and then closes, both on the UI thread.
			this.InvokeIfRequired(() =>
			{
				LantariaMessageBox.ShowWarning(this, Resources.PlotProperties_ConfigurationReloadedTitle, Resources.PlotProperties_ConfigurationReloadedMsg);
				Close();
			});
		}

		protected void Initialize()
		{
			Controller.UpdateGui();
		}

		#region Private Methods

		private void SetTitle(string title)
		{
			// BeginInvoke posts the change and returns at once, so the title may update after this
			// call has returned.
			this.BeginInvokeInMainThread(() => Text = title);
		}

		private void SetSelectedTabPageIndex(int index)
		{
			try
			{
				// Any exception from the selection is logged and swallowed rather than passed to
				// the setter's caller.
				this.InvokeIfRequired(() => m_xtraTabControl.SelectedTabPageIndex = index);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, $"Can't select tab page with index {index}");
			}
		}

		private void NotifyChangesApplied()
		{
			try
			{
				ChangesApplied?.Invoke(this, EventArgs.Empty);
			}
			catch (Exception e)
			{
				// Subscriber failures are logged and reported in an error box, and are not
				// rethrown, so the OK task's finally still runs normally.
				_logger.Error(e);

				this.ExecuteAsync(() =>
				{
					LantariaMessageBox.ShowError(this, Resources.ErrorPlotPropertiesApply);
				}, _logger);
			}
		}

		#endregion

		#region Plot Model Events

		private void RegisterPlotModelEvents()
		{
			if ((m_seriesControl == null) || m_seriesControl.ViewModel.Model == null)
			{
				return;
			}

			m_seriesControl.ViewModel.Model.NameChanged += OnPlotModelNameChanged;
		}

		private void UnregisterPlotModelEvents()
		{
			if ((m_seriesControl == null) || (m_seriesControl.ViewModel.Model == null))
			{
				return;
			}

			m_seriesControl.ViewModel.Model.NameChanged -= OnPlotModelNameChanged;
		}

		#endregion

		private void OnSimpleButtonOkClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Plot Properties", "Click OK Button");

			if (Controller.CheckErrors())
			{
				Controller.SetFocusToFirstFieldWithError();

				// Resetting to None keeps the dialog open, even though OK is the AcceptButton, so
				// the user can correct the field.
				DialogResult = DialogResult.None;

				return;
			}

			Action task = () =>
			{
				try
				{
					// OK stays disabled while subscribers run so it cannot be pressed again. The
					// finally re-enables it and sets OK, which closes the dialog.
					m_simpleButtonOK.InvokeIfRequired(() => m_simpleButtonOK.Enabled = false);
					NotifyChangesApplied();
				}
				finally
				{
					m_simpleButtonOK.InvokeIfRequired(() => m_simpleButtonOK.Enabled = true);
					DialogResult = DialogResult.OK;
				}
			};

			m_seriesControl.ExecuteTask(this, task, _logger, "OK");
		}

		private void OnSimpleButtonApplyClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Plot Properties", "Click Apply Button");

			if (Controller.CheckErrors())
			{
				Controller.SetFocusToFirstFieldWithError();
				return;
			}

			// Unlike OK, Apply leaves the dialog open and leaves the button enabled.
			m_seriesControl.ExecuteTask(this, NotifyChangesApplied, _logger, "Apply");
		}

		private void OnPlotModelNameChanged(object sender, EventArgs eventArgs)
		{
			SetTitle(string.Format(Resources.PlotPropertiesDialogTitle, m_seriesControl.ViewModel.Model.Name));
		}

		private void InitializeComponent()
		{
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.m_simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
			this.m_tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).BeginInit();
			this.m_tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.ColumnCount = 1;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_xtraTabControl, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 2);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
			this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 3;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(514, 552);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_xtraTabControl
			// 
			this.m_xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_xtraTabControl.Location = new System.Drawing.Point(0, 0);
			this.m_xtraTabControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_xtraTabControl.Name = "m_xtraTabControl";
			this.m_xtraTabControl.Size = new System.Drawing.Size(514, 519);
			this.m_xtraTabControl.TabIndex = 0;
			// 
			// m_tableLayoutPanelButtons
			// 
			this.m_tableLayoutPanelButtons.ColumnCount = 6;
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonOK, 1, 0);
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonCancel, 3, 0);
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonApply, 5, 0);
			this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 529);
			this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelButtons.Name = "_tableLayoutPanelButtons";
			this.m_tableLayoutPanelButtons.RowCount = 1;
			this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(514, 23);
			this.m_tableLayoutPanelButtons.TabIndex = 1;
			// 
			// m_simpleButtonOK
			// 
			this.m_simpleButtonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_simpleButtonOK.Location = new System.Drawing.Point(290, 0);
			this.m_simpleButtonOK.Margin = new System.Windows.Forms.Padding(0);
			this.m_simpleButtonOK.Name = "_simpleButtonOK";
			this.m_simpleButtonOK.Size = new System.Drawing.Size(70, 23);
			this.m_simpleButtonOK.TabIndex = 0;
			this.m_simpleButtonOK.Text = "OK";
			this.m_simpleButtonOK.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
			// 
			// m_simpleButtonCancel
			// 
			this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_simpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_simpleButtonCancel.Location = new System.Drawing.Point(367, 0);
			this.m_simpleButtonCancel.Margin = new System.Windows.Forms.Padding(0);
			this.m_simpleButtonCancel.Name = "_simpleButtonCancel";
			this.m_simpleButtonCancel.Size = new System.Drawing.Size(70, 23);
			this.m_simpleButtonCancel.TabIndex = 1;
			this.m_simpleButtonCancel.Text = "Cancel";
			// 
			// m_simpleButtonApply
			// 
			this.m_simpleButtonApply.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_simpleButtonApply.Location = new System.Drawing.Point(444, 0);
			this.m_simpleButtonApply.Margin = new System.Windows.Forms.Padding(0);
			this.m_simpleButtonApply.Name = "_simpleButtonApply";
			this.m_simpleButtonApply.Size = new System.Drawing.Size(70, 23);
			this.m_simpleButtonApply.TabIndex = 2;
			this.m_simpleButtonApply.Text = "Apply";
			this.m_simpleButtonApply.Click += new System.EventHandler(this.OnSimpleButtonApplyClick);
			// 
			// PropertiesDialog
			// 
			this.AcceptButton = this.m_simpleButtonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(534, 572);
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "_PropertiesDialog";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Text = "Plot Properties";
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).EndInit();
			this.m_tableLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
