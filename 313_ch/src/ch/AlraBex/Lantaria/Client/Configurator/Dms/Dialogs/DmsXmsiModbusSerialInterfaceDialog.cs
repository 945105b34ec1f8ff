namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs
{
    #region Using Directives

    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Resources;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
    using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Forms;

    #endregion Using Directives

    /// <summary>
    /// DMS XMSi Modbus Serial Interface Dialog.
    /// Allows to configure the serial interface settings.
    /// A SerialInterfaceAdapter is necessary in order to use this Dialog Box.
    /// The DmsXmsiAdapter contains the exact number of existing Serial Interfaces.
    /// </summary>
    public partial class DmsXmsiModbusSerialInterfaceDialog : LantariaDialogBox
    {
        #region Fields

        /// <summary>
        /// The resource manager used to localize enumeration items.
        /// </summary>
        private static readonly ResourceManager m_resourceManager = new ResourceManager(typeof(Resources));

        /// <summary>
        /// The serial interface adapter containing serial interface settings.
        /// </summary>
        private readonly IModbusSerialInterfaceAdapter m_serialInterface;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXmsiModbusSerialInterfaceDialog" /> class.
        /// </summary>
        /// <param name="serialInterface">IModbusSerialInterfaceAdapter containing the serial interface settings.</param>
        public DmsXmsiModbusSerialInterfaceDialog(IModbusSerialInterfaceAdapter serialInterface)
        {
            // This is stored before InitializeComponentValues runs, because that method reads the
            // initial values from it.
            m_serialInterface = serialInterface;

            InitializeComponent();
            // This must follow InitializeComponent, which creates the editors being filled.
            InitializeComponentValues();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initializes values of the components.
        /// </summary>
        private void InitializeComponentValues()
        {
            // Serial Port Combo Box
            const int firstSerialPort = 0;
            const int lastSerialPort = 1;
            for (var i = firstSerialPort; i <= lastSerialPort; i++)
            {
                // The value is the zero-based PortId and the text is one-based, so PortId 1 shows
                // as SerialInterface followed by 2. The combo is sorted, so selecting by PortId
                // relies on the sorted texts keeping this order.
                m_comboBoxEditSerialPort.Properties.Items.Add(new ImageComboBoxItem(Resources.SerialInterface + (i + 1), i));
            }

            // Baud Rate Combo Box
            var baudRates = new SortedDictionary<int, ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.DmsXmsiModbusPortBaudRate>();
            // Keying by the numeric rate lists the items in ascending baud order whatever the enum
            // order is. Two members mapping to the same rate would make Add throw.
            foreach (var baudRate in System.Enum.GetValues(typeof(DmsXmsiModbusPortBaudRate)))
            {
                baudRates.Add(((DmsXmsiModbusPortBaudRate)baudRate).ToBaudRateValue(), (DmsXmsiModbusPortBaudRate)baudRate);
            }

            foreach (var baudRate in baudRates)
            {
                // The item value is the enum member, not the numeric rate, so both the selection
                // loop and OK compare and store the enum.
                m_comboBoxEditBaudRate.Properties.Items.Add(new ImageComboBoxItem(baudRate.Value.ToLocalizedString(), baudRate.Value));
            }

            // Parity Combo Box
            EnumerationItem<Parity>.ResourceManager = m_resourceManager;
            m_comboBoxEditParity.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<Parity>(Parity.None).DisplayText, Parity.None));
            m_comboBoxEditParity.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Even).DisplayText, Parity.Even));
            m_comboBoxEditParity.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Odd).DisplayText, Parity.Odd));

            // RTS Combo Box
            m_imageComboBoxEditRts.Properties.Items.Add(new ImageComboBoxItem(Resources.Enabled, true));
            m_imageComboBoxEditRts.Properties.Items.Add(new ImageComboBoxItem(Resources.Disabled, false));

            // StopBits Combo Box
            EnumerationItem<StopBits>.ResourceManager = m_resourceManager;
            m_comboBoxEditStopBits.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.One).DisplayText, StopBits.One));
            m_comboBoxEditStopBits.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.Two).DisplayText, StopBits.Two));

            // Initial Values
            m_comboBoxEditSerialPort.SelectedIndex = m_serialInterface.PortId;
            m_lantariaSpinBoxSlaveId.Value = m_serialInterface.SlaveId;

            // Each loop selects the item whose value equals the stored setting. If no item
            // matches, for example a parity other than None, Even or Odd, the selection is left as
            // it was.
            var index = 0;

            foreach (ImageComboBoxItem item in m_imageComboBoxEditRts.Properties.Items)
            {
                // The unboxing casts must match the types added above (bool, baud rate enum,
                // Parity, StopBits), otherwise they throw InvalidCastException.
                if ((bool)item.Value == m_serialInterface.Rts)
                {
                    m_imageComboBoxEditRts.SelectedIndex = index;
                    break;
                }

                index++;
            }

            index = 0;
            foreach (ImageComboBoxItem item in m_comboBoxEditBaudRate.Properties.Items)
            {
                if ((DmsXmsiModbusPortBaudRate)item.Value == m_serialInterface.BaudRate)
                {
                    m_comboBoxEditBaudRate.SelectedIndex = index;
                    break;
                }

                index++;
            }

            index = 0;
            foreach (ImageComboBoxItem item in m_comboBoxEditParity.Properties.Items)
            {
                if ((Parity)item.Value == m_serialInterface.Parity)
                {
                    m_comboBoxEditParity.SelectedIndex = index;
                    break;
                }

                index++;
            }

            index = 0;
            foreach (ImageComboBoxItem item in m_comboBoxEditStopBits.Properties.Items)
            {
                if ((StopBits)item.Value == m_serialInterface.StopBits)
                {
                    m_comboBoxEditStopBits.SelectedIndex = index;
                    break;
                }

                index++;
            }
        }

        /// <summary>
        /// Handles the Ok click event of the m_simpleButtonOk control.
        /// Applies the configured serial interface settings to the m_serialInterface.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnSimpleButtonOkClick(object sender, System.EventArgs e)
        {
            // Each cast assumes its combo has a selected item holding the type added in
            // InitializeComponentValues.
            m_serialInterface.PortId = (int)((ImageComboBoxItem)m_comboBoxEditSerialPort.SelectedItem).Value;
            m_serialInterface.BaudRate = (DmsXmsiModbusPortBaudRate)((ImageComboBoxItem)m_comboBoxEditBaudRate.SelectedItem).Value;
            m_serialInterface.Parity = (Parity)((ImageComboBoxItem)m_comboBoxEditParity.SelectedItem).Value;
            m_serialInterface.StopBits = (StopBits)((ImageComboBoxItem)m_comboBoxEditStopBits.SelectedItem).Value;
            m_serialInterface.Rts = (bool)((ImageComboBoxItem)m_imageComboBoxEditRts.SelectedItem).Value;
            // The spin box holds a decimal between 0 and 32767, so the int cast drops only a
            // fractional part, which the "d" mask keeps out.
            m_serialInterface.SlaveId = (int)m_lantariaSpinBoxSlaveId.Value;

            // The OK button has no DialogResult set in the designer, so it is set here after the
            // settings have been written back.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles the cancel click event of the m_simpleButtonCancel control
        /// Discard any modifications and close the dialog
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnSimpleButtonCancelClick(object sender, System.EventArgs e)
        {
            // The Cancel button is also the form's CancelButton, so Escape ends here as well and
            // nothing is written back.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="DmsXmsiModbusSerialInterfaceDialog"/> object and optionally
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed
        /// and unmanaged resources; <c>false</c>
        /// to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer only declares components and never creates it, so it stays null here
            // unless something assigns it; the guard keeps Dispose from throwing.
            if(disposing && (components != null)) 
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
