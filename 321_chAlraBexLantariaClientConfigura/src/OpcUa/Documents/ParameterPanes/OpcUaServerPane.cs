/*
 * Editing pane for an OPC UA server's parameters: name, description, state, update rate and port.
 * The constructor builds the controls and fills the update-rate combo from a fixed list.
 * RegisterControls then ties each control to a property name of OpcUaServerParameter through
 * ControlsManager. The state box is the only control registered with roles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes;

public class OpcUaServerPane : ParameterBasePane
{
    #region static properties

    /// <summary>
    /// Expression-bodied, so each read builds a new array: ten rates ascending from 100 ms to one
    /// minute, in the order the combo lists them.
    /// </summary>
    private static TimeSpan[] SupportedUpdateRates => new[]
    {
        TimeSpan.FromMilliseconds(100),
        TimeSpan.FromMilliseconds(200),
        TimeSpan.FromMilliseconds(500),
        TimeSpan.FromSeconds(1),
        TimeSpan.FromSeconds(2),
        TimeSpan.FromSeconds(5),
        TimeSpan.FromSeconds(10),
        TimeSpan.FromSeconds(20),
        TimeSpan.FromSeconds(30),
        TimeSpan.FromMinutes(1),
    };

    #endregion

    #region ctor

    public OpcUaServerPane()
    {
        try
        {
            this.InitializeComponent();

            // Each TimeSpan item is shown as its localized string rather than through
            // TimeSpan.ToString.
            _cbxUpdateRate.Initialize<TimeSpan>
            (
                timeSpan => TimeSpanExtension.ToLocalizedString(timeSpan)
            );

            _cbxUpdateRate.SetItems(SupportedUpdateRates);
        }
        catch (Exception ex)
        {
            // A failure here is shown in a message box and not rethrown, so the pane can still be
            // created only partly initialized.
            LantariaMessageBox.ShowUnhandledError(ex);
        }
    }

    #endregion

    #region public methods

    protected override void RegisterControls()
    {
        this.ControlsManager.RegisterControl(_txtName, nameof(OpcUaServerParameter.Name));
        this.ControlsManager.RegisterControl(_txtDescription, nameof(OpcUaServerParameter.Description));
        // Only Admin and Service are passed for the state box; the other registrations pass no
        // roles.
        this.ControlsManager.RegisterControl
        (
            _edbState,
            nameof(OpcUaServerParameter.State),
            LantariaAccessRightsDefinitions.LantariaRole.Admin,
            LantariaAccessRightsDefinitions.LantariaRole.Service
        );
        this.ControlsManager.RegisterControl(_cbxUpdateRate, nameof(OpcUaServerParameter.UpdateRate));
        this.ControlsManager.RegisterControl(_txtPort, nameof(OpcUaServerParameter.Port));
    }

    #endregion

    #region protected methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Lays out left and right tables split by a 20-pixel gap column, with the description docked
    /// below a splitter; the port spin box takes integers up to 65535.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this._lblName = new DevExpress.XtraEditors.LabelControl();
        this._splitterDescription = new DevExpress.XtraEditors.SplitterControl();
        this._tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this._tlpLeft = new System.Windows.Forms.TableLayoutPanel();
        this._txtName = new Controls.TextBox.LantariaTextBox();
        this._tlpRight = new System.Windows.Forms.TableLayoutPanel();
        this._cbxUpdateRate = new Controls.ComboBox.LantariaComboBox();
        this._lblState = new DevExpress.XtraEditors.LabelControl();
        this._edbState = new Controls.ComboBox.LantariaEnabledDisabledBox();
        this._lblUpdateRate = new DevExpress.XtraEditors.LabelControl();
        this._lblDescription = new DevExpress.XtraEditors.LabelControl();
        this._txtDescription = new Controls.TextBox.LantariaMemoBox();
        this._tlpDescription = new System.Windows.Forms.TableLayoutPanel();
        this._lblPort = new DevExpress.XtraEditors.LabelControl();
        this._txtPort = new LantariaSpinBox(this.components);
        this._tlpMain.SuspendLayout();
        this._tlpLeft.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).BeginInit();
        this._tlpRight.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._cbxUpdateRate.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._edbState.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).BeginInit();
        this._tlpDescription.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtPort.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // _lblName
        // 
        this._lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this._lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this._lblName.Location = new System.Drawing.Point(3, 5);
        this._lblName.Name = "_lblName";
        this._lblName.Size = new System.Drawing.Size(31, 13);
        this._lblName.TabIndex = 0;
        this._lblName.Text = "Name";
        // 
        // _splitterDescription
        // 
        this._splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._splitterDescription.Location = new System.Drawing.Point(10, 418);
        this._splitterDescription.MinExtra = 305;
        this._splitterDescription.MinSize = 40;
        this._splitterDescription.Name = "_splitterDescription";
        this._splitterDescription.Size = new System.Drawing.Size(660, 5);
        this._splitterDescription.TabIndex = 20;
        this._splitterDescription.TabStop = false;
        // 
        // _tlpMain
        // 
        this._tlpMain.ColumnCount = 3;
        this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this._tlpMain.Controls.Add(this._tlpLeft, 0, 0);
        this._tlpMain.Controls.Add(this._tlpRight, 2, 0);
        this._tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this._tlpMain.Location = new System.Drawing.Point(10, 10);
        this._tlpMain.Name = "_tlpMain";
        this._tlpMain.RowCount = 2;
        this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpMain.Size = new System.Drawing.Size(660, 413);
        this._tlpMain.TabIndex = 21;
        // 
        // _tlpLeft
        // 
        this._tlpLeft.AutoSize = true;
        this._tlpLeft.ColumnCount = 2;
        this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tlpLeft.Controls.Add(this._txtPort, 1, 1);
        this._tlpLeft.Controls.Add(this._lblPort, 0, 1);
        this._tlpLeft.Controls.Add(this._lblName, 0, 0);
        this._tlpLeft.Controls.Add(this._txtName, 1, 0);
        this._tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
        this._tlpLeft.Location = new System.Drawing.Point(0, 0);
        this._tlpLeft.Margin = new System.Windows.Forms.Padding(0);
        this._tlpLeft.Name = "_tlpLeft";
        this._tlpLeft.RowCount = 2;
        this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpLeft.Size = new System.Drawing.Size(320, 48);
        this._tlpLeft.TabIndex = 25;
        // 
        // _txtName
        // 
        this._txtName.BindingPropertyName = null;
        this._txtName.Dock = System.Windows.Forms.DockStyle.Fill;
        this._txtName.Location = new System.Drawing.Point(39, 3);
        this._txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        this._txtName.Name = "_txtName";
        this._txtName.Size = new System.Drawing.Size(278, 20);
        this._txtName.TabIndex = 4;
        // 
        // _tlpRight
        // 
        this._tlpRight.AutoSize = true;
        this._tlpRight.ColumnCount = 2;
        this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpRight.Controls.Add(this._cbxUpdateRate, 1, 1);
        this._tlpRight.Controls.Add(this._lblState, 0, 0);
        this._tlpRight.Controls.Add(this._edbState, 1, 0);
        this._tlpRight.Controls.Add(this._lblUpdateRate, 0, 1);
        this._tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
        this._tlpRight.Location = new System.Drawing.Point(340, 0);
        this._tlpRight.Margin = new System.Windows.Forms.Padding(0);
        this._tlpRight.Name = "_tlpRight";
        this._tlpRight.RowCount = 2;
        this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        this._tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        this._tlpRight.Size = new System.Drawing.Size(320, 48);
        this._tlpRight.TabIndex = 26;
        // 
        // _cbxUpdateRate
        // 
        this._cbxUpdateRate.BindingPropertyName = null;
        this._cbxUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
        this._cbxUpdateRate.Location = new System.Drawing.Point(73, 27);
        this._cbxUpdateRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        this._cbxUpdateRate.Name = "_cbxUpdateRate";
        this._cbxUpdateRate.Properties.AutoComplete = false;
        this._cbxUpdateRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this._cbxUpdateRate.SelectedValue = null;
        this._cbxUpdateRate.Size = new System.Drawing.Size(244, 20);
        this._cbxUpdateRate.TabIndex = 35;
        // 
        // _lblState
        // 
        this._lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this._lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this._lblState.Location = new System.Drawing.Point(3, 5);
        this._lblState.Name = "_lblState";
        this._lblState.Size = new System.Drawing.Size(30, 13);
        this._lblState.TabIndex = 21;
        this._lblState.Text = "State";
        // 
        // _edbState
        // 
        this._edbState.BindingPropertyName = null;
        this._edbState.Dock = System.Windows.Forms.DockStyle.Fill;
        this._edbState.Location = new System.Drawing.Point(73, 3);
        this._edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        this._edbState.Name = "_edbState";
        this._edbState.Properties.AutoComplete = false;
        this._edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this._edbState.SelectedValue = null;
        this._edbState.Size = new System.Drawing.Size(244, 20);
        this._edbState.TabIndex = 22;
        // 
        // _lblUpdateRate
        // 
        this._lblUpdateRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this._lblUpdateRate.Location = new System.Drawing.Point(3, 29);
        this._lblUpdateRate.Name = "_lblUpdateRate";
        this._lblUpdateRate.Size = new System.Drawing.Size(65, 13);
        this._lblUpdateRate.TabIndex = 33;
        this._lblUpdateRate.Text = "Update rate";
        // 
        // _lblDescription
        // 
        this._lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this._lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this._lblDescription.Location = new System.Drawing.Point(3, 3);
        this._lblDescription.Name = "_lblDescription";
        this._lblDescription.Size = new System.Drawing.Size(654, 18);
        this._lblDescription.TabIndex = 0;
        this._lblDescription.Text = "Description";
        // 
        // _txtDescription
        // 
        this._txtDescription.BindingPropertyName = null;
        this._txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this._txtDescription.EditValue = "";
        this._txtDescription.Location = new System.Drawing.Point(2, 27);
        this._txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        this._txtDescription.Name = "_txtDescription";
        this._txtDescription.Size = new System.Drawing.Size(655, 72);
        this._txtDescription.TabIndex = 1;
        // 
        // _tlpDescription
        // 
        this._tlpDescription.ColumnCount = 1;
        this._tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this._tlpDescription.Controls.Add(this._lblDescription, 0, 0);
        this._tlpDescription.Controls.Add(this._txtDescription, 0, 1);
        this._tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
        this._tlpDescription.Location = new System.Drawing.Point(10, 423);
        this._tlpDescription.Name = "_tlpDescription";
        this._tlpDescription.RowCount = 2;
        this._tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        this._tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this._tlpDescription.Size = new System.Drawing.Size(660, 100);
        this._tlpDescription.TabIndex = 19;
        // 
        // _lblPort
        // 
        this._lblPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this._lblPort.Location = new System.Drawing.Point(3, 29);
        this._lblPort.Name = "_lblPort";
        this._lblPort.Size = new System.Drawing.Size(24, 13);
        this._lblPort.TabIndex = 19;
        this._lblPort.Text = "Port";
        // 
        // _txtPort
        // 
        this._txtPort.BindingPropertyName = null;
        this._txtPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this._txtPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
        this._txtPort.Location = new System.Drawing.Point(39, 27);
        this._txtPort.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
        this._txtPort.Name = "_txtPort";
        this._txtPort.Properties.Mask.EditMask = "d";
        this._txtPort.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        this._txtPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
        this._txtPort.Size = new System.Drawing.Size(278, 20);
        this._txtPort.TabIndex = 25;
        // 
        // OpcUaServerPane
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this._splitterDescription);
        this.Controls.Add(this._tlpMain);
        this.Controls.Add(this._tlpDescription);
        this.Name = "OpcUaServerPane";
        this.Padding = new System.Windows.Forms.Padding(10);
        this.Size = new System.Drawing.Size(680, 533);
        this._tlpMain.ResumeLayout(false);
        this._tlpMain.PerformLayout();
        this._tlpLeft.ResumeLayout(false);
        this._tlpLeft.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).EndInit();
        this._tlpRight.ResumeLayout(false);
        this._tlpRight.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._cbxUpdateRate.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._edbState.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._txtDescription.Properties)).EndInit();
        this._tlpDescription.ResumeLayout(false);
        this._tlpDescription.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._txtPort.Properties)).EndInit();
        this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl _lblName;
    private DevExpress.XtraEditors.SplitterControl _splitterDescription;
    private System.Windows.Forms.TableLayoutPanel _tlpMain;
    private System.Windows.Forms.TableLayoutPanel _tlpLeft;
    private Controls.TextBox.LantariaTextBox _txtName;
    private System.Windows.Forms.TableLayoutPanel _tlpRight;
    private DevExpress.XtraEditors.LabelControl _lblState;
    private Controls.ComboBox.LantariaEnabledDisabledBox _edbState;
    private DevExpress.XtraEditors.LabelControl _lblDescription;
    private Controls.TextBox.LantariaMemoBox _txtDescription;
    private System.Windows.Forms.TableLayoutPanel _tlpDescription;
    private DevExpress.XtraEditors.LabelControl _lblUpdateRate;
    private Controls.ComboBox.LantariaComboBox _cbxUpdateRate;
    private DevExpress.XtraEditors.LabelControl _lblPort;
    /// <summary>
    /// Created with the components container, so Dispose(bool) releases it through
    /// components.Dispose().
    /// </summary>
    private LantariaSpinBox _txtPort;

    #endregion
}
