using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
   /// <summary>
   /// XMSi Modbus Port Pane
   /// </summary>
   public partial class DmsXmsiModbusPortPane : ParameterBasePane
   {
      private ModbusServerAdapter m_adapter;

      /// <summary>
      /// Creates a new instance of the DMS XMSi Modbus Port Pane
      /// </summary>
      public DmsXmsiModbusPortPane()
      {
         InitializeComponent();
         InitializeComponentEvents();
      }

      /// <summary>
      /// Applies the access rights of the current user session to the UI.
      /// </summary>
      public override void ApplyAccessRights()
      {
         // The base rights are applied first, and the pane-specific controls are then set on top
         // of them.
         base.ApplyAccessRights();
         
         ApplyAccessRightsOnUserControls();
      }

      /// <see cref="ParameterBasePane.RegisterControls"/>
      protected override void RegisterControls()
      {
      }

      /// <see cref="ParameterBasePane.BindParameters"/>
      protected override void BindParameters()
      {
         // The adapter is rebuilt on every bind and must be assigned before anything below,
         // because setting the check edits and the combo box selection raises handlers that read
         // m_adapter.
         m_adapter = new ModbusServerAdapter(GetObject<DmsXmsiModbusPort>());

         base.BindParameters();

         m_modbusPublishedMeasurementsControl.SetAdapter(m_adapter, m_adapter.ConfigurationTree);

         if (m_adapter.SelectedInterface is IModbusNetworkInterfaceAdapter)
         {
            // Setting Checked raises CheckedChanged only if the value changes. When it does,
            // OnCheckEditInterfaceCheckedChanged reassigns SelectedInterface and sets
            // Helper.HasChanges during binding.
            m_checkEditEthernet.Checked = true;
         }
         else
         {
            m_checkEditSerial.Checked = true;
         }

         // The label is set here as well because no CheckedChanged is raised when the box was
         // already checked.
         m_lantariaLinkLabelOutputInterface.Text = m_adapter.SelectedInterface.ToString();

         // This runs after the adapter is bound. Setting SelectedIndex raises
         // SelectedIndexChanged, whose handler flags changes only when the rectifier differs, so
         // selecting the stored value leaves HasChanges untouched.
         PopulatePhaseQualifierComboBox();
      }

      /// <summary>
      /// Populates the Phase Qualifier ComboBox.
      /// </summary>
      private void PopulatePhaseQualifierComboBox()
      {
         m_imageComboBoxEditPhaseQualifier.Properties.Items.Clear();

         foreach (Rectifier rectifier in SystemRectifierProvider.Phase.AllRectifiers())
         {
            m_imageComboBoxEditPhaseQualifier.Properties.Items.Add(new ImageComboBoxItem(rectifier.Name, rectifier));
         }

         int itemIndex = 0;

         // Items are compared with == against the adapter's rectifier. If none matches,
         // SelectedIndex is left as it was.
         foreach (object item in m_imageComboBoxEditPhaseQualifier.Properties.Items)
         {
            if ((Rectifier)((ImageComboBoxItem)item).Value == m_adapter.PhaseRectifier)
            {
               m_imageComboBoxEditPhaseQualifier.SelectedIndex = itemIndex;
               return;
            }
            ++itemIndex;
         }
      }

      /// <summary>
      /// Applies the access rights of the current user session
      /// to the user controls.
      /// </summary>
      private void ApplyAccessRightsOnUserControls()
      {
         // The role name combines the configuration source prefix with the Engineer role, so only
         // that role may edit this pane.
         bool engineerLoggedIn = AccessRights.LantariaPrincipal.IsCurrentInRole(
             AccessRights.AccessRightsUtility.ConstructRoleName(
                 ConfigurationSourceHelper.SourcePrefix, 
                 AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Installer.ToString()));

         // Non-engineers can still see the interface choice but cannot change it.
         m_checkEditEthernet.Properties.ReadOnly = !engineerLoggedIn;
         m_checkEditSerial.Properties.ReadOnly = !engineerLoggedIn;
         m_lantariaLinkLabelOutputInterface.Enabled = engineerLoggedIn;
         m_simpleButtonDefaultUnits.Enabled = engineerLoggedIn;
         m_imageComboBoxEditPhaseQualifier.Enabled = engineerLoggedIn;

         // The published measurements control applies its own access rights.
         m_modbusPublishedMeasurementsControl.ApplyAccessRights();
      }

      /// <summary>
      /// Initializes the components event.
      /// </summary>
      private void InitializeComponentEvents()
      {
      }

      /// <summary>
      /// Handles the OnCheckEditInterfaceCheckedChanged event of the m_checkEditEthernet and m_checkEditSerial controls.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void OnCheckEditInterfaceCheckedChanged(object sender, System.EventArgs e)
      {
         // Both check edits share RadioGroupIndex 2, so a switch raises CheckedChanged on both
         // boxes. The handler reads the current state rather than the sender, and a call in which
         // neither box is checked does nothing.
         if (m_checkEditSerial.Checked)
         {
            m_adapter.SelectedInterface = m_adapter.SerialInterface;

            m_lantariaLinkLabelOutputInterface.Text = m_adapter.SelectedInterface.ToString();

            Helper.HasChanges = true;
         }
         else if (m_checkEditEthernet.Checked)
         {
            m_adapter.SelectedInterface = m_adapter.NetworkInterface;

            m_lantariaLinkLabelOutputInterface.Text = m_adapter.SelectedInterface.ToString();

            Helper.HasChanges = true;
         }
      }

      /// <summary>
      /// Handles the OnLantariaLinkLabelOutputInterfaceClick event of the m_lantariaLinkLabelOutputInterface control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void OnLantariaLinkLabelOutputInterfaceClick(object sender, System.EventArgs e)
      {
         if (m_checkEditSerial.Checked)
         {
            // The dialog receives the adapter's own interface object. The label and HasChanges are
            // updated only when it returns OK.
            if (new DmsXmsiModbusSerialInterfaceDialog(m_adapter.SerialInterface).ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
               m_lantariaLinkLabelOutputInterface.Text = m_adapter.SerialInterface.ToString();

               Helper.HasChanges = true;
            }
         }
         else if (m_checkEditEthernet.Checked)
         {
            if (new DmsXmsiNetworkInterfaceDialog(m_adapter.NetworkInterface).ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
               m_lantariaLinkLabelOutputInterface.Text = m_adapter.NetworkInterface.ToString();

               Helper.HasChanges = true;
            }
         }
      }

      /// <summary>
      /// Handles the OnImageComboBoxEditPhaseQualifierSelectedIndexChanged event of the m_imageComboBoxEditPhaseQualifier control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void OnImageComboBoxEditPhaseQualifierSelectedIndexChanged(object sender, System.EventArgs e)
      {
         var selectedRectifier = ((ImageComboBoxItem)m_imageComboBoxEditPhaseQualifier.SelectedItem).Value as Rectifier;

         // Reselecting the current rectifier does not mark the document as changed.
         if (m_adapter.PhaseRectifier != selectedRectifier)
         {
            m_adapter.PhaseRectifier = selectedRectifier;

            Helper.HasChanges = true;
         }
      }

      /// <summary>
      /// Handles the OnSimpleButtonDefaultUnitsClick event of the m_simpleButtonDefaultUnits control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
      private void OnSimpleButtonDefaultUnitsClick(object sender, System.EventArgs e)
      {
         var records = new BindingList<OutputUnitsConfigurationDialog.OutputUnitRecord>();

         // Quantities in use by the data mappings decide each record's third argument. For
         // example, mappings for Phase and Voltage give true for the Phase and Voltage default
         // units and false for any other default unit.
         var quantities = m_adapter.DataMappings.Select(x => x.PhysicalQuantity).Distinct().ToList();

         bool anyPhase = m_adapter.DataMappings.Count(x => x.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) > 0;

         bool anyFrequency = m_adapter.DataMappings.Count(x => x.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency)) > 0;

         foreach (var unit in m_adapter.DefaultUnits)
         {
            // Phase and Frequency are matched with Equals against the system quantities, and all
            // other quantities are matched by Name.
            records.Add(new OutputUnitsConfigurationDialog.OutputUnitRecord(unit.PhysicalQuantity, unit.Unit, 
                          (anyPhase && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) ||
                          (anyFrequency && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency)) ||
                          (quantities.Count(x => x.Name == unit.PhysicalQuantity.Name) > 0)));
         }

         var dialog = new OutputUnitsConfigurationDialog(records);

         if (LantariaMessageBox.ShowDialogCentered(this, dialog) ==
             System.Windows.Forms.DialogResult.OK)
         {
            foreach (OutputUnitsConfigurationDialog.OutputUnitRecord record in records)
            {
               // First cannot come up empty here, because every record was built from an entry of
               // DefaultUnits. The match is by == on the quantity.
               var unitConfig = m_adapter.DefaultUnits.First(u => u.PhysicalQuantity == record.Quantity);

               if (unitConfig.Unit != record.Unit)
               {
                  unitConfig.Unit = record.Unit;

                  Helper.HasChanges = true;
               }
            }
         }

         // This refresh runs whether the dialog was confirmed or cancelled.
         m_modbusPublishedMeasurementsControl.RefreshData();
      }
   }
}
