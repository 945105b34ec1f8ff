/*
 * Edits a one-second spectral data aggregation processing block through a WinForms pane whose
 * controls are built in InitializeComponent. BindParameters fetches the block with GetObject,
 * fills the channel setup with the dynamic processing blocks of the block's card, and binds the
 * user-ID fields to the enablable text box. UnbindParameters undoes the same bindings and the
 * event subscription. RegisterControls hands each editor to the ControlsManager with a binding
 * type and the roles allowed to use it. When another dynamic block is selected, three dependent
 * properties are pulsed.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
  #region Using directives
  using Common;
  using Common.Documents.ParameterPanes;
  using Common.ControlsManagement;

  using Lantaria.AccessRights;
  using Lantaria.Common.Configuration.Hardware;
  using Lantaria.Configuration.Xmc;
  using Lantaria.Controls;
  using Lantaria.Controls.Binding;

  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  #endregion

  /// <summary>
  /// Pane for processing block <see cref="XmcOneSecondSpectralDataAggregationProcessingBlock"/>.
  /// </summary>
  public class OneSecondSpectralDataAggregationProcessingBlockPane : ParameterBasePane
  {
    #region Construction and Destruction
    /// <summary>
    /// Initializes a new instance of the <see cref="OneSecondSpectralDataAggregationProcessingBlockPane"/> class.
    /// </summary>
    public OneSecondSpectralDataAggregationProcessingBlockPane()
    {
      InitializeComponent();
      // This must run after InitializeComponent, because the designer code sets this flag to true
      // and would otherwise overwrite it.
      this.m_inputSetupDynamicChannelSetup.IsIntegrationCountVisible = false;
    }
    #endregion // Construction and Destruction

    #region Methods
    /// <inheritdoc />
    protected override void BindParameters()
    {
      XmcOneSecondSpectralDataAggregationProcessingBlock processingBlock = this.GetObject<XmcOneSecondSpectralDataAggregationProcessingBlock>();

      // The choices offered are only the dynamic processing blocks of the same card as the edited
      // block. Filling them before Bind means the list is already present when the bound
      // DynamicProcessingBlock value is applied.
      IEnumerable<XmcDynamicProcessingBlock> dynamicProcessingBlocks = processingBlock.Card.GetProcessingBlocks<XmcDynamicProcessingBlock>();
      this.m_inputSetupDynamicChannelSetup.PopulateProcessingBlocks(dynamicProcessingBlocks);

      this.m_inputSetupDynamicChannelSetup.Bind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.DynamicProcessingBlock));
      // This subscription is removed again in UnbindParameters. Without that, every bind cycle
      // would add another handler, and each selection change would pulse the properties once per
      // cycle.
      this.m_inputSetupDynamicChannelSetup.SelectedProcessingBlockChanged += this.OnSelectedProcessingBlockChanged;

      base.BindParameters();
      // UseAutoUserId drives the enabled state of the ID box. AutoUserId feeds the text shown
      // while the box is disabled, and CustomUserId feeds the text shown while it is enabled.
      Binder.Bind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.UseAutoUserId), this.m_blockIdEnablableTextBox.EnabledBindableObj);
      Binder.Bind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.AutoUserId), this.m_blockIdEnablableTextBox.DisabledTextBindableObj, true);
      Binder.Bind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.CustomUserId), this.m_blockIdEnablableTextBox.EnabledTextBindableObj);
    }

    /// <inheritdoc />
    protected override void UnbindParameters()
    {
      // The base bindings are released first here, while BindParameters creates them only after
      // the channel setup is bound, so the two methods mirror each other.
      base.UnbindParameters();

      XmcOneSecondSpectralDataAggregationProcessingBlock processingBlock = this.GetObject<XmcOneSecondSpectralDataAggregationProcessingBlock>();

      // These three calls must use the same property and target pairs as the Bind calls, or a
      // binding would remain attached after the pane is unbound.
      Binder.Unbind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.UseAutoUserId), this.m_blockIdEnablableTextBox.EnabledBindableObj);
      Binder.Unbind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.AutoUserId), this.m_blockIdEnablableTextBox.DisabledTextBindableObj);
      Binder.Unbind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.CustomUserId), this.m_blockIdEnablableTextBox.EnabledTextBindableObj);

      this.m_inputSetupDynamicChannelSetup.Unbind(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.DynamicProcessingBlock));
      this.m_inputSetupDynamicChannelSetup.SelectedProcessingBlockChanged -= this.OnSelectedProcessingBlockChanged;
    }

    /// <inheritdoc />
    protected override void RegisterControls()
    {
      Type type = typeof(XmcOneSecondSpectralDataAggregationProcessingBlock);
      this.ControlsManager.RegisterControl(this.m_nameLantariaTextBox, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.Name), type, BindingType.ReadWrite, [LantariaAccessRightsDefinitions.LantariaRole.Admin]);
      this.ControlsManager.RegisterControl(this.m_descriptionRichTextBox, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.Description), type, BindingType.ReadWrite, [LantariaAccessRightsDefinitions.LantariaRole.Admin]);
      // The state box is the only control that lists the Any role alongside Admin; every other
      // registration here lists Admin alone.
      this.ControlsManager.RegisterControl(this.m_stateEnabledDisabledBox, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.IsDisabled), type, BindingType.ReadWrite, [LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Any]);
      // This registers as ReadOnly, while its contents are bound separately through Binder in
      // BindParameters.
      this.ControlsManager.RegisterControl(this.m_blockIdEnablableTextBox, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.CustomUserId), type, BindingType.ReadOnly, [LantariaAccessRightsDefinitions.LantariaRole.Admin]);
      
      // The channel setup registers its own inner controls, all keyed under the
      // DynamicProcessingBlock property name.
      this.m_inputSetupDynamicChannelSetup.RegisterControls(this.ControlsManager, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.DynamicProcessingBlock));
    }

    private void OnSelectedProcessingBlockChanged(object sender, EventArgs args)
    {
      // The block is fetched again here instead of being cached, so the handler always works on
      // the object currently returned by GetObject.
      XmcOneSecondSpectralDataAggregationProcessingBlock processingBlock = GetObject<XmcOneSecondSpectralDataAggregationProcessingBlock>();
      // Pulsing SamplingSettings, ElectricalPhysicalQuantity and PrincipalSpectrum lets anything
      // bound to them re-read their values after the selected dynamic block changes.
      Binder.Pulse(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.SamplingSettings));
      Binder.Pulse(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.ElectricalPhysicalQuantity));
      Binder.Pulse(processingBlock, nameof(XmcOneSecondSpectralDataAggregationProcessingBlock.PrincipalSpectrum));
    }
    #endregion // Methods

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Set to true to dispose resources.</param>
    protected override void Dispose(bool disposing)
    {
      // The components container is disposed only on an explicit dispose, and only if it was
      // created.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_inputSetupDynamicChannelSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup();
      this.m_leftTopTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_nameLantariaTextBox = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
      this.m_nameLabel = new System.Windows.Forms.Label();
      this.m_rightTopTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_blockIdLabel = new System.Windows.Forms.Label();
      this.m_blockIdEnablableTextBox = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
      this.m_stateEnabledDisabledBox = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
      this.m_stateLabel = new System.Windows.Forms.Label();
      this.m_bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_descriptionLabel = new System.Windows.Forms.Label();
      this.m_descriptionRichTextBox = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
      this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
      this.m_mainTableLayoutPanel.SuspendLayout();
      this.m_topTableLayoutPanel.SuspendLayout();
      this.m_leftTopTableLayoutPanel.SuspendLayout();
      this.m_rightTopTableLayoutPanel.SuspendLayout();
      this.m_bottomTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_mainTableLayoutPanel
      // 
      this.m_mainTableLayoutPanel.ColumnCount = 1;
      this.m_mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_mainTableLayoutPanel.Controls.Add(this.m_topTableLayoutPanel, 0, 0);
      this.m_mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.m_mainTableLayoutPanel.Name = "m_mainTableLayoutPanel";
      this.m_mainTableLayoutPanel.RowCount = 2;
      this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_mainTableLayoutPanel.Size = new System.Drawing.Size(507, 524);
      this.m_mainTableLayoutPanel.TabIndex = 0;
      // 
      // m_topTableLayoutPanel
      // 
      this.m_topTableLayoutPanel.AutoSize = true;
      this.m_topTableLayoutPanel.ColumnCount = 3;
      this.m_topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_topTableLayoutPanel.Controls.Add(this.m_inputSetupDynamicChannelSetup, 0, 2);
      this.m_topTableLayoutPanel.Controls.Add(this.m_leftTopTableLayoutPanel, 0, 0);
      this.m_topTableLayoutPanel.Controls.Add(this.m_rightTopTableLayoutPanel, 2, 0);
      this.m_topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_topTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.m_topTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.m_topTableLayoutPanel.Name = "m_topTableLayoutPanel";
      this.m_topTableLayoutPanel.RowCount = 3;
      this.m_topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_topTableLayoutPanel.Size = new System.Drawing.Size(507, 316);
      this.m_topTableLayoutPanel.TabIndex = 0;
      // 
      // m_inputSetupDynamicChannelSetup
      // 
      this.m_inputSetupDynamicChannelSetup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_inputSetupDynamicChannelSetup.IsIntegrationCountVisible = true;
      this.m_inputSetupDynamicChannelSetup.Location = new System.Drawing.Point(3, 73);
      this.m_inputSetupDynamicChannelSetup.Name = "m_inputSetupDynamicChannelSetup";
      this.m_inputSetupDynamicChannelSetup.Size = new System.Drawing.Size(237, 240);
      this.m_inputSetupDynamicChannelSetup.TabIndex = 2;
      this.m_inputSetupDynamicChannelSetup.Title = "DynamicChannelSetup_Title";
      // 
      // m_leftTopTableLayoutPanel
      // 
      this.m_leftTopTableLayoutPanel.AutoSize = true;
      this.m_leftTopTableLayoutPanel.ColumnCount = 2;
      this.m_leftTopTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_leftTopTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_leftTopTableLayoutPanel.Controls.Add(this.m_nameLantariaTextBox, 1, 0);
      this.m_leftTopTableLayoutPanel.Controls.Add(this.m_nameLabel, 0, 0);
      this.m_leftTopTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_leftTopTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.m_leftTopTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.m_leftTopTableLayoutPanel.Name = "m_leftTopTableLayoutPanel";
      this.m_leftTopTableLayoutPanel.RowCount = 2;
      this.m_leftTopTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_leftTopTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_leftTopTableLayoutPanel.Size = new System.Drawing.Size(243, 50);
      this.m_leftTopTableLayoutPanel.TabIndex = 0;
      // 
      // m_nameLantariaTextBox
      // 
      this.m_nameLantariaTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_nameLantariaTextBox.Enabled = true;
      this.m_nameLantariaTextBox.FieldReadOnly = false;
      this.m_nameLantariaTextBox.InformationMessage = "";
      this.m_nameLantariaTextBox.IsForwardNavigation = false;
      this.m_nameLantariaTextBox.Location = new System.Drawing.Point(46, 3);
      this.m_nameLantariaTextBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_nameLantariaTextBox.Name = "m_nameLantariaTextBox";
      this.m_nameLantariaTextBox.NavigationName = null;
      this.m_nameLantariaTextBox.ReadOnly = false;
      this.m_nameLantariaTextBox.ShowNavigation = false;
      this.m_nameLantariaTextBox.Size = new System.Drawing.Size(194, 20);
      this.m_nameLantariaTextBox.TabIndex = 3;
      this.m_nameLantariaTextBox.UseSystemPasswordChar = false;
      // 
      // m_nameLabel
      // 
      this.m_nameLabel.AutoSize = true;
      this.m_nameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_nameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_nameLabel.Location = new System.Drawing.Point(3, 0);
      this.m_nameLabel.Name = "m_nameLabel";
      this.m_nameLabel.Size = new System.Drawing.Size(38, 24);
      this.m_nameLabel.TabIndex = 2;
      this.m_nameLabel.Text = "Name";
      this.m_nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_rightTopTableLayoutPanel
      // 
      this.m_rightTopTableLayoutPanel.AutoSize = true;
      this.m_rightTopTableLayoutPanel.ColumnCount = 2;
      this.m_rightTopTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_rightTopTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_rightTopTableLayoutPanel.Controls.Add(this.m_blockIdLabel, 0, 1);
      this.m_rightTopTableLayoutPanel.Controls.Add(this.m_blockIdEnablableTextBox, 1, 1);
      this.m_rightTopTableLayoutPanel.Controls.Add(this.m_stateEnabledDisabledBox, 1, 0);
      this.m_rightTopTableLayoutPanel.Controls.Add(this.m_stateLabel, 0, 0);
      this.m_rightTopTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_rightTopTableLayoutPanel.Location = new System.Drawing.Point(263, 0);
      this.m_rightTopTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.m_rightTopTableLayoutPanel.Name = "m_rightTopTableLayoutPanel";
      this.m_rightTopTableLayoutPanel.RowCount = 2;
      this.m_rightTopTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_rightTopTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_rightTopTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_rightTopTableLayoutPanel.Size = new System.Drawing.Size(244, 50);
      this.m_rightTopTableLayoutPanel.TabIndex = 1;
      // 
      // m_blockIdLabel
      // 
      this.m_blockIdLabel.AutoSize = true;
      this.m_blockIdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_blockIdLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_blockIdLabel.Location = new System.Drawing.Point(3, 24);
      this.m_blockIdLabel.Name = "m_blockIdLabel";
      this.m_blockIdLabel.Size = new System.Drawing.Size(49, 26);
      this.m_blockIdLabel.TabIndex = 37;
      this.m_blockIdLabel.Text = "Block ID";
      this.m_blockIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_blockIdEnablableTextBox
      // 
      this.m_blockIdEnablableTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_blockIdEnablableTextBox.EnabledToolTip = "ID provided at form the application";
      this.m_blockIdEnablableTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_blockIdEnablableTextBox.Location = new System.Drawing.Point(58, 27);
      this.m_blockIdEnablableTextBox.Name = "m_blockIdEnablableTextBox";
      this.m_blockIdEnablableTextBox.Size = new System.Drawing.Size(183, 20);
      this.m_blockIdEnablableTextBox.TabIndex = 36;
      // 
      // m_stateEnabledDisabledBox
      // 
      this.m_stateEnabledDisabledBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_stateEnabledDisabledBox.Location = new System.Drawing.Point(57, 3);
      this.m_stateEnabledDisabledBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_stateEnabledDisabledBox.Name = "m_stateEnabledDisabledBox";
      this.m_stateEnabledDisabledBox.Size = new System.Drawing.Size(184, 20);
      this.m_stateEnabledDisabledBox.TabIndex = 35;
      this.m_stateEnabledDisabledBox.Value = false;
      // 
      // m_stateLabel
      // 
      this.m_stateLabel.AutoSize = true;
      this.m_stateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_stateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_stateLabel.Location = new System.Drawing.Point(3, 0);
      this.m_stateLabel.Name = "m_stateLabel";
      this.m_stateLabel.Size = new System.Drawing.Size(49, 24);
      this.m_stateLabel.TabIndex = 34;
      this.m_stateLabel.Text = "State";
      this.m_stateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_bottomTableLayoutPanel
      // 
      this.m_bottomTableLayoutPanel.ColumnCount = 1;
      this.m_bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_bottomTableLayoutPanel.Controls.Add(this.m_descriptionLabel, 0, 0);
      this.m_bottomTableLayoutPanel.Controls.Add(this.m_descriptionRichTextBox, 0, 1);
      this.m_bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 394);
      this.m_bottomTableLayoutPanel.Name = "m_bottomTableLayoutPanel";
      this.m_bottomTableLayoutPanel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
      this.m_bottomTableLayoutPanel.RowCount = 2;
      this.m_bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_bottomTableLayoutPanel.Size = new System.Drawing.Size(507, 130);
      this.m_bottomTableLayoutPanel.TabIndex = 10;
      // 
      // m_descriptionLabel
      // 
      this.m_descriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
      this.m_descriptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_descriptionLabel.Location = new System.Drawing.Point(10, 0);
      this.m_descriptionLabel.Margin = new System.Windows.Forms.Padding(0);
      this.m_descriptionLabel.Name = "m_descriptionLabel";
      this.m_descriptionLabel.Size = new System.Drawing.Size(72, 20);
      this.m_descriptionLabel.TabIndex = 3;
      this.m_descriptionLabel.Text = "Description";
      this.m_descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_descriptionRichTextBox
      // 
      this.m_descriptionRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_descriptionRichTextBox.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Yellow;
      this.m_descriptionRichTextBox.IsCut = false;
      this.m_descriptionRichTextBox.Location = new System.Drawing.Point(13, 23);
      this.m_descriptionRichTextBox.Name = "m_descriptionRichTextBox";
      this.m_descriptionRichTextBox.SelectionNumbered = false;
      this.m_descriptionRichTextBox.Size = new System.Drawing.Size(481, 94);
      this.m_descriptionRichTextBox.TabIndex = 2;
      this.m_descriptionRichTextBox.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
      this.m_descriptionRichTextBox.Value = "";
      // 
      // m_splitter
      // 
      this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_splitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.m_splitter.Location = new System.Drawing.Point(0, 384);
      this.m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
      this.m_splitter.Name = "m_splitter";
      this.m_splitter.Size = new System.Drawing.Size(507, 10);
      this.m_splitter.TabIndex = 11;
      this.m_splitter.TabStop = false;
      // 
      // OneSecondSpectralDataAggregationProcessingBlockPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_splitter);
      this.Controls.Add(this.m_bottomTableLayoutPanel);
      this.Controls.Add(this.m_mainTableLayoutPanel);
      this.Name = "OneSecondSpectralDataAggregationProcessingBlockPane";
      this.Size = new System.Drawing.Size(507, 524);
      this.m_mainTableLayoutPanel.ResumeLayout(false);
      this.m_mainTableLayoutPanel.PerformLayout();
      this.m_topTableLayoutPanel.ResumeLayout(false);
      this.m_topTableLayoutPanel.PerformLayout();
      this.m_leftTopTableLayoutPanel.ResumeLayout(false);
      this.m_leftTopTableLayoutPanel.PerformLayout();
      this.m_rightTopTableLayoutPanel.ResumeLayout(false);
      this.m_rightTopTableLayoutPanel.PerformLayout();
      this.m_bottomTableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion // Component Designer generated code

    #region Fields

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel m_mainTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel m_topTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel m_leftTopTableLayoutPanel;
    private System.Windows.Forms.Label m_nameLabel;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_nameLantariaTextBox;
    private System.Windows.Forms.TableLayoutPanel m_rightTopTableLayoutPanel;
    private System.Windows.Forms.Label m_blockIdLabel;
    private ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox m_blockIdEnablableTextBox;
    private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_stateEnabledDisabledBox;
    private System.Windows.Forms.Label m_stateLabel;
    /// <summary>
    /// The channel setup is shared by the constructor, BindParameters, UnbindParameters,
    /// RegisterControls and the selection handler.
    /// </summary>
    private ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDynamicChannelSetup m_inputSetupDynamicChannelSetup;
    private System.Windows.Forms.TableLayoutPanel m_bottomTableLayoutPanel;
    private System.Windows.Forms.Label m_descriptionLabel;
    private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_descriptionRichTextBox;
    private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
    #endregion
  }
}
