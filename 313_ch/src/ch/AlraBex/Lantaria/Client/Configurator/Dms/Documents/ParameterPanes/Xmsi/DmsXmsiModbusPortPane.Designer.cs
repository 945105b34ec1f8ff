namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
   partial class DmsXmsiModbusPortPane
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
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

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmsXmsiModbusPortPane));
         this.m_tableLayoutPanelPane = new System.Windows.Forms.TableLayoutPanel();
         this.m_groupControlSettings = new DevExpress.XtraEditors.GroupControl();
         this.m_tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
         this.m_tableLayoutPanelSettingsParameters = new System.Windows.Forms.TableLayoutPanel();
         this.m_labelControlOutputInterface = new DevExpress.XtraEditors.LabelControl();
         this.m_tableLayoutPanelSettingsInterface = new System.Windows.Forms.TableLayoutPanel();
         this.m_checkEditSerial = new DevExpress.XtraEditors.CheckEdit();
         this.m_checkEditEthernet = new DevExpress.XtraEditors.CheckEdit();
         this.m_lantariaLinkLabelOutputInterface = new ch.AlraBex.Lantaria.Client.Configurator.Controls.Label.LantariaLinkLabel();
         this.m_tableLayoutPanelSettingsUnits = new System.Windows.Forms.TableLayoutPanel();
         this.m_labelControlPhaseQualifier = new DevExpress.XtraEditors.LabelControl();
         this.m_simpleButtonDefaultUnits = new DevExpress.XtraEditors.SimpleButton();
         this.m_imageComboBoxEditPhaseQualifier = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_modbusPublishedMeasurementsControl = new ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.ModbusPublishedMeasurementsControl();
         this.m_tableLayoutPanelPane.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_groupControlSettings)).BeginInit();
         this.m_groupControlSettings.SuspendLayout();
         this.m_tableLayoutPanelSettings.SuspendLayout();
         this.m_tableLayoutPanelSettingsParameters.SuspendLayout();
         this.m_tableLayoutPanelSettingsInterface.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_checkEditSerial.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEthernet.Properties)).BeginInit();
         this.m_tableLayoutPanelSettingsUnits.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditPhaseQualifier.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // m_tableLayoutPanelPane
         // 
         resources.ApplyResources(this.m_tableLayoutPanelPane, "m_tableLayoutPanelPane");
         this.m_tableLayoutPanelPane.Controls.Add(this.m_groupControlSettings, 0, 0);
         this.m_tableLayoutPanelPane.Controls.Add(this.m_modbusPublishedMeasurementsControl, 0, 2);
         this.m_tableLayoutPanelPane.Name = "m_tableLayoutPanelPane";
         // 
         // m_groupControlSettings
         // 
         resources.ApplyResources(this.m_groupControlSettings, "m_groupControlSettings");
         this.m_groupControlSettings.Controls.Add(this.m_tableLayoutPanelSettings);
         this.m_groupControlSettings.Name = "m_groupControlSettings";
         // 
         // m_tableLayoutPanelSettings
         // 
         resources.ApplyResources(this.m_tableLayoutPanelSettings, "m_tableLayoutPanelSettings");
         this.m_tableLayoutPanelSettings.Controls.Add(this.m_tableLayoutPanelSettingsParameters, 0, 0);
         this.m_tableLayoutPanelSettings.Controls.Add(this.m_tableLayoutPanelSettingsUnits, 0, 1);
         this.m_tableLayoutPanelSettings.Name = "m_tableLayoutPanelSettings";
         // 
         // m_tableLayoutPanelSettingsParameters
         // 
         resources.ApplyResources(this.m_tableLayoutPanelSettingsParameters, "m_tableLayoutPanelSettingsParameters");
         this.m_tableLayoutPanelSettingsParameters.Controls.Add(this.m_labelControlOutputInterface, 0, 0);
         this.m_tableLayoutPanelSettingsParameters.Controls.Add(this.m_tableLayoutPanelSettingsInterface, 1, 0);
         this.m_tableLayoutPanelSettingsParameters.Name = "m_tableLayoutPanelSettingsParameters";
         // 
         // m_labelControlOutputInterface
         // 
         resources.ApplyResources(this.m_labelControlOutputInterface, "m_labelControlOutputInterface");
         this.m_labelControlOutputInterface.Name = "m_labelControlOutputInterface";
         // 
         // m_tableLayoutPanelSettingsInterface
         // 
         resources.ApplyResources(this.m_tableLayoutPanelSettingsInterface, "m_tableLayoutPanelSettingsInterface");
         this.m_tableLayoutPanelSettingsInterface.Controls.Add(this.m_checkEditSerial, 1, 0);
         this.m_tableLayoutPanelSettingsInterface.Controls.Add(this.m_checkEditEthernet, 0, 0);
         this.m_tableLayoutPanelSettingsInterface.Controls.Add(this.m_lantariaLinkLabelOutputInterface, 2, 0);
         this.m_tableLayoutPanelSettingsInterface.Name = "m_tableLayoutPanelSettingsInterface";
         // 
         // m_checkEditSerial
         // 
         resources.ApplyResources(this.m_checkEditSerial, "m_checkEditSerial");
         this.m_checkEditSerial.AutoSizeInLayoutControl = true;
         this.m_checkEditSerial.Name = "m_checkEditSerial";
         this.m_checkEditSerial.Properties.Caption = resources.GetString("m_checkEditSerial.Properties.Caption");
         this.m_checkEditSerial.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
         this.m_checkEditSerial.Properties.RadioGroupIndex = 2;
         this.m_checkEditSerial.TabStop = false;
         this.m_checkEditSerial.CheckedChanged += new System.EventHandler(this.OnCheckEditInterfaceCheckedChanged);
         // 
         // m_checkEditEthernet
         // 
         resources.ApplyResources(this.m_checkEditEthernet, "m_checkEditEthernet");
         this.m_checkEditEthernet.AutoSizeInLayoutControl = true;
         this.m_checkEditEthernet.Name = "m_checkEditEthernet";
         this.m_checkEditEthernet.Properties.Caption = resources.GetString("m_checkEditEthernet.Properties.Caption");
         this.m_checkEditEthernet.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
         this.m_checkEditEthernet.Properties.RadioGroupIndex = 2;
         this.m_checkEditEthernet.CheckedChanged += new System.EventHandler(this.OnCheckEditInterfaceCheckedChanged);
         // 
         // m_lantariaLinkLabelOutputInterface
         // 
         resources.ApplyResources(this.m_lantariaLinkLabelOutputInterface, "m_lantariaLinkLabelOutputInterface");
         this.m_lantariaLinkLabelOutputInterface.Appearance.Font = (System.Drawing.Font)resources.GetObject("m_lantariaLinkLabelOutputInterface.Appearance.Font");
         this.m_lantariaLinkLabelOutputInterface.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("m_lantariaLinkLabelOutputInterface.Appearance.ForeColor");
         this.m_lantariaLinkLabelOutputInterface.Cursor = System.Windows.Forms.Cursors.Default;
         this.m_lantariaLinkLabelOutputInterface.Name = "m_lantariaLinkLabelOutputInterface";
         this.m_lantariaLinkLabelOutputInterface.Click += new System.EventHandler(this.OnLantariaLinkLabelOutputInterfaceClick);
         // 
         // m_tableLayoutPanelSettingsUnits
         // 
         resources.ApplyResources(this.m_tableLayoutPanelSettingsUnits, "m_tableLayoutPanelSettingsUnits");
         this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_labelControlPhaseQualifier, 2, 0);
         this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_simpleButtonDefaultUnits, 0, 0);
         this.m_tableLayoutPanelSettingsUnits.Controls.Add(this.m_imageComboBoxEditPhaseQualifier, 3, 0);
         this.m_tableLayoutPanelSettingsUnits.Name = "m_tableLayoutPanelSettingsUnits";
         // 
         // m_labelControlPhaseQualifier
         // 
         resources.ApplyResources(this.m_labelControlPhaseQualifier, "m_labelControlPhaseQualifier");
         this.m_labelControlPhaseQualifier.Name = "m_labelControlPhaseQualifier";
         // 
         // m_simpleButtonDefaultUnits
         // 
         resources.ApplyResources(this.m_simpleButtonDefaultUnits, "m_simpleButtonDefaultUnits");
         this.m_simpleButtonDefaultUnits.Name = "m_simpleButtonDefaultUnits";
         this.m_simpleButtonDefaultUnits.Click += new System.EventHandler(this.OnSimpleButtonDefaultUnitsClick);
         // 
         // m_imageComboBoxEditPhaseQualifier
         // 
         resources.ApplyResources(this.m_imageComboBoxEditPhaseQualifier, "m_imageComboBoxEditPhaseQualifier");
         this.m_imageComboBoxEditPhaseQualifier.Name = "m_imageComboBoxEditPhaseQualifier";
         this.m_imageComboBoxEditPhaseQualifier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
             new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("m_imageComboBoxEditPhaseQualifier.Properties.Buttons")) });
         this.m_imageComboBoxEditPhaseQualifier.SelectedIndexChanged += new System.EventHandler(this.OnImageComboBoxEditPhaseQualifierSelectedIndexChanged);
         // 
         // m_modbusPublishedMeasurementsControl
         // 
         resources.ApplyResources(this.m_modbusPublishedMeasurementsControl, "m_modbusPublishedMeasurementsControl");
         this.m_modbusPublishedMeasurementsControl.Name = "m_modbusPublishedMeasurementsControl";
         // 
         // DmsXmsiModbusPortPane
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_tableLayoutPanelPane);
         this.Name = "DmsXmsiModbusPortPane";
         this.m_tableLayoutPanelPane.ResumeLayout(false);
         this.m_tableLayoutPanelPane.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_groupControlSettings)).EndInit();
         this.m_groupControlSettings.ResumeLayout(false);
         this.m_groupControlSettings.PerformLayout();
         this.m_tableLayoutPanelSettings.ResumeLayout(false);
         this.m_tableLayoutPanelSettings.PerformLayout();
         this.m_tableLayoutPanelSettingsParameters.ResumeLayout(false);
         this.m_tableLayoutPanelSettingsParameters.PerformLayout();
         this.m_tableLayoutPanelSettingsInterface.ResumeLayout(false);
         this.m_tableLayoutPanelSettingsInterface.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_checkEditSerial.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_checkEditEthernet.Properties)).EndInit();
         this.m_tableLayoutPanelSettingsUnits.ResumeLayout(false);
         this.m_tableLayoutPanelSettingsUnits.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditPhaseQualifier.Properties)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPane;
      private DevExpress.XtraEditors.GroupControl m_groupControlSettings;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettings;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettingsInterface;
      private DevExpress.XtraEditors.CheckEdit m_checkEditSerial;
      private DevExpress.XtraEditors.CheckEdit m_checkEditEthernet;
      private ch.AlraBex.Lantaria.Client.Configurator.Controls.Label.LantariaLinkLabel m_lantariaLinkLabelOutputInterface;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettingsUnits;
      private DevExpress.XtraEditors.LabelControl m_labelControlPhaseQualifier;
      private DevExpress.XtraEditors.SimpleButton m_simpleButtonDefaultUnits;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditPhaseQualifier;
      private DevExpress.XtraEditors.LabelControl m_labelControlOutputInterface;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSettingsParameters;
      private ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.ModbusPublishedMeasurementsControl m_modbusPublishedMeasurementsControl;
   }
}
