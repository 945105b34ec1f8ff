namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;

using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls;

partial class TachoProcessingBlockPane
{
   #region Constructor and Destructor

   /// <summary>
   /// Clean any resources being used.
   /// </summary>
   /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
   protected override void Dispose(bool disposing)
   {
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
   // ReSharper disable once RedundantNameQualifier
   private void InitializeComponent()
   {
      var resources = new ComponentResourceManager(
         typeof(
            TachoProcessingBlockPane));
      this.m_pnlBottom = new NUIPanel();
      this.m_tableDescription = new TableLayoutPanel();
      this.m_lblDesc = new Label();
      this.m_txtDescription = new LantariaRichTextBox();
      this.nSplitter1 = new NSplitter();
      this.m_pnlMain = new NUIPanel();
      this.m_tlpMain = new TableLayoutPanel();
      this.m_tlpLeft = new TableLayoutPanel();
      this.m_cbxTachoInputChannel = new LantariaComboBox();
      this.m_txtMinimumTrackedSpeed = new LantariaPhysicalValueBox();
      this.m_lblName = new Label();
      this.m_lblTachoInputChannel = new Label();
      this.m_lblMinTrackedSpeed = new Label();
      this.m_lblDetectionEdge = new Label();
      this.m_cbxEdgeOfDetection = new LantariaComboBox();
      this.m_txtName = new LantariaTextBox();
      this.m_labelControlHelp = new DevExpress.XtraEditors.LabelControl();
      this.m_sensorOkCheckSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcSensorOkCheckSetup();
      this.m_tlpRight = new TableLayoutPanel();
      this.m_lblId = new Label();
      this.m_txtBlockId = new LantariaEnablableTextBox();
      this.m_lblState = new Label();
      this.m_edbState = new LantariaEnabledDisabledBox();
      this.m_txtPulsesPerRev = new LantariaNumericTextBox();
      this.m_cbxPhaseTachoProcessingBlockReference = new LantariaComboBox();
      this.m_lblPhaseRef = new Label();
      this.m_lblPulsePerRev = new Label();
      this.m_inputChannelWatcher = new BindingWatcher();
      this.m_pnlBottom.SuspendLayout();
      this.m_tableDescription.SuspendLayout();
      this.m_pnlMain.SuspendLayout();
      this.m_tlpMain.SuspendLayout();
      this.m_tlpLeft.SuspendLayout();
      this.m_tlpRight.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_pnlBottom
      // 
      this.m_pnlBottom.Border.Style = Nevron.UI.BorderStyle3D.Lowered;
      this.m_pnlBottom.Controls.Add(this.m_tableDescription);
      resources.ApplyResources(this.m_pnlBottom, "m_pnlBottom");
      this.m_pnlBottom.Name = "m_pnlBottom";
      // 
      // m_tableDescription
      // 
      resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
      this.m_tableDescription.Controls.Add(this.m_lblDesc, 0, 0);
      this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
      this.m_tableDescription.Name = "m_tableDescription";
      // 
      // m_lblDesc
      // 
      resources.ApplyResources(this.m_lblDesc, "m_lblDesc");
      this.m_lblDesc.Name = "m_lblDesc";
      // 
      // m_txtDescription
      // 
      resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
      this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
      this.m_txtDescription.IsCut = false;
      this.m_txtDescription.Name = "m_txtDescription";
      this.m_txtDescription.SelectionNumbered = false;
      this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
      this.m_txtDescription.Value = "";
      // 
      // nSplitter1
      // 
      resources.ApplyResources(this.nSplitter1, "nSplitter1");
      this.nSplitter1.Name = "nSplitter1";
      this.nSplitter1.TabStop = false;
      // 
      // m_pnlMain
      // 
      this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Lowered;
      this.m_pnlMain.Controls.Add(this.m_tlpMain);
      resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
      this.m_pnlMain.Name = "m_pnlMain";
      // 
      // m_tlpMain
      // 
      resources.ApplyResources(this.m_tlpMain, "m_tlpMain");
      this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
      this.m_tlpMain.Controls.Add(this.m_sensorOkCheckSetup, 0, 2);
      this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
      this.m_tlpMain.Name = "m_tlpMain";
      // 
      // m_tlpLeft
      // 
      resources.ApplyResources(this.m_tlpLeft, "m_tlpLeft");
      this.m_tlpLeft.Controls.Add(this.m_cbxTachoInputChannel, 1, 1);
      this.m_tlpLeft.Controls.Add(this.m_txtMinimumTrackedSpeed, 1, 4);
      this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
      this.m_tlpLeft.Controls.Add(this.m_lblTachoInputChannel, 0, 1);
      this.m_tlpLeft.Controls.Add(this.m_lblMinTrackedSpeed, 0, 4);
      this.m_tlpLeft.Controls.Add(this.m_lblDetectionEdge, 0, 3);
      this.m_tlpLeft.Controls.Add(this.m_cbxEdgeOfDetection, 1, 3);
      this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
      this.m_tlpLeft.Controls.Add(this.m_labelControlHelp, 2, 4);
      this.m_tlpLeft.Name = "m_tlpLeft";
      // 
      // m_cbxTachoInputChannel
      // 
      resources.ApplyResources(this.m_cbxTachoInputChannel, "m_cbxTachoInputChannel");
      this.m_tlpLeft.SetColumnSpan(this.m_cbxTachoInputChannel, 2);
      this.m_cbxTachoInputChannel.DropDownWidth = 0;
      this.m_cbxTachoInputChannel.Editable = false;
      this.m_cbxTachoInputChannel.FieldReadOnly = false;
      this.m_cbxTachoInputChannel.ImageList = null;
      this.m_cbxTachoInputChannel.Name = "m_cbxTachoInputChannel";
      this.m_cbxTachoInputChannel.SelectedIndex = -1;
      this.m_cbxTachoInputChannel.SelectedItem = null;
      this.m_cbxTachoInputChannel.SelectedValue = null;
      this.m_cbxTachoInputChannel.Sorted = false;
      this.m_cbxTachoInputChannel.UseAutoDropDownWidth = true;
      this.m_cbxTachoInputChannel.UseAutoFill = true;
      // 
      // m_txtMinimumTrackedSpeed
      // 
      resources.ApplyResources(this.m_txtMinimumTrackedSpeed, "m_txtMinimumTrackedSpeed");
      this.m_txtMinimumTrackedSpeed.Name = "m_txtMinimumTrackedSpeed";
      this.m_txtMinimumTrackedSpeed.PhysicalQuantity = null;
      this.m_txtMinimumTrackedSpeed.ReadOnly = false;
         
      //
      // m_lblName
      //
      resources.ApplyResources(this.m_lblName, "m_lblName");
      this.m_lblName.Name = "m_lblName";
      //
      // m_lblTachoInputChannel
      //
      resources.ApplyResources(this.m_lblTachoInputChannel, "m_lblTachoInputChannel");
      this.m_lblTachoInputChannel.Name = "m_lblTachoInputChannel";
      //
      // m_lblMinTrackedSpeed
      //
      resources.ApplyResources(this.m_lblMinTrackedSpeed, "m_lblMinTrackedSpeed");
      this.m_lblMinTrackedSpeed.Name = "m_lblMinTrackedSpeed";
      // 
      // m_lblDetectionEdge
      // 
      resources.ApplyResources(this.m_lblDetectionEdge, "m_lblDetectionEdge");
      this.m_lblDetectionEdge.Name = "m_lblDetectionEdge";
      // 
      // m_cbxEdgeOfDetection
      // 
      this.m_tlpLeft.SetColumnSpan(this.m_cbxEdgeOfDetection, 2);
      resources.ApplyResources(this.m_cbxEdgeOfDetection, "m_cbxEdgeOfDetection");
      this.m_cbxEdgeOfDetection.DropDownWidth = 0;
      this.m_cbxEdgeOfDetection.Editable = false;
      this.m_cbxEdgeOfDetection.FieldReadOnly = false;
      this.m_cbxEdgeOfDetection.ImageList = null;
      this.m_cbxEdgeOfDetection.Name = "m_cbxEdgeOfDetection";
      this.m_cbxEdgeOfDetection.SelectedIndex = -1;
      this.m_cbxEdgeOfDetection.SelectedItem = null;
      this.m_cbxEdgeOfDetection.SelectedValue = null;
      this.m_cbxEdgeOfDetection.Sorted = false;
      this.m_cbxEdgeOfDetection.UseAutoDropDownWidth = true;
      this.m_cbxEdgeOfDetection.UseAutoFill = true;
      // 
      // m_txtName
      // 
      this.m_tlpLeft.SetColumnSpan(this.m_txtName, 2);
      resources.ApplyResources(this.m_txtName, "m_txtName");
      this.m_txtName.FieldReadOnly = false;
      this.m_txtName.InformationMessage = "";
      this.m_txtName.IsForwardNavigation = false;
      this.m_txtName.Name = "m_txtName";
      this.m_txtName.NavigationName = null;
      this.m_txtName.ReadOnly = false;
      this.m_txtName.ShowNavigation = false;
      this.m_txtName.UseSystemPasswordChar = false;
      //
      // m_labelControlHelp
      //
      resources.ApplyResources(this.m_labelControlHelp, "m_labelControlHelp");
      this.m_labelControlHelp.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.img_help;
      this.m_labelControlHelp.Name = "m_labelControlHelp";
      this.m_labelControlHelp.ToolTip = ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.TachoMinimumTrackedSpeed_Tooltip;
      // 
      // m_sensorOkCheckSetup
      // 
      this.m_tlpMain.SetColumnSpan(this.m_sensorOkCheckSetup, 3);
      resources.ApplyResources(this.m_sensorOkCheckSetup, "m_sensorOkCheckSetup");
      this.m_sensorOkCheckSetup.Name = "m_sensorOkCheckSetup";
      // 
      // m_tlpRight
      // 
      resources.ApplyResources(this.m_tlpRight, "m_tlpRight");
      this.m_tlpRight.Controls.Add(this.m_lblId, 0, 1);
      this.m_tlpRight.Controls.Add(this.m_txtBlockId, 1, 1);
      this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
      this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
      this.m_tlpRight.Controls.Add(this.m_txtPulsesPerRev, 1, 3);
      this.m_tlpRight.Controls.Add(this.m_cbxPhaseTachoProcessingBlockReference, 1, 4);
      this.m_tlpRight.Controls.Add(this.m_lblPhaseRef, 0, 4);
      this.m_tlpRight.Controls.Add(this.m_lblPulsePerRev, 0, 3);
      this.m_tlpRight.Name = "m_tlpRight";
      // 
      // m_lblId
      // 
      resources.ApplyResources(this.m_lblId, "m_lblId");
      this.m_lblId.Name = "m_lblId";
      // 
      // m_txtBlockId
      // 
      resources.ApplyResources(this.m_txtBlockId, "m_txtBlockId");
      this.m_txtBlockId.EnabledToolTip = "Cannot update ID if spot tachometer";
      this.m_txtBlockId.Name = "m_txtBlockId";
      // 
      // m_lblState
      // 
      resources.ApplyResources(this.m_lblState, "m_lblState");
      this.m_lblState.Name = "m_lblState";
      // 
      // m_edbState
      // 
      resources.ApplyResources(this.m_edbState, "m_edbState");
      this.m_edbState.Name = "m_edbState";
      this.m_edbState.Value = false;
      // 
      // m_txtPulsesPerRev
      // 
      resources.ApplyResources(this.m_txtPulsesPerRev, "m_txtPulsesPerRev");
      this.m_txtPulsesPerRev.FieldReadOnly = false;
      this.m_txtPulsesPerRev.InformationMessage = "";
      this.m_txtPulsesPerRev.IsForwardNavigation = false;
      this.m_txtPulsesPerRev.Max = 3.4028234663852886E+38D;
      this.m_txtPulsesPerRev.Min = -3.4028234663852886E+38D;
      this.m_txtPulsesPerRev.Name = "m_txtPulsesPerRev";
      this.m_txtPulsesPerRev.NavigationName = null;
      this.m_txtPulsesPerRev.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
      this.m_txtPulsesPerRev.ReadOnly = false;
      this.m_txtPulsesPerRev.ShowNavigation = false;
      this.m_txtPulsesPerRev.UseSystemPasswordChar = false;
      // 
      // m_cbxPhaseTachoProcessingBlockReference
      // 
      resources.ApplyResources(this.m_cbxPhaseTachoProcessingBlockReference, "m_cbxPhaseTachoProcessingBlockReference");
      this.m_cbxPhaseTachoProcessingBlockReference.DropDownWidth = 0;
      this.m_cbxPhaseTachoProcessingBlockReference.Editable = false;
      this.m_cbxPhaseTachoProcessingBlockReference.FieldReadOnly = false;
      this.m_cbxPhaseTachoProcessingBlockReference.ImageList = null;
      this.m_cbxPhaseTachoProcessingBlockReference.Name = "m_cbxPhaseTachoProcessingBlockReference";
      this.m_cbxPhaseTachoProcessingBlockReference.SelectedIndex = -1;
      this.m_cbxPhaseTachoProcessingBlockReference.SelectedItem = null;
      this.m_cbxPhaseTachoProcessingBlockReference.SelectedValue = null;
      this.m_cbxPhaseTachoProcessingBlockReference.Sorted = false;
      this.m_cbxPhaseTachoProcessingBlockReference.UseAutoDropDownWidth = true;
      this.m_cbxPhaseTachoProcessingBlockReference.UseAutoFill = true;
      // 
      // m_lblPhaseRef
      // 
      resources.ApplyResources(this.m_lblPhaseRef, "m_lblPhaseRef");
      this.m_lblPhaseRef.Name = "m_lblPhaseRef";
      // 
      // m_lblPulsePerRev
      // 
      resources.ApplyResources(this.m_lblPulsePerRev, "m_lblPulsePerRev");
      this.m_lblPulsePerRev.Name = "m_lblPulsePerRev";
      // 
      // m_inputChannelWatcher
      // 
      this.m_inputChannelWatcher.ValueChanged += this.OnInputChannelChanged;
      // 
      // TachoProcessingBlockPane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.m_pnlMain);
      this.Controls.Add(this.nSplitter1);
      this.Controls.Add(this.m_pnlBottom);
      this.MinimumSize = new Size(661, 431);
      this.Name = "TachoProcessingBlockPane";
      this.m_pnlBottom.ResumeLayout(false);
      this.m_tableDescription.ResumeLayout(false);
      this.m_tableDescription.PerformLayout();
      this.m_pnlMain.ResumeLayout(false);
      this.m_tlpMain.ResumeLayout(false);
      this.m_tlpLeft.ResumeLayout(false);
      this.m_tlpLeft.PerformLayout();
      this.m_tlpRight.ResumeLayout(false);
      this.m_tlpRight.PerformLayout();
      this.ResumeLayout(false);
   }

   #endregion

   #region Fields

   private IContainer components;
   private NUIPanel m_pnlBottom;
   private NSplitter nSplitter1;
   private NUIPanel m_pnlMain;
   private TableLayoutPanel m_tlpMain;
   private LantariaComboBox m_cbxPhaseTachoProcessingBlockReference;
   private Label m_lblPhaseRef;
   private Label m_lblMinTrackedSpeed;
   private Label m_lblName;
   private Label m_lblDetectionEdge;
   private LantariaTextBox m_txtName;
   private LantariaComboBox m_cbxEdgeOfDetection;
   private Label m_lblPulsePerRev;
   private LantariaNumericTextBox m_txtPulsesPerRev;
   private TableLayoutPanel m_tableDescription;
   private LantariaRichTextBox m_txtDescription;
   private LantariaEnabledDisabledBox m_edbState;
   private Label m_lblState;
   private ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcSensorOkCheckSetup m_sensorOkCheckSetup;
   private BindingWatcher m_inputChannelWatcher;
   private Label m_lblTachoInputChannel;
   private TableLayoutPanel m_tlpRight;
   private TableLayoutPanel m_tlpLeft;
   private LantariaComboBox m_cbxTachoInputChannel;
   private LantariaPhysicalValueBox m_txtMinimumTrackedSpeed;
   private Label m_lblDesc;
   private Label m_lblId;
   private LantariaEnablableTextBox m_txtBlockId;
   private DevExpress.XtraEditors.LabelControl m_labelControlHelp;
   #endregion
}
