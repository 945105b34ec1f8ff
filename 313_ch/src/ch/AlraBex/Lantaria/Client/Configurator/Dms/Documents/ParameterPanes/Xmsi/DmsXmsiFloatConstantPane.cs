/*
 * A WinForms pane for editing a float constant: its name, a physical value, the physical quantity
 * of that value, a rectifier and a free-text description. The constructor builds the controls in
 * InitializeComponent and then hides the angle-convention part of the value box. RegisterControls
 * hands each editor to the base class's ControlsManager together with a tooltip resource key. When
 * the physical-quantity combo box changes, its handler keeps the value box's quantity, unit and
 * number in step and refills the rectifier list for the chosen quantity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
  public class DmsXmsiFloatConstantPane : ParameterBasePane
  {

    #region Private member

    private System.ComponentModel.IContainer components;
    private TableLayoutPanel m_tableLayoutPanelMain;
    private TableLayoutPanel m_tableLayoutPanelLeft;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhyicalValueBox;
    private TableLayoutPanel m_tableLayoutPanelDescription;
    private LabelControl m_labelControlDescription;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
    private DevExpress.XtraEditors.SplitterControl m_splitterControlMain;
    private DevExpress.XtraEditors.LabelControl m_labelControlValue;
    private DevExpress.XtraEditors.LabelControl m_labelControlName;
    private DevExpress.XtraEditors.LabelControl m_labelControlPhysicalQuantity;
    private DevExpress.XtraEditors.LabelControl m_labelControlRectifier;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaRectifierComboBox m_lantariaRectifierComboBox;
    private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaPhysicalQuantityComboBox m_lantariaPhysicalQuantityComboBox;


    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXmsiFloatConstantPane"/> class.
    /// </summary>
    public DmsXmsiFloatConstantPane()
    {
      this.InitializeComponent();

      // InitializeComponent sets HideAngleConventionPart to false, so this assignment has to come
      // after it to take effect.
      this.m_lantariaPhyicalValueBox.HideAngleConventionPart = true;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Registers the controls.
    /// </summary>
    protected override void RegisterControls()
    {
      // nameof passes the resource property's name as the key, not the resource text itself.
      base.ControlsManager.RegisterControl(this.m_lantariaTextBoxName, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Dms_XMSiFloatConstantPane_Name_ToolTip_V01));
      base.ControlsManager.RegisterControl(this.m_lantariaPhysicalQuantityComboBox, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Dms_XMSiFloatConstantPane_PhysicalQuantity_ToolTip_V01));
      base.ControlsManager.RegisterControl(this.m_lantariaPhyicalValueBox, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Dms_XMSiFloatConstantPane_Value_ToolTip_V01));
      base.ControlsManager.RegisterControl(this.m_lantariaMemoBoxDescription, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Dms_XMSiFloatConstantPane_Description_ToolTip_V01));
      base.ControlsManager.RegisterControl(this.m_lantariaRectifierComboBox, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Dms_XMSiFloatConstantPane_Rectifier_ToolTip_V01));
    }
      
    /// <summary>
    /// Runs on every edit-value change of the quantity combo box. The box is subscribed once, in
    /// InitializeComponent.
    /// </summary>
    private void OnLantariaPhysicalQuantityComboBoxEditValueChanged(object sender, EventArgs e)
        {
            PhysicalQuantity selectedPhysicalQuantity = this.m_lantariaPhysicalQuantityComboBox.EditValue as PhysicalQuantity;

            // Nothing is rewritten when the selection is null or already matches the value box's
            // quantity.
            if ((selectedPhysicalQuantity != null) && (selectedPhysicalQuantity != this.m_lantariaPhyicalValueBox.PhysicalQuantity))
            {
                if (this.m_lantariaPhyicalValueBox.Value != null)
                {
                    // Only the bare number is carried over, without unit conversion. For example,
                    // 90 in the old unit becomes 90 in the new quantity's DefaultUnit.
                    float value = this.m_lantariaPhyicalValueBox.Value.Value;

                    // An angle quantity gets an AngleValue with the European convention, assigned
                    // before the quantity. Any other quantity gets its quantity first, then a
                    // plain PhysicalValue.
                    if (selectedPhysicalQuantity == PhysicalQuantity.Get(nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AngleQuantityName)))
                    {
                        this.m_lantariaPhyicalValueBox.Value = new AngleValue(value, selectedPhysicalQuantity.DefaultUnit, SystemUnitsProvider.AngleConventions.European);
                        this.m_lantariaPhyicalValueBox.PhysicalQuantity = selectedPhysicalQuantity;
                    }
                    else
                    {
                        this.m_lantariaPhyicalValueBox.PhysicalQuantity = selectedPhysicalQuantity;
                        this.m_lantariaPhyicalValueBox.Value = new PhysicalValue(value, selectedPhysicalQuantity.DefaultUnit);
                    }
                }
                else
                {
                    // With no value entered there is nothing to convert, so only the quantity
                    // changes.
                    this.m_lantariaPhyicalValueBox.PhysicalQuantity = selectedPhysicalQuantity;
                }
            }
            // Runs for every selection, including null and an unchanged one, so the rectifier list
            // is always rebuilt.
            this.m_lantariaRectifierComboBox.PopulateAccordingToPhysicalQuantity(selectedPhysicalQuantity);
        }
  #endregion
  #region Component Designer generated code

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
        {
            // When called from a finalizer (disposing is false), only the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are created and placed, then resumed at the end so
        /// the layout is computed only once. The quantity combo box's EditValueChanged handler is
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_lantariaPhysicalQuantityComboBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaPhysicalQuantityComboBox();
            this.m_lantariaRectifierComboBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaRectifierComboBox();
            this.m_labelControlRectifier = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlValue = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lantariaPhyicalValueBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_labelControlPhysicalQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaMemoBoxDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterControlMain = new DevExpress.XtraEditors.SplitterControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalQuantityComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaRectifierComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhyicalValueBox.Properties)).BeginInit();
            this.m_tableLayoutPanelDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLeft, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(578, 335);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_tableLayoutPanelLeft
            // 
            this.m_tableLayoutPanelLeft.ColumnCount = 2;
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaPhysicalQuantityComboBox, 1, 2);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaRectifierComboBox, 1, 3);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlRectifier, 0, 3);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlValue, 0, 1);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_lantariaPhyicalValueBox, 1, 1);
            this.m_tableLayoutPanelLeft.Controls.Add(this.m_labelControlPhysicalQuantity, 0, 2);
            this.m_tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelLeft.Name = "m_tableLayoutPanelLeft";
            this.m_tableLayoutPanelLeft.RowCount = 4;
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelLeft.Size = new System.Drawing.Size(279, 103);
            this.m_tableLayoutPanelLeft.TabIndex = 1;
            // 
            // m_lantariaPhysicalQuantityComboBox
            // 
            this.m_lantariaPhysicalQuantityComboBox.BindingPropertyName = null;
            this.m_lantariaPhysicalQuantityComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaPhysicalQuantityComboBox.Location = new System.Drawing.Point(95, 53);
            this.m_lantariaPhysicalQuantityComboBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_lantariaPhysicalQuantityComboBox.Name = "m_lantariaPhysicalQuantityComboBox";
            this.m_lantariaPhysicalQuantityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_lantariaPhysicalQuantityComboBox.SelectedValue = null;
            this.m_lantariaPhysicalQuantityComboBox.Size = new System.Drawing.Size(182, 20);
            this.m_lantariaPhysicalQuantityComboBox.TabIndex = 30;
            this.m_lantariaPhysicalQuantityComboBox.EditValueChanged += new EventHandler(this.OnLantariaPhysicalQuantityComboBoxEditValueChanged);
            // 
            // m_lantariaRectifierComboBox
            // 
            this.m_lantariaRectifierComboBox.BindingPropertyName = null;
            this.m_lantariaRectifierComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaRectifierComboBox.Location = new System.Drawing.Point(95, 78);
            this.m_lantariaRectifierComboBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_lantariaRectifierComboBox.Name = "m_lantariaRectifierComboBox";
            this.m_lantariaRectifierComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_lantariaRectifierComboBox.SelectedValue = null;
            this.m_lantariaRectifierComboBox.Size = new System.Drawing.Size(182, 20);
            this.m_lantariaRectifierComboBox.TabIndex = 29;
            // 
            // m_labelControlRectifier
            // 
            this.m_labelControlRectifier.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlRectifier.Location = new System.Drawing.Point(3, 82);
            this.m_labelControlRectifier.Name = "m_labelControlRectifier";
            this.m_labelControlRectifier.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlRectifier.TabIndex = 7;
            this.m_labelControlRectifier.Text = "Rectifier";
            // 
            // m_labelControlValue
            // 
            this.m_labelControlValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlValue.Location = new System.Drawing.Point(3, 31);
            this.m_labelControlValue.Name = "m_labelControlValue";
            this.m_labelControlValue.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlValue.TabIndex = 4;
            this.m_labelControlValue.Text = "Value";
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelControlName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 3;
            this.m_labelControlName.Text = "Name";
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(95, 3);
            this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(181, 20);
            this.m_lantariaTextBoxName.TabIndex = 1;
            // 
            // m_lantariaPhyicalValueBox
            // 
            this.m_lantariaPhyicalValueBox.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this.m_lantariaPhyicalValueBox.BindingPropertyName = null;
            this.m_lantariaPhyicalValueBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaPhyicalValueBox.HideAngleConventionPart = false;
            this.m_lantariaPhyicalValueBox.Location = new System.Drawing.Point(95, 28);
            this.m_lantariaPhyicalValueBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaPhyicalValueBox.Name = "m_lantariaPhyicalValueBox";
            this.m_lantariaPhyicalValueBox.PhysicalQuantity = null;
            this.m_lantariaPhyicalValueBox.ReadOnly = false;
            this.m_lantariaPhyicalValueBox.Size = new System.Drawing.Size(181, 20);
            this.m_lantariaPhyicalValueBox.TabIndex = 2;
            this.m_lantariaPhyicalValueBox.TabStop = false;
            this.m_lantariaPhyicalValueBox.UseDefaultLookAndFeel = true;
            // 
            // m_labelControlPhysicalQuantity
            // 
            this.m_labelControlPhysicalQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlPhysicalQuantity.Location = new System.Drawing.Point(3, 56);
            this.m_labelControlPhysicalQuantity.Name = "m_labelControlPhysicalQuantity";
            this.m_labelControlPhysicalQuantity.Size = new System.Drawing.Size(87, 13);
            this.m_labelControlPhysicalQuantity.TabIndex = 5;
            this.m_labelControlPhysicalQuantity.Text = "Physical Quantity";
            // 
            // m_tableLayoutPanelDescription
            // 
            this.m_tableLayoutPanelDescription.ColumnCount = 1;
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_labelControlDescription, 0, 0);
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 1);
            this.m_tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tableLayoutPanelDescription.Location = new System.Drawing.Point(10, 245);
            this.m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
            this.m_tableLayoutPanelDescription.RowCount = 2;
            this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.Size = new System.Drawing.Size(578, 100);
            this.m_tableLayoutPanelDescription.TabIndex = 16;
            // 
            // m_labelControlDescription
            // 
            this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDescription.Location = new System.Drawing.Point(3, 5);
            this.m_labelControlDescription.Name = "m_labelControlDescription";
            this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
            this.m_labelControlDescription.TabIndex = 0;
            this.m_labelControlDescription.Text = "Description";
            // 
            // m_lantariaMemoBoxDescription
            // 
            this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
            this.m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(2, 27);
            this.m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
            this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(573, 72);
            this.m_lantariaMemoBoxDescription.TabIndex = 1;
            this.m_lantariaMemoBoxDescription.UseOptimizedRendering = true;
            // 
            // m_splitterControlMain
            // 
            this.m_splitterControlMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterControlMain.Location = new System.Drawing.Point(10, 240);
            this.m_splitterControlMain.MinExtra = 305;
            this.m_splitterControlMain.MinSize = 40;
            this.m_splitterControlMain.Name = "m_splitterControlMain";
            this.m_splitterControlMain.Size = new System.Drawing.Size(578, 5);
            this.m_splitterControlMain.TabIndex = 17;
            this.m_splitterControlMain.TabStop = false;
            // 
            // DmsXmsiFloatConstantPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.m_splitterControlMain);
            this.Controls.Add(this.m_tableLayoutPanelDescription);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "DmsXmsiFloatConstantPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(598, 355);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelLeft.ResumeLayout(false);
            this.m_tableLayoutPanelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalQuantityComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaRectifierComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhyicalValueBox.Properties)).EndInit();
            this.m_tableLayoutPanelDescription.ResumeLayout(false);
            this.m_tableLayoutPanelDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
        #endregion
}
