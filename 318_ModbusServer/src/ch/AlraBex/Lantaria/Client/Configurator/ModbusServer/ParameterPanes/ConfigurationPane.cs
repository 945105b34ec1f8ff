/*
 * Edits a Modbus server object through a ModbusServerAdapter: it copies adapter values into the
 * controls, then writes user edits back and sets Helper.HasChanges. The edits cover the Lantaria
 * server, the Ethernet or serial output interface, the update rate, data validity, phase rectifier
 * and default units. BindParameters must run first, because it creates _adapter, which nearly
 * every handler dereferences. Choosing a server fetches that server's active configuration over a
 * short-lived connection, then rebuilds the server name box and the measurement tree from it. The
 * published measurements control is the shared output: it receives the adapter, the configuration
 * tree and any configuration error text.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using static ch.AlraBex.Lantaria.Client.Configurator.Common.OutputUnitsConfigurationDialog;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.Label;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.ModbusServer;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using LantariaSpinBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox;
using ConfigurationTreeRootNode = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.ConfigurationTreeRootNode;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.ParameterPanes
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties.Resources;

   public partial class ConfigurationPane : ParameterBasePane
   {
      #region fields

      /// <summary>
      /// Shared by all instances; used only to log communication errors raised while fetching a
      /// server configuration.
      /// </summary>
      static readonly Logger _logger = LoggerProvider.GetLogger( typeof( ConfigurationPane ).FullName );

      /// <summary>
      /// Null until BindParameters runs. Only the two duration Leave handlers check for null; the
      /// other handlers assume binding has already happened.
      /// </summary>
      ModbusServerAdapter _adapter;

      #endregion fields


      #region properties

      /// <summary>
      /// Write-only; the text is shown in the published measurements grid, and an empty string
      /// clears a previous error.
      /// </summary>
      string ConfigurationErrorMessage
      {
         set
         {
            m_modbusPublishedMeasurementsControl.GridErrorMessage = value;
         }
      }

      #endregion properties


      #region override

      /// <summary>
      /// Base rules are applied before the pane-specific read-only and enabled states, so the pane
      /// settings take effect last.
      /// </summary>
      public override void ApplyAccessRights()
      {
         base.ApplyAccessRights();

         ApplyAccessRightsOnUserControls();
      }

      protected override void BindParameters()
      {
         // The adapter wraps the bound ModbusServer object and is replaced on every bind.
         _adapter = new ModbusServerAdapter( GetObject<ch.AlraBex.Lantaria.ModbusServer.ModbusServer>() );

         // Bind simple properties
         base.BindParameters();

         // Local parameters
         m_durationControlUpdateRate.Duration = _adapter.UpdateRate;
         m_durationControlDataValidity.Duration = _adapter.DataValidity;

         // Any selected interface that is not a network adapter is treated as serial.
         if( _adapter.SelectedInterface is INetworkInterfaceAdapter )
         {
            m_checkEditEthernet.Checked = true;
         }
         else
         {
            m_checkEditSerial.Checked = true;
         }
         // The link label shows the interface's ToString summary; clicking it opens the matching
         // settings dialog.
         m_lantariaLinkLabelOutputInterface.Text = _adapter.SelectedInterface.ToString();

         PopulatePhaseQualifierComboBox();

         // A configuration is fetched only when a server is chosen. A failed fetch yields null
         // plus a grid error message, and the next two calls then show no server name and an empty
         // tree.
         _adapter.LantariaServerActiveConfiguration = _adapter.ServerIdentifier is null
            ? null
            : GetActiveConfiguration();

         // Both calls read LantariaServerActiveConfiguration, so it must be assigned first.
         UpdateServerName();
         UpdateTree();

         m_modbusPublishedMeasurementsControl.IsBitColumnVisible = false;
      }

      /// <summary>
      /// Only the slave id spin box is registered with the controls manager.
      /// </summary>
      protected override void RegisterControls()
      {
         ControlsManager.RegisterControl( m_lantariaSpinBoxSlaveId, nameof( m_lantariaSpinBoxSlaveId ) );
      }

      #endregion override

      #region methods

      void ApplyAccessRightsOnUserControls()
      {
         // Editing requires the Service role, built from the configuration source prefix.
         bool isEditionEnabled = AccessRights.LantariaPrincipal.IsCurrentInRole(
            AccessRights.AccessRightsUtility.ConstructRoleName(
            ConfigurationSourceHelper.SourcePrefix,
            AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Service.ToString() ) );

         m_buttonEditServer.Properties.ReadOnly = !isEditionEnabled;

         m_checkEditEthernet.Properties.ReadOnly = !isEditionEnabled;
         // Serial stays disabled on a machine with no serial ports, even for a user with edit
         // rights.
         m_checkEditSerial.Enabled = isEditionEnabled && SerialPort.GetPortNames().Any();

         // The label is disabled only without edit rights, or when serial is checked but
         // unavailable. For example, with serial checked and no ports it is disabled, so the
         // serial dialog cannot be opened.
         m_lantariaLinkLabelOutputInterface.Enabled = isEditionEnabled && ( !m_checkEditSerial.Checked || m_checkEditSerial.Enabled );

         m_durationControlUpdateRate.Enabled = isEditionEnabled;
         m_durationControlDataValidity.Enabled = isEditionEnabled;

         m_simpleButtonDefaultUnits.Enabled = isEditionEnabled;
         m_imageComboBoxEditPhaseQualifier.Enabled = isEditionEnabled;

         m_modbusPublishedMeasurementsControl.ApplyAccessRights();
      }

      /// <summary>
      /// Returns the server's active configuration, or null after setting a grid error message. A
      /// failed instantiation is not caught here and propagates to the caller.
      /// </summary>
      LantariaConfiguration GetActiveConfiguration()
      {
         ServerDataInterface serverDataInterface = ServerDataInterface.Instantiate( _adapter.ServerIdentifier );
         if( serverDataInterface is null )
         {
            throw new InvalidOperationException( Properties.Resources.ErrorMessage_DataInterfaceInstantiation );
         }

         try
         {
            // Connect can throw timeout or connection exceptions, handled below, or it can return
            // without connecting.
            serverDataInterface.Connect();
            if( !serverDataInterface.IsConnected )
            {
               ConfigurationErrorMessage = Resources.NoConfiguration_CannotConnectServer;
               return null;
            }

            LantariaConfiguration config;
            // The finally ensures Disconnect runs even if the configuration request throws; the
            // exception then reaches the outer catch blocks.
            try
            {
               config = serverDataInterface.ConfigurationProvider.GetActiveConfiguration(
                  out _,
                  out _ );
            }
            finally
            {
               serverDataInterface.Disconnect();
            }

            // On success the previous error text is cleared.
            ConfigurationErrorMessage = ( config is null
               ? Resources.NoConfiguration_NoActive
               : string.Empty );

            return config;
         }
         catch( TimeoutException )
         {
            ConfigurationErrorMessage = Resources.NoConfiguration_CannotConnectServer;
            return null;
         }
         catch( ConnectionException )
         {
            ConfigurationErrorMessage = Resources.NoConfiguration_CannotConnectServer;
            return null;
         }
         catch( LantariaCommunicationException ex )
         {
            _logger.Error( ex, "Failed to retrieve the server configuration" );
            ConfigurationErrorMessage = Resources.RemoteServerConnectionError;
            return null;
         }
      }

      /// <summary>
      /// Both fields are reset first, so a missing server or configuration leaves the box empty.
      /// The Tag holds a ConfigurationLantariaServer, and the displayed text is its Name.
      /// </summary>
      void UpdateServerName()
      {
         m_buttonEditServer.Text = string.Empty;
         m_buttonEditServer.Tag = null; // Configuration tree for retrieving the server's name

         if( !( _adapter.ServerIdentifier is null ) &&
            !( _adapter.LantariaServerActiveConfiguration is null ) )
         {
            m_buttonEditServer.Tag = new ConfigurationLantariaServer( _adapter.ServerIdentifier );
            m_buttonEditServer.Text = ( ( ConfigurationLantariaServer )m_buttonEditServer.Tag ).Name;
         }
      }

      void UpdateTree()
      {
         try
         {
            // Without a configuration, the control receives the adapter and a null root.
            if( _adapter.LantariaServerActiveConfiguration is null )
            {
               m_modbusPublishedMeasurementsControl.SetAdapter( _adapter, null );
            }
            else
            {
               // The tree has two branches for the same server, a hardware view and a machinery
               // view, both built over the same active configuration.
               ConfigurationTreeRootNode rootNode = new ConfigurationTreeRootNode();

               ConfigurationLantariaServer server = new ConfigurationLantariaServer( _adapter.ServerIdentifier );
               rootNode.AddChild( new ConfigurationLantariaServerTreeNode( rootNode, server, ConfigurationView.Hardware, _adapter.LantariaServerActiveConfiguration ) );
               rootNode.AddChild( new ConfigurationLantariaServerTreeNode( rootNode, server, ConfigurationView.Machinery, _adapter.LantariaServerActiveConfiguration ) );

               m_modbusPublishedMeasurementsControl.SetAdapter( _adapter, rootNode );
            }
         }
         catch( InvalidOperationException )
         {
            LantariaMessageBox.ShowError(
               this,
               Resources.UnreachableServerTitle,
               string.Format( Resources.UnreachableServerMessage, new ConfigurationLantariaServer( _adapter.ServerIdentifier ).Name ) );
            _adapter.ServerIdentifier = null;
            m_buttonEditServer.Text = string.Empty;
            m_buttonEditServer.Tag = null; // Configuration tree for retrieving the server's name
         }
      }

      /// <summary>
      /// Appends every system rectifier without clearing existing items, then selects the first
      /// item whose value equals the adapter's PhaseRectifier under Rectifier's == operator. If
      /// none matches, nothing is selected.
      /// </summary>
      void PopulatePhaseQualifierComboBox()
      {
         foreach( Rectifier rectifier in SystemRectifierProvider.Phase.AllRectifiers() )
         {
            m_imageComboBoxEditPhaseQualifier.Properties.Items.Add( new ImageComboBoxItem( rectifier.Name, rectifier ) );
         }

         for( var i = 0; i < m_imageComboBoxEditPhaseQualifier.Properties.Items.Count; i++ )
         {
            ImageComboBoxItem comboboxItem = m_imageComboBoxEditPhaseQualifier.Properties.Items[i];
            // The cast relies on every item value being a Rectifier, as added in the loop above.
            if( (Rectifier)comboboxItem.Value == _adapter.PhaseRectifier )
            {
               m_imageComboBoxEditPhaseQualifier.SelectedItem = comboboxItem;
               break;
            }
         }
      }
      #endregion methods

      #region event handling

      void OnButtonEditServerButtonClick( object sender, ButtonPressedEventArgs e )
      {
         // The wizard is filtered to the server data interface type. After OK, the first created
         // interface is taken as the new server.
         GuiDataInterfaceCreatorWizard creatorWizard = new GuiDataInterfaceCreatorWizard( f => Equals( f.Type, ServerIdentifier.DataInterfaceType ), false );
         DialogResult dialogResult = creatorWizard.ShowDialog( this );
         if( dialogResult == DialogResult.OK )
         {
            ServerIdentifier server = ( ServerIdentifier )creatorWizard.CreatedDataInterfaces.First().Identifier;
            // Reselecting the current server does nothing. A different server clears all data
            // mappings, then refetches the configuration and rebuilds the name and tree in the
            // same order as BindParameters.
            if( !Equals( server, _adapter.ServerIdentifier ) )
            {
               _adapter.ServerIdentifier = server;
               _adapter.ClearDataMappings();
               _adapter.LantariaServerActiveConfiguration = _adapter.ServerIdentifier is null
                  ? null
                  : GetActiveConfiguration();

               UpdateServerName();
               UpdateTree();
               Helper.HasChanges = true;
            }
         }
      }

      /// <summary>
      /// Shared by both check edits, and whichever one is checked decides the interface. If neither
      /// is checked, the adapter is left unchanged.
      /// </summary>
      void OnCheckEditInterfaceCheckedChanged( object sender, EventArgs e )
      {
         if( m_checkEditSerial.Checked )
         {
            _adapter.SelectedInterface = _adapter.SerialInterface;
            m_lantariaLinkLabelOutputInterface.Text = _adapter.SelectedInterface.ToString();
            Helper.HasChanges = true;
         }
         else if( m_checkEditEthernet.Checked )
         {
            _adapter.SelectedInterface = _adapter.NetworkInterface;
            m_lantariaLinkLabelOutputInterface.Text = _adapter.SelectedInterface.ToString();
            Helper.HasChanges = true;
         }
      }

      void OnLantariaLinkLabelOutputInterfaceClick( object sender, EventArgs e )
      {
         // The dialog receives the adapter's own interface object, and after OK the label is
         // re-read from that object.
         if( m_checkEditSerial.Checked )
         {

            if( new SerialInterfaceDialog( _adapter.SerialInterface ).ShowDialog() == DialogResult.OK )
            {
               m_lantariaLinkLabelOutputInterface.Text = _adapter.SerialInterface.ToString();
               Helper.HasChanges = true;
            }
         }
         else if( m_checkEditEthernet.Checked )
         {
            if( new NetworkInterfaceDialog( _adapter.NetworkInterface ).ShowDialog() == DialogResult.OK )
            {
               m_lantariaLinkLabelOutputInterface.Text = _adapter.NetworkInterface.ToString();
               Helper.HasChanges = true;
            }
         }
      }

      void OnImageComboBoxEditPhaseQualifierSelectedIndexChanged( object sender, EventArgs e )
      {
         // The selected item's value is read as a Rectifier, matching what
         // PopulatePhaseQualifierComboBox stored.
         Rectifier rectifier = ( ( ImageComboBoxItem )m_imageComboBoxEditPhaseQualifier.SelectedItem ).Value as Rectifier;

         // Changes are flagged only when the selection actually differs.
         if( _adapter.PhaseRectifier != rectifier )
         {
            _adapter.PhaseRectifier = rectifier;
            Helper.HasChanges = true;
         }
      }

      /// <summary>
      /// Builds one record per default unit, flagged as in use when any data mapping uses that
      /// quantity. Phase and frequency are matched with Equals against the system quantities, and
      /// the others by name. For example, if the only mappings are frequencies, the frequency
      /// record is in use and the phase record is not.
      /// </summary>
      void OnSimpleButtonDefaultUnitsClick( object sender, EventArgs e )
      {
         BindingList<OutputUnitRecord> outputUnitList = new BindingList<OutputUnitRecord>();

         List<PhysicalQuantity> physicalQuantitiesInUse = _adapter.DataMappings.Select( x => x.PhysicalQuantity ).Distinct().ToList();
         bool samplePhasesAvailable = _adapter.DataMappings.Count( x => x.PhysicalQuantity.Equals( SystemUnitsProvider.PhysicalQuantities.Phase ) ) > 0;
         bool sampleFrequenciesAvailable = _adapter.DataMappings.Count( x => x.PhysicalQuantity.Equals( SystemUnitsProvider.PhysicalQuantities.Frequency ) ) > 0;

         foreach( UnitPreference unit in _adapter.DefaultUnits )
         {
            bool isPhysicalQuantityInUse = ( samplePhasesAvailable && unit.PhysicalQuantity.Equals( SystemUnitsProvider.PhysicalQuantities.Phase ) ) ||
               ( sampleFrequenciesAvailable && unit.PhysicalQuantity.Equals( SystemUnitsProvider.PhysicalQuantities.Frequency ) ) ||
               physicalQuantitiesInUse.Count( x => x.Name == unit.PhysicalQuantity.Name ) != 0;

            outputUnitList.Add( new OutputUnitRecord( unit.PhysicalQuantity, unit.Unit, isPhysicalQuantityInUse ) );
         }

         OutputUnitsConfigurationDialog defaultUnitsDialog = new OutputUnitsConfigurationDialog( outputUnitList );
         // The dialog edits the records in the list, which are compared with the adapter
         // afterwards.
         if( LantariaMessageBox.ShowDialogCentered( this, defaultUnitsDialog ) == DialogResult.OK )
         {
            // Updates the selected units
            foreach( OutputUnitRecord record in outputUnitList )
            {
               // Each record is matched back to its default unit by quantity, and only a different
               // unit sets HasChanges.
               UnitPreference unitInList = _adapter.DefaultUnits.First( u => u.PhysicalQuantity == record.Quantity );
               if( unitInList.Unit != record.Unit )
               {
                  unitInList.Unit = record.Unit;
                  Helper.HasChanges = true;
               }
            }
            // The grid is refreshed after OK even when no unit changed.
            m_modbusPublishedMeasurementsControl.RefreshData();
         }
      }

      /// <summary>
      /// Leaving the control writes the duration and sets HasChanges even if the value is
      /// unchanged.
      /// </summary>
      void OnDurationControlUpdateRateLeave( object sender, EventArgs e )
      {
         if( _adapter != null )
         {
            _adapter.UpdateRate = m_durationControlUpdateRate.Duration;
            Helper.HasChanges = true;
         }
      }

      /// <summary>
      /// Same pattern as the update rate handler, applied to data validity.
      /// </summary>
      void OnDurationControlDataValidityLeave( object sender, EventArgs e )
      {
         if( _adapter != null )
         {
            _adapter.DataValidity = m_durationControlDataValidity.Duration;
            Helper.HasChanges = true;
         }
      }

      #endregion event handling


      #region dispose pattern

      /// <summary>
      /// Disposes the designer component container when disposing from code, then defers to the
      /// base pane.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #endregion dispose pattern


      #region windows forms designer

      /// <summary>
      /// Holds designer-created non-visual components and is disposed in Dispose above.
      /// </summary>
      IContainer components;
      TableLayoutPanel m_tableLayoutPanelPane;
      GroupControl m_groupControlSettings;
      TableLayoutPanel m_tableLayoutPanelSettings;
      TableLayoutPanel m_tableLayoutPanelSettingsUpdateRate;
      LabelControl m_labelControlUpdateRate;
      DurationControl m_durationControlUpdateRate;
      TableLayoutPanel m_tableLayoutPanelSettingsServer;
      ButtonEdit m_buttonEditServer;
      TableLayoutPanel m_tableLayoutPanelSettingsInterface;
      TableLayoutPanel m_tableLayoutPanelSettingsSlaveId;
      LabelControl m_labelControlSlaveId;
      TableLayoutPanel m_tableLayoutPanelSettingsDataValidity;
      DurationControl m_durationControlDataValidity;
      LabelControl m_labelControlDataValidity;
      LantariaSpinBox m_lantariaSpinBoxSlaveId;
      CheckEdit m_checkEditSerial;
      CheckEdit m_checkEditEthernet;
      LantariaLinkLabel m_lantariaLinkLabelOutputInterface;
      TableLayoutPanel m_tableLayoutPanelSettingsUnits;
      LabelControl m_labelControlPhaseQualifier;
      SimpleButton m_simpleButtonDefaultUnits;
      ImageComboBoxEdit m_imageComboBoxEditPhaseQualifier;
      LabelControl m_labelControlServer;
      LabelControl m_labelControlOutputInterface;
      TableLayoutPanel m_tableLayoutPanelSettingsParameters;
      ModbusPublishedMeasurementsControl m_modbusPublishedMeasurementsControl;
      LabelControl m_labelControlDataValidityHelp;
      #endregion windows forms designer
   }
}
