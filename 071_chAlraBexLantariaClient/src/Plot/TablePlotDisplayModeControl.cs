/*
 * Shows a drop-down button whose popup menu lists three table plot display modes, and keeps the
 * checked item and button caption matched to the plot model's current mode. Assigning Plot builds
 * the menu, shows the model's mode and subscribes to the model's change event; Dispose removes
 * that subscription. A menu click updates the caption and check marks at once, records the choice,
 * and then sets the model's mode through a monitored task. The change event that follows is
 * skipped when it carries the recorded choice, while changes made elsewhere reach the view through
 * ApplyModelToView.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
	#region Using

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;

	using Lantaria.Client.Plot;
	using Lantaria.Logging;
	using Lantaria.Threading;

	#endregion

	/// <summary>
	///     The control for choosing the display mode
	/// </summary>
	public class TablePlotDisplayModeControl : XtraUserControl
	{
		#region Fields

		private TablePlot m_plot;

		/// <summary>
		/// Last mode this control chose or took from the model, null until either happens; compared
		/// in OnTablePlotDisplayModeChanged to skip refreshing for the control's own click.
		/// </summary>
		private TablePlotDisplayModeDefinition m_currentlySelectedTablePlotDisplayMode;
		/// <summary>
		/// Maps each listed mode to its menu item so the check state of every item can be set;
		/// rebuilt together with the popup menu.
		/// </summary>
		private readonly Dictionary<TablePlotDisplayModeDefinition, BarButtonItem> m_barButtonItems =
				new Dictionary<TablePlotDisplayModeDefinition, BarButtonItem>();

		private IContainer components;
		private DropDownButton m_dropDownButtonDisplayMode;
		private PopupMenu m_popupMenu;
		private BarManager m_barManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;

		#endregion

		#region construction and destruction

		/// <summary>
		///     Default constructor
		/// </summary>
		public TablePlotDisplayModeControl()
		{
			this.InitializeComponent();
		}
		#endregion

		/// <summary>
		///     The plot used in the content
		/// </summary>
		public TablePlot Plot
		{
			get
			{
				return this.m_plot;
			}
			// The menu must be built before ApplyModelToView, because CheckSelectedMenuItem throws
			// when no item matches the model's mode; assigning null only clears the field.
			set
			{
				this.m_plot = value;

				if (this.m_plot != null)
				{
					this.RefreshDropDownItems();
					this.ApplyModelToView();
					this.SubscribePlotModelEvents();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Runs before base disposal so the model's event no longer holds a handler on this
			// control.
			this.UnsubscribePlotModelEvents();

			if (disposing) this.components?.Dispose();

			base.Dispose(disposing);
		}

		#region Methods

		private TablePlotDisplayModeDefinition TablePlotDisplayMode
		{
			get { return this.TablePlotModel.TablePlotDisplayMode; }
		}

		private TablePlotModel TablePlotModel
		{
			// Throws InvalidCastException if the view model's model is not a TablePlotModel;
			// callers check Plot for null before reaching here.
			get { return (TablePlotModel)this.m_plot.ViewModel.Model; }
		}

		private void SubscribePlotModelEvents()
		{
			if (this.Plot != null)
			{
				this.TablePlotModel.TablePlotDisplayModeChanged += this.OnTablePlotDisplayModeChanged;
			}
		}

		private void OnTablePlotDisplayModeChanged(object sender, EventArgs eventArgs)
		{
			// Skips the refresh when the model now holds the mode this control set on the last
			// click, so the menu is not re-checked for its own change. The field also follows
			// changes made elsewhere, so those always reach ApplyModelToView.
			if (!TablePlotDisplayMode.Equals(this.m_currentlySelectedTablePlotDisplayMode))
			{
				this.m_currentlySelectedTablePlotDisplayMode = TablePlotDisplayMode;
				this.ApplyModelToView();
			}
		}

		private void UnsubscribePlotModelEvents()
		{
			if (this.Plot != null)
			{
				this.TablePlotModel.TablePlotDisplayModeChanged -= this.OnTablePlotDisplayModeChanged;
			}
		}
		/// <summary>
		///     Refreshes the drop down items.
		/// </summary>
		private void RefreshDropDownItems()
		{
			// Clearing the map first keeps Add below from throwing on a key left from an earlier
			// Plot assignment.
			this.m_popupMenu.ClearLinks();
			this.m_barButtonItems.Clear();

			TablePlotDisplayModeDefinition[] tablePlotDisplayModeDefinitions =
				new TablePlotDisplayModeDefinition[]
					{
						TablePlotDisplayModeDefinition.Auto,
						TablePlotDisplayModeDefinition.MeasurementsAsColumn,
						TablePlotDisplayModeDefinition.MeasurementsAsRow
					};

			foreach (TablePlotDisplayModeDefinition tablePlotDisplayModeDefinition in tablePlotDisplayModeDefinitions)
			{
				// Each item is a check-style button captioned with the mode's Name and tagged with
				// the mode, which OnBarButtonItemClick reads back.
				BarButtonItem barButtonItem = new BarButtonItem(this.m_barManager, tablePlotDisplayModeDefinition.Name)
												  {
													  Tag = tablePlotDisplayModeDefinition,
													  Alignment = BarItemLinkAlignment.Left,
													  ButtonStyle = BarButtonStyle.Check
												  };
				barButtonItem.ItemClick += this.OnBarButtonItemClick;
				this.m_popupMenu.AddItem(barButtonItem);

				this.m_barButtonItems.Add(tablePlotDisplayModeDefinition, barButtonItem);
			}
		}

		/// <summary>
		///     Applies the model to the view.
		/// </summary>
		private void ApplyModelToView()
		{
			if (this.m_plot == null) return;
			this.InvokeIfRequired(
				() =>
				{
					// Check marks are set before the caption, so if CheckSelectedMenuItem throws,
					// the caption keeps its old text.
					this.CheckSelectedMenuItem();
					this.m_dropDownButtonDisplayMode.Text = this.TablePlotDisplayMode.Name;
				});
		}

		private void OnDropDownButtonDisplayModeClick(object sender, EventArgs e)
		{
			// Each click on the button body toggles the popup open or closed.
			if (this.m_dropDownButtonDisplayMode.IsOpened)
				this.m_dropDownButtonDisplayMode.HideDropDown();
			else
				this.m_dropDownButtonDisplayMode.ShowDropDown();
		}

		/// <summary>
		///     Checks the selected menu item.
		/// </summary>
		private void CheckSelectedMenuItem()
		{
			bool checkedMenuItemFound = false;

			foreach (TablePlotDisplayModeDefinition tablePlotDisplayModeDefinition in this.m_barButtonItems.Keys)
			{
				BarButtonItem barButtonItem = this.m_barButtonItems[tablePlotDisplayModeDefinition];

				// Exactly one item should end up down; for example, with the model at
				// MeasurementsAsRow only that item is checked and the other two are cleared.
				bool down = Equals(tablePlotDisplayModeDefinition, this.TablePlotDisplayMode);
				barButtonItem.Down = down;
				checkedMenuItemFound |= down;
			}

			// Reached for a model mode outside the three listed in RefreshDropDownItems.
			if (!checkedMenuItemFound)
			{
				throw new ApplicationException(
					"The display mode <" + this.TablePlotDisplayMode.Name +
					"> is not represented by a menu item in the currently selected display modes popup menu");
			}
		}

		private void OnBarButtonItemClick(object sender, ItemClickEventArgs e)
		{
			object tag = e.Item.Tag;
			// Clicks on items whose tag is not a display mode are ignored.
			if (tag is TablePlotDisplayModeDefinition)
			{
				TablePlotDisplayModeDefinition tablePlotDisplayModeDefinition = (TablePlotDisplayModeDefinition)tag;
				UserActionLogger.Log(
					"TablePlotDisplayModeMenu",
					"ItemClick",
					new object[] { this.m_plot.Name, tablePlotDisplayModeDefinition });

				// The view is updated before the model, so the new caption shows even while the
				// model assignment is still running.
				this.m_dropDownButtonDisplayMode.Text = tablePlotDisplayModeDefinition.Name;

				foreach (TablePlotDisplayModeDefinition menuItemTablePlotDisplayModeDefinition in this.m_barButtonItems.Keys)
				{
					BarButtonItem barButtonItem = this.m_barButtonItems[menuItemTablePlotDisplayModeDefinition];
					barButtonItem.Down = (e.Item == barButtonItem);
				}

				// Set before the model changes so the resulting TablePlotDisplayModeChanged event
				// finds an equal value and skips ApplyModelToView.
				this.m_currentlySelectedTablePlotDisplayMode = tablePlotDisplayModeDefinition;

				// The model assignment runs through MonitoredTask.ExecuteTask under the same name
				// used for the user action log.
				MonitoredTask.ExecuteTask(
					() => this.TablePlotModel.TablePlotDisplayMode = tablePlotDisplayModeDefinition,
					"TablePlotDisplayModeMenu");
			}
		}


		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer setup: a 140 by 20 bold, left-aligned button uses the popup menu as its
		/// drop-down control, and the bar manager that owns the menu items is bound to this
		/// control.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.m_dropDownButtonDisplayMode = new DropDownButton();
			this.m_popupMenu = new PopupMenu(this.components);
			this.m_barManager = new BarManager(this.components);
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			((ISupportInitialize)this.m_popupMenu).BeginInit();
			((ISupportInitialize)this.m_barManager).BeginInit();
			this.SuspendLayout();
			// 
			// m_dropDownButtonDisplayMode
			// 
			this.m_dropDownButtonDisplayMode.AllowFocus = false;
			this.m_dropDownButtonDisplayMode.Appearance.Font = new Font(AppearanceObject.DefaultFont.FontFamily, 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.m_dropDownButtonDisplayMode.Appearance.Options.UseFont = true;
			this.m_dropDownButtonDisplayMode.Appearance.Options.UseTextOptions = true;
			this.m_dropDownButtonDisplayMode.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
			this.m_dropDownButtonDisplayMode.DropDownControl = this.m_popupMenu;
			this.m_dropDownButtonDisplayMode.Location = new Point(0, 0);
			this.m_dropDownButtonDisplayMode.Margin = new Padding(0);
			this.m_dropDownButtonDisplayMode.Name = "m_dropDownButtonDisplayMode";
			this.m_dropDownButtonDisplayMode.Size = new Size(140, 20);
			this.m_dropDownButtonDisplayMode.TabIndex = 1;
			this.m_dropDownButtonDisplayMode.Text = string.Empty;
			this.m_dropDownButtonDisplayMode.Click += this.OnDropDownButtonDisplayModeClick;
			// 
			// m_popupMenu
			// 
			this.m_popupMenu.Manager = this.m_barManager;
			this.m_popupMenu.Name = "m_popupMenu";
			// 
			// m_barManager
			// 
			this.m_barManager.DockControls.Add(this.barDockControlTop);
			this.m_barManager.DockControls.Add(this.barDockControlBottom);
			this.m_barManager.DockControls.Add(this.barDockControlLeft);
			this.m_barManager.DockControls.Add(this.barDockControlRight);
			this.m_barManager.Form = this;
			this.m_barManager.MaxItemId = 0;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Size = new Size(175, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 20);
			this.barDockControlBottom.Size = new Size(175, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 0);
			this.barDockControlLeft.Size = new Size(0, 20);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(175, 0);
			this.barDockControlRight.Size = new Size(0, 20);
			// 
			// TablePlotDisplayModeControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_dropDownButtonDisplayMode);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new Padding(0);
			this.Name = "TablePlotDisplayModeControl";
			this.Size = new Size(175, 20);
			((ISupportInitialize)this.m_popupMenu).EndInit();
			((ISupportInitialize)this.m_barManager).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
