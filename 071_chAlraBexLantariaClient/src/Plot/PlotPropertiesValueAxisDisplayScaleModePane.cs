/*
 * A DevExpress user control that lets the user pick a linear or logarithmic scale for a value axis
 * by using two radio-style check edits. The constructor builds the designer layout and then
 * creates a controller from this pane, the axis property items and the shared plot properties
 * controller, which the Controller property exposes. AxisDisplayScale converts between the two
 * check edits and the enum. Any check change on either edit raises AxisDisplayScaleChanged. The
 * error-check methods report no errors because the two edits cannot both be checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Client.AxisSystem;

using ch.AlraBex.Lantaria.Client.Plot.Properties;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	/// <summary>
	/// Editor for axis display mode (linear or logarithmic) in the plot properties.
	/// </summary>
	public class PlotPropertiesValueAxisDisplayScaleModePane : XtraUserControl
	{
		#region Public Events

		/// <summary>
		/// Event that signals that the axis display scale was changed.
		/// </summary>
		public event EventHandler AxisDisplayScaleChanged;

		#endregion // Public Events



		#region Private Fields

		/// <summary>
		/// Created once in the constructor and returned by Controller as an
		/// IPlotPropertiesController.
		/// </summary>
		private readonly ValueAxisDisplayScaleModePaneController m_controller; // The controller for this instance.

		#endregion // Private Fields



		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <c>PlotPropertiesValueAxisDisplayScaleModePane</c> type.
		/// </summary>
		/// <param name="axisPropertiesItems">
		/// The axis speciffic properties' items that the axis display scale is dependent on.
		/// </param>
		/// <param name="plotPropertiesController">
		/// The common plot properties' controller for all DiagramProperties instances that are belonging to
		/// the same plot.
		/// </param>
		public PlotPropertiesValueAxisDisplayScaleModePane(
			IEnumerable<AxisPropertiesItem> axisPropertiesItems,
			IPlotPropertiesController plotPropertiesController)
		{
			// Runs first so that the check edits exist before this pane is handed to the
			// controller.
			this.InitializeComponent();

			m_controller = new ValueAxisDisplayScaleModePaneController(
				this,
				axisPropertiesItems,
				plotPropertiesController);
		}

		#endregion // Constructors



		#region Public Properties

		/// <summary>
		/// Gets the controller of this instance.
		/// </summary>
		public IPlotPropertiesController Controller
		{
			get { return m_controller; }
		}

		/// <summary>
		/// Gets or sets the selected axis display scale.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisDisplayScale AxisDisplayScale
		{
			// Only the logarithmic edit is read, so every state where it is unchecked reads as
			// Linear.
			get
			{
				if (m_checkEditScaleTypeLogarithmic.Checked)
				{
					return AxisDisplayScale.Logarithmic;
				}
				return AxisDisplayScale.Linear;
			}
			set
			{
				// Only the target edit is set to checked; the shared RadioGroupIndex of 1 then
				// clears the other edit. A switch between values can therefore change both edits,
				// and each edit's handler raises AxisDisplayScaleChanged.
				switch (value)
				{
					case AxisDisplayScale.Linear:
						m_checkEditScaleTypeLinear.Checked = true;
						break;
					case AxisDisplayScale.Logarithmic:
						m_checkEditScaleTypeLogarithmic.Checked = true;
						break;
					default:
						// Any enum value other than Linear or Logarithmic is rejected here, so the
						// edits keep their current state.
						throw new NotSupportedException($"{nameof(AxisDisplayScale)} '{value}' is not supported.");
				}
			}
		}

		/// <summary>
		/// Gets the caption for the separator that should be shown above this control.
		/// </summary>
		public string SeparatorText
		{
			// Read from the localized resources on every access.
			get { return Resources.PlotPropertiesSeparatorScale; }
		}

		#endregion // Public Properties



		#region Public Methods

		/// <summary>
		/// Checks if any errors are present.
		/// </summary>
		/// <returns>
		/// <c>true</c> if there is an error; otherwise, <c>false</c>.
		/// </returns>
		public bool CheckErrors()
		{
			// Checkboxes are mutually exclusive so there are no errors to check.
			return false;
		}

		/// <summary>
		/// Sets the focus to the first entry field that has an error.
		/// </summary>
		public void SetFocusToFirstFieldWithError()
		{
			// Checkboxes are mutually exclusive so there are no errors to check.
		}

		#endregion // Public Methods



		#region Private Methods

		private void NotifyAxisDisplayScaleChanged()
		{
			// With no subscribers the null-conditional call does nothing.
			AxisDisplayScaleChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs when this edit becomes checked and when it becomes unchecked, so listeners should
		/// read AxisDisplayScale rather than infer the new value from which edit fired.
		/// </summary>
		private void OnCheckEditScaleTypeLinearCheckedChanged(object sender, EventArgs e)
		{
			NotifyAxisDisplayScaleChanged();
		}

		private void OnCheckEditScaleTypeLogarithmicCheckedChanged(object sender, EventArgs e)
		{
			NotifyAxisDisplayScaleChanged();
		}

		#endregion // Private Methods



		#region Additional methods

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components", Justification = "Designer generated code.")]
		protected override void Dispose(Boolean disposing)
		{
			// The container is released only on explicit disposal and not during finalization; the
			// base class then releases the child controls.
			if (disposing && (components != null))
			{ components.Dispose(); }
			base.Dispose(disposing);
		}

		#endregion // Additional methods



		#region Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2213", MessageId = "m_tableLayoutPanelScaleType", Justification = "Called once in a program run. No problem if not disposed.")]
		[SuppressMessage("Microsoft.Usage", "CA2213", MessageId = "m_checkEditScaleTypeLinear", Justification = "Called once in a program run. No problem if not disposed.")]
		[SuppressMessage("Microsoft.Usage", "CA2213", MessageId = "m_checkEditScaleTypeLogarithmic", Justification = "Called once in a program run. No problem if not disposed.")]
		[SuppressMessage("Microsoft.Usage", "CA2213", MessageId = "m_tableLayoutPanelMain", Justification = "Called once in a program run. No problem if not disposed.")]
		private void InitializeComponent()
		{
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tableLayoutPanelScaleType = new System.Windows.Forms.TableLayoutPanel();
			this.m_checkEditScaleTypeLinear = new DevExpress.XtraEditors.CheckEdit();
			this.m_checkEditScaleTypeLogarithmic = new DevExpress.XtraEditors.CheckEdit();
			this.m_tableLayoutPanelMain.SuspendLayout();
			this.m_tableLayoutPanelScaleType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditScaleTypeLinear.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditScaleTypeLogarithmic.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.AutoSize = true;
			this.m_tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelMain.ColumnCount = 1;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelScaleType, 0, 0);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 1;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(139, 25);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_tableLayoutPanelScaleType
			// 
			this.m_tableLayoutPanelScaleType.AutoSize = true;
			this.m_tableLayoutPanelScaleType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelScaleType.ColumnCount = 2;
			this.m_tableLayoutPanelScaleType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_tableLayoutPanelScaleType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_tableLayoutPanelScaleType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelScaleType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutPanelScaleType.Controls.Add(this.m_checkEditScaleTypeLinear, 0, 0);
			this.m_tableLayoutPanelScaleType.Controls.Add(this.m_checkEditScaleTypeLogarithmic, 1, 0);
			this.m_tableLayoutPanelScaleType.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelScaleType.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelScaleType.Name = "m_tableLayoutPanelScaleType";
			this.m_tableLayoutPanelScaleType.RowCount = 1;
			this.m_tableLayoutPanelScaleType.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelScaleType.Size = new System.Drawing.Size(139, 25);
			this.m_tableLayoutPanelScaleType.TabIndex = 2;
			// 
			// m_checkEditScaleTypeLinear
			// 
			this.m_checkEditScaleTypeLinear.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkEditScaleTypeLinear.EditValue = true;
			this.m_checkEditScaleTypeLinear.Location = new System.Drawing.Point(3, 3);
			this.m_checkEditScaleTypeLinear.Name = "m_checkEditScaleTypeLinear";
			this.m_checkEditScaleTypeLinear.Properties.AutoWidth = true;
			this.m_checkEditScaleTypeLinear.Properties.Caption = Resources.LabelScaleTypeLinear;
			this.m_checkEditScaleTypeLinear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditScaleTypeLinear.Properties.RadioGroupIndex = 1;
			this.m_checkEditScaleTypeLinear.Size = new System.Drawing.Size(51, 19);
			this.m_checkEditScaleTypeLinear.TabIndex = 2;
			this.m_checkEditScaleTypeLinear.CheckedChanged += new System.EventHandler(this.OnCheckEditScaleTypeLinearCheckedChanged);
			// 
			// m_checkEditScaleTypeLogarithmic
			// 
			this.m_checkEditScaleTypeLogarithmic.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_checkEditScaleTypeLogarithmic.Location = new System.Drawing.Point(60, 3);
			this.m_checkEditScaleTypeLogarithmic.Name = "m_checkEditScaleTypeLogarithmic";
			this.m_checkEditScaleTypeLogarithmic.Properties.AutoWidth = true;
			this.m_checkEditScaleTypeLogarithmic.Properties.Caption = Resources.LabelScaleTypeLogarithmic;
			this.m_checkEditScaleTypeLogarithmic.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditScaleTypeLogarithmic.Properties.RadioGroupIndex = 1;
			this.m_checkEditScaleTypeLogarithmic.Size = new System.Drawing.Size(76, 19);
			this.m_checkEditScaleTypeLogarithmic.TabIndex = 3;
			this.m_checkEditScaleTypeLogarithmic.TabStop = false;
			this.m_checkEditScaleTypeLogarithmic.CheckedChanged += new System.EventHandler(this.OnCheckEditScaleTypeLogarithmicCheckedChanged);
			// 
			// PlotPropertiesValueAxisDisplayScaleModePane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "PlotPropertiesValueAxisDisplayScaleModePane";
			this.Size = new System.Drawing.Size(139, 25);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			this.m_tableLayoutPanelScaleType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditScaleTypeLinear.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditScaleTypeLogarithmic.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion // Designer Generated Code



		#region Designer Generated Constituents

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel m_tableLayoutPanelMain;
		private TableLayoutPanel m_tableLayoutPanelScaleType;
		/// <summary>
		/// Starts checked (EditValue is true in InitializeComponent), so a new pane reports Linear
		/// until it is set otherwise.
		/// </summary>
		private CheckEdit m_checkEditScaleTypeLinear;
		private CheckEdit m_checkEditScaleTypeLogarithmic;

		#endregion // Designer Generated Constituents
	}
}
