using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.Label;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LantariaSpinBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.ParameterPanes
{
   partial class ConfigurationPane
   {
      public ConfigurationPane()
      {
         InitializeComponent();
      }

      void InitializeComponent()
      {
         components = new Container();
         m_tableLayoutPanelPane = new TableLayoutPanel();
         m_groupControlSettings = new GroupControl();
         m_tableLayoutPanelSettings = new TableLayoutPanel();
         m_tableLayoutPanelSettingsServer = new TableLayoutPanel();
         m_labelControlServer = new LabelControl();
         m_buttonEditServer = new ButtonEdit();
         m_tableLayoutPanelSettingsInterface = new TableLayoutPanel();
         m_labelControlOutputInterface = new LabelControl();
         m_checkEditEthernet = new CheckEdit();
         m_checkEditSerial = new CheckEdit();
         m_lantariaLinkLabelOutputInterface = new LantariaLinkLabel();
         m_tableLayoutPanelSettingsSlaveId = new TableLayoutPanel();
         m_labelControlSlaveId = new LabelControl();
         m_lantariaSpinBoxSlaveId = new LantariaSpinBox();
         m_tableLayoutPanelSettingsParameters = new TableLayoutPanel();
         m_tableLayoutPanelSettingsUpdateRate = new TableLayoutPanel();
         m_labelControlUpdateRate = new LabelControl();
         m_durationControlUpdateRate = new DurationControl();
         m_tableLayoutPanelSettingsDataValidity = new TableLayoutPanel();
         m_labelControlDataValidity = new LabelControl();
         m_durationControlDataValidity = new DurationControl();
         m_labelControlDataValidityHelp = new LabelControl();
         m_tableLayoutPanelSettingsUnits = new TableLayoutPanel();
         m_labelControlPhaseQualifier = new LabelControl();
         m_imageComboBoxEditPhaseQualifier = new ImageComboBoxEdit();
         m_simpleButtonDefaultUnits = new SimpleButton();
         m_modbusPublishedMeasurementsControl = new ModbusPublishedMeasurementsControl();
         m_tableLayoutPanelPane.SuspendLayout();
         m_groupControlSettings.SuspendLayout();
         m_tableLayoutPanelSettings.SuspendLayout();
         SuspendLayout();

         m_labelControlServer.Text = "Server";
         m_labelControlServer.AutoSize = true;
         m_labelControlServer.Anchor = AnchorStyles.Left;
         m_buttonEditServer.Dock = DockStyle.Fill;
         m_buttonEditServer.Properties.Buttons.Add( new EditorButton( ButtonPredefines.Ellipsis ) );
         m_buttonEditServer.ButtonClick += OnButtonEditServerButtonClick;
         AddRow( m_tableLayoutPanelSettingsServer, m_labelControlServer, m_buttonEditServer );

         m_labelControlOutputInterface.Text = "Output interface";
         m_labelControlOutputInterface.AutoSize = true;
         m_labelControlOutputInterface.Anchor = AnchorStyles.Left;
         m_checkEditEthernet.Properties.Caption = "Ethernet";
         m_checkEditEthernet.Properties.CheckStyle = CheckStyles.Radio;
         m_checkEditEthernet.Properties.RadioGroupIndex = 1;
         m_checkEditEthernet.CheckedChanged += OnCheckEditInterfaceCheckedChanged;
         m_checkEditSerial.Properties.Caption = "Serial";
         m_checkEditSerial.Properties.CheckStyle = CheckStyles.Radio;
         m_checkEditSerial.Properties.RadioGroupIndex = 1;
         m_checkEditSerial.CheckedChanged += OnCheckEditInterfaceCheckedChanged;
         m_lantariaLinkLabelOutputInterface.AutoSize = true;
         m_lantariaLinkLabelOutputInterface.Anchor = AnchorStyles.Left;
         m_lantariaLinkLabelOutputInterface.Click += OnLantariaLinkLabelOutputInterfaceClick;
         AddRow( m_tableLayoutPanelSettingsInterface, m_labelControlOutputInterface, m_checkEditEthernet, m_checkEditSerial, m_lantariaLinkLabelOutputInterface );

         m_labelControlSlaveId.Text = "Slave ID";
         m_labelControlSlaveId.AutoSize = true;
         m_labelControlSlaveId.Anchor = AnchorStyles.Left;
         m_lantariaSpinBoxSlaveId.Name = "m_lantariaSpinBoxSlaveId";
         AddRow( m_tableLayoutPanelSettingsSlaveId, m_labelControlSlaveId, m_lantariaSpinBoxSlaveId );

         m_labelControlUpdateRate.Text = "Update rate";
         m_labelControlUpdateRate.AutoSize = true;
         m_labelControlUpdateRate.Anchor = AnchorStyles.Left;
         m_durationControlUpdateRate.Leave += OnDurationControlUpdateRateLeave;
         AddRow( m_tableLayoutPanelSettingsUpdateRate, m_labelControlUpdateRate, m_durationControlUpdateRate );

         m_labelControlDataValidity.Text = "Data validity";
         m_labelControlDataValidity.AutoSize = true;
         m_labelControlDataValidity.Anchor = AnchorStyles.Left;
         m_durationControlDataValidity.Leave += OnDurationControlDataValidityLeave;
         m_labelControlDataValidityHelp.Text = "Time after which data that has not been updated is reported as invalid";
         m_labelControlDataValidityHelp.AutoSize = true;
         m_labelControlDataValidityHelp.Anchor = AnchorStyles.Left;
         AddRow( m_tableLayoutPanelSettingsDataValidity, m_labelControlDataValidity, m_durationControlDataValidity, m_labelControlDataValidityHelp );

         AddRow( m_tableLayoutPanelSettingsParameters, m_tableLayoutPanelSettingsUpdateRate, m_tableLayoutPanelSettingsDataValidity );

         m_labelControlPhaseQualifier.Text = "Phase qualifier";
         m_labelControlPhaseQualifier.AutoSize = true;
         m_labelControlPhaseQualifier.Anchor = AnchorStyles.Left;
         m_imageComboBoxEditPhaseQualifier.SelectedIndexChanged += OnImageComboBoxEditPhaseQualifierSelectedIndexChanged;
         m_simpleButtonDefaultUnits.Text = "Default units...";
         m_simpleButtonDefaultUnits.AutoSize = true;
         m_simpleButtonDefaultUnits.Click += OnSimpleButtonDefaultUnitsClick;
         AddRow( m_tableLayoutPanelSettingsUnits, m_labelControlPhaseQualifier, m_imageComboBoxEditPhaseQualifier, m_simpleButtonDefaultUnits );

         m_tableLayoutPanelSettings.Dock = DockStyle.Fill;
         m_tableLayoutPanelSettings.AutoSize = true;
         m_tableLayoutPanelSettings.ColumnCount = 1;
         m_tableLayoutPanelSettings.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
         foreach( Control row in new Control[] { m_tableLayoutPanelSettingsServer, m_tableLayoutPanelSettingsInterface, m_tableLayoutPanelSettingsSlaveId, m_tableLayoutPanelSettingsParameters, m_tableLayoutPanelSettingsUnits } )
         {
            m_tableLayoutPanelSettings.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
            m_tableLayoutPanelSettings.Controls.Add( row, 0, m_tableLayoutPanelSettings.RowStyles.Count - 1 );
         }
         m_tableLayoutPanelSettings.RowCount = m_tableLayoutPanelSettings.RowStyles.Count;

         m_groupControlSettings.Text = "Settings";
         m_groupControlSettings.Dock = DockStyle.Fill;
         m_groupControlSettings.AutoSize = true;
         m_groupControlSettings.Controls.Add( m_tableLayoutPanelSettings );

         m_modbusPublishedMeasurementsControl.Dock = DockStyle.Fill;

         m_tableLayoutPanelPane.Dock = DockStyle.Fill;
         m_tableLayoutPanelPane.ColumnCount = 1;
         m_tableLayoutPanelPane.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
         m_tableLayoutPanelPane.RowCount = 2;
         m_tableLayoutPanelPane.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
         m_tableLayoutPanelPane.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
         m_tableLayoutPanelPane.Controls.Add( m_groupControlSettings, 0, 0 );
         m_tableLayoutPanelPane.Controls.Add( m_modbusPublishedMeasurementsControl, 0, 1 );

         Controls.Add( m_tableLayoutPanelPane );
         Name = "ConfigurationPane";
         Size = new Size( 800, 600 );
         m_tableLayoutPanelSettings.ResumeLayout( false );
         m_tableLayoutPanelSettings.PerformLayout();
         m_groupControlSettings.ResumeLayout( false );
         m_groupControlSettings.PerformLayout();
         m_tableLayoutPanelPane.ResumeLayout( false );
         m_tableLayoutPanelPane.PerformLayout();
         ResumeLayout( false );
      }

      static void AddRow( TableLayoutPanel panel, params Control[] controls )
      {
         panel.AutoSize = true;
         panel.Dock = DockStyle.Fill;
         panel.Margin = new Padding( 0 );
         panel.RowCount = 1;
         panel.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
         panel.ColumnCount = controls.Length;
         for( var i = 0; i < controls.Length; i++ )
         {
            panel.ColumnStyles.Add( i == 0 ? new ColumnStyle( SizeType.Absolute, 120F ) : new ColumnStyle( SizeType.AutoSize ) );
            panel.Controls.Add( controls[i], i, 0 );
         }
      }
   }
}
