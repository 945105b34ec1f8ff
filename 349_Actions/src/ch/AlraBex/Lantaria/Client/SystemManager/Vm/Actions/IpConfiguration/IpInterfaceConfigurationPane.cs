/*
 * A WinForms pane that edits one IpConfigurationAction.Interface. SetInterface copies the
 * interface's mode, connector position and addresses into the controls. The change handlers write
 * edits back to the interface and call UpdateErrorState. UpdateErrorState enables the address
 * table only in Static mode and shows an error label beside each field that fails validation. It
 * stores the message in the label's Tag and then tells PaneParent to refresh. Hovering an error
 * label shows its Tag as a tooltip.
 */
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Xnp;

using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

internal class IpInterfaceConfigurationPane : UserControl
{
    #region Members

    /// <summary>
    /// Null until SetInterface runs. Every handler and UpdateErrorState dereference it.
    /// </summary>
    private IpConfigurationAction.Interface m_interface;

    #endregion


    #region Properties

    /// <summary>
    /// Told to refresh its own error state after every check this pane makes.
    /// </summary>
    public IpConfigurationPane? PaneParent { get; set; }

    #endregion


    #region Methods

    public IpInterfaceConfigurationPane()
    {
        InitializeComponent();
    }


    public void SetInterface(IpConfigurationAction.Interface currentInterface)
    {
        // The field is assigned before any control is touched. Setting Checked or Text below fires
        // the handlers, and they write to this interface.
        this.m_interface = currentInterface;

        switch (m_interface.Mode)
        {
            case XnpDeviceIpConfiguration.InterfaceMode.Dhcp:
                m_radioDhcp.Checked = true;
                break;
            
            case XnpDeviceIpConfiguration.InterfaceMode.Static:
                m_radioStaticIp.Checked = true;
                break;

            case XnpDeviceIpConfiguration.InterfaceMode.Disabled:
                m_radioDisabled.Checked = true;
                break;

            default:
                throw new NotSupportedException();
        }

        // The connector position choice is shown only when a connector position is mandatory.
        _groupEthernetConnectorPosition.Visible = m_interface.EthernetConnectorAvailability == XnpDeviceIpConfiguration.EthernetConnectorAvailability.Mandatory;

        switch (this.m_interface.EthernetConnectorPosition)
        {
            case XnpDeviceIpConfiguration.EthernetConnectorPosition.Front:
                _radioEthernetConnectorPositionFront.Checked = true;
                break;

            case XnpDeviceIpConfiguration.EthernetConnectorPosition.Rear:
                _radioEthernetConnectorPositionRear.Checked = true;
                break;

            // Undefined leaves neither radio button checked, so no position is written back.
            case XnpDeviceIpConfiguration.EthernetConnectorPosition.Undefined:
                _radioEthernetConnectorPositionFront.Checked = false;
                _radioEthernetConnectorPositionRear.Checked = false;
                break;

            default:
                throw new NotSupportedException();
        }

        // Setting Text raises TextChanged, which writes the same value back. The explicit call
        // below still refreshes errors when no text actually changed.
        m_textBoxIpAddess.Text = m_interface.IpAddress;
        m_textMask.Text = m_interface.SubnetMask;
        m_textGateway.Text = m_interface.DefaultGateway;
        UpdateErrorState();
    }


    public void SetDisabledRadioButtonState(bool isDisabledVisible, bool isDisabledEnable)
    {
        m_radioDisabled.Visible = isDisabledVisible;
        m_radioDisabled.Enabled = isDisabledEnable;
    }


    internal void UpdateErrorState()
    {
        // Outside Static mode the address fields are disabled and all three labels are hidden
        // without validation.
        var isStatic = m_interface.Mode == XnpDeviceIpConfiguration.InterfaceMode.Static;
        m_tablePanel.Enabled = isStatic;

        string? error;

        if (false == isStatic || m_interface.IsValidIpAddress(m_textBoxIpAddess.Text, out error))
        {
            m_labelIpAddressError.Tag = null;
            m_labelIpAddressError.Visible = false;
        }
        else
        {
            m_labelIpAddressError.Tag = error;
            m_labelIpAddressError.Visible = true;
        }

        if (false == isStatic || m_interface.IsValidSubnetMask(m_textMask.Text, out error))
        {
            m_labelMaskError.Tag = null;
            m_labelMaskError.Visible = false;
        }
        else
        {
            m_labelMaskError.Tag = error;
            m_labelMaskError.Visible = true;
        }

        // The gateway is validated against the address and mask currently typed in.
        if (false == isStatic || m_interface.IsValidGateway(m_textGateway.Text, m_textBoxIpAddess.Text, m_textMask.Text, out error))
        {
            m_labelGatewayError.Tag = null;
            m_labelGatewayError.Visible = false;
        }
        else
        {
            m_labelGatewayError.Tag = error;
            m_labelGatewayError.Visible = true;
        }

        // Applied after the address check, so this message replaces a passing or failing address
        // result.
        if(true == isStatic && m_interface.IsOtherIpAddressInSameNetwork())
        {
            m_labelIpAddressError.Tag = IpConfigurationResources.Error_OtherIPAddressInSameNetwork;
            m_labelIpAddressError.Visible = true;
        }
        
        this.PaneParent?.UpdateErrorState();
    }


    #endregion


    #region Event handlers

    /// <summary>
    /// CheckedChanged fires on both the button being cleared and the one being set. Acting only on
    /// the checked one writes the mode once.
    /// </summary>
    private void OnDhcpCheckedChanged(object sender, EventArgs e)
    {
        if (m_radioDhcp.Checked)
        {
            m_interface.Mode = XnpDeviceIpConfiguration.InterfaceMode.Dhcp;
            UpdateErrorState();
        }
    }


    private void OnStaticIpCheckedChanged(object sender, EventArgs e)
    {
        if (m_radioStaticIp.Checked)
        {
            m_interface.Mode = XnpDeviceIpConfiguration.InterfaceMode.Static;
            UpdateErrorState();
        }
    }


    private void OnDisabledCheckedChanged(object sender, EventArgs e)
    {
        if (m_radioDisabled.Checked)
        {
            m_interface.Mode = XnpDeviceIpConfiguration.InterfaceMode.Disabled;
            UpdateErrorState();
        }
    }


    private void OnIpAddessTextChanged(object sender, EventArgs e)
    {
        m_interface.IpAddress = m_textBoxIpAddess.Text;
        UpdateErrorState();
    }
    

    private void OnMaskTextChanged(object sender, EventArgs e)
    {
        m_interface.SubnetMask = m_textMask.Text;
        UpdateErrorState();
    }


    private void OnGatewayTextChanged(object sender, EventArgs e)
    {
        m_interface.DefaultGateway = m_textGateway.Text;
        UpdateErrorState();
    }


    /// <summary>
    /// Connector position plays no part in validation, so no error refresh follows.
    /// </summary>
    private void OnEthernetConnectorPositionFrontCheckedChanged(object sender, EventArgs e)
    {
        if (_radioEthernetConnectorPositionFront.Checked)
        {
            m_interface.EthernetConnectorPosition = XnpDeviceIpConfiguration.EthernetConnectorPosition.Front;
        }
    }


    private void OnEthernetConnectorPositionRearCheckedChanged(object sender, EventArgs e)
    {
        if (_radioEthernetConnectorPositionRear.Checked)
        {
            m_interface.EthernetConnectorPosition = XnpDeviceIpConfiguration.EthernetConnectorPosition.Rear;
        }
    }


    /// <summary>
    /// The label's Tag holds the message set by UpdateErrorState. A null Tag means no tooltip.
    /// </summary>
    private void OnMouseHoverErrorLabel(object sender, EventArgs e)
    {
        if (sender is Control control)
        {
            if (control.Tag is string tooltip)
            {
                this.m_toolTip.Content.Text = tooltip;
                this.m_toolTip.SetTooltip(control);
            }

            // On leave, the handler waits the tooltip's HideDelay (100 ms as set below) and then
            // removes the tooltip through Invoke on the control's thread.
            control.MouseLeave += async (ctrl, args) =>
            {
                if (ctrl is Control tipControl && this.m_toolTip.Visible)
                {
                    await Task.Delay(this.m_toolTip.HideDelay);
                    tipControl.Invoke(this.m_toolTip.RemoveTooltip);
                }
            };
        }
    }


    #endregion


    #region Component designer

    private IContainer? components = null;
    private NGroupBox _groupEthernetConnectorPosition;
    private NGroupBox _groupIpSettings;
    private NRadioButton m_radioStaticIp;
    private NRadioButton m_radioDhcp;
    private Label m_labelGateway;
    private Label m_labelMask;
    private Label m_labelpAddress;
    private NTextBox m_textGateway;
    private NTextBox m_textMask;
    private NTextBox m_textBoxIpAddess;
    private Label m_labelGatewayError;
    private Label m_labelMaskError;
    private Label m_labelIpAddressError;
    private NTooltip m_toolTip;
    private NRadioButton m_radioDisabled;
    private TableLayoutPanel m_tablePanel;
    private Panel panel1;
    private Panel panel2;
    private Panel panel3;
    private NRadioButton _radioEthernetConnectorPositionRear;
    private NRadioButton _radioEthernetConnectorPositionFront;


    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// Creates and lays out the controls and wires every change and hover handler listed above.
    /// Layout stays suspended until all children are added. The tooltip appears after 700 ms.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(IpInterfaceConfigurationPane));
        m_textGateway = new NTextBox();
        m_textMask = new NTextBox();
        m_textBoxIpAddess = new NTextBox();
        m_radioStaticIp = new NRadioButton();
        m_labelGateway = new Label();
        m_labelMask = new Label();
        m_labelpAddress = new Label();
        m_radioDhcp = new NRadioButton();
        m_tablePanel = new TableLayoutPanel();
        panel1 = new Panel();
        m_labelIpAddressError = new Label();
        panel2 = new Panel();
        m_labelMaskError = new Label();
        panel3 = new Panel();
        m_labelGatewayError = new Label();
        _groupEthernetConnectorPosition = new NGroupBox();
        _radioEthernetConnectorPositionRear = new NRadioButton();
        _radioEthernetConnectorPositionFront = new NRadioButton();
        _groupIpSettings = new NGroupBox();
        m_radioDisabled = new NRadioButton();
        m_toolTip = new NTooltip();
        m_tablePanel.SuspendLayout();
        panel1.SuspendLayout();
        panel2.SuspendLayout();
        panel3.SuspendLayout();
        _groupEthernetConnectorPosition.SuspendLayout();
        _groupIpSettings.SuspendLayout();
        SuspendLayout();

        // m_textGateway
        resources.ApplyResources(m_textGateway, nameof(m_textGateway));
        m_textGateway.Name = nameof(m_textGateway);
        m_textGateway.TextChanged += OnGatewayTextChanged;

        // m_textMask
        resources.ApplyResources(m_textMask, nameof(m_textMask));
        m_textMask.Name = nameof(m_textMask);
        m_textMask.TextChanged += OnMaskTextChanged;

        // m_textBoxIpAddess
        resources.ApplyResources(m_textBoxIpAddess, nameof(m_textBoxIpAddess));
        m_textBoxIpAddess.ErrorMessage = "";
        m_textBoxIpAddess.Name = nameof(m_textBoxIpAddess);
        m_textBoxIpAddess.TextChanged += OnIpAddessTextChanged;

        // m_radioStaticIp
        m_radioStaticIp.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(m_radioStaticIp, nameof(m_radioStaticIp));
        m_radioStaticIp.Name = nameof(m_radioStaticIp);
        m_radioStaticIp.CheckedChanged += OnStaticIpCheckedChanged;

        // m_labelGateway
        resources.ApplyResources(m_labelGateway, nameof(m_labelGateway));
        m_labelGateway.Name = nameof(m_labelGateway);

        // m_labelMask
        resources.ApplyResources(m_labelMask, nameof(m_labelMask));
        m_labelMask.Name = nameof(m_labelMask);

        // m_labelpAddress
        resources.ApplyResources(m_labelpAddress, nameof(m_labelpAddress));
        m_labelpAddress.Name = nameof(m_labelpAddress);

        // m_radioDhcp
        m_radioDhcp.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(m_radioDhcp, nameof(m_radioDhcp));
        m_radioDhcp.Name = nameof(m_radioDhcp);
        m_radioDhcp.CheckedChanged += OnDhcpCheckedChanged;

        // m_tablePanel
        resources.ApplyResources(m_tablePanel, nameof(m_tablePanel));
        m_tablePanel.Controls.Add(m_labelpAddress, 0, 0);
        m_tablePanel.Controls.Add(m_labelMask, 0, 1);
        m_tablePanel.Controls.Add(m_labelGateway, 0, 2);
        m_tablePanel.Controls.Add(panel1, 1, 0);
        m_tablePanel.Controls.Add(panel2, 1, 1);
        m_tablePanel.Controls.Add(panel3, 1, 2);
        m_tablePanel.Name = nameof(m_tablePanel);

        // panel1
        panel1.Controls.Add(m_textBoxIpAddess);
        panel1.Controls.Add(m_labelIpAddressError);
        resources.ApplyResources(panel1, nameof(panel1));
        panel1.Name = nameof(panel1);

        // m_labelIpAddressError
        resources.ApplyResources(m_labelIpAddressError, nameof(m_labelIpAddressError));
        m_labelIpAddressError.Name = nameof(m_labelIpAddressError);
        m_labelIpAddressError.MouseHover += OnMouseHoverErrorLabel;

        // panel2
        panel2.Controls.Add(m_textMask);
        panel2.Controls.Add(m_labelMaskError);
        resources.ApplyResources(panel2, nameof(panel2));
        panel2.Name = nameof(panel2);

        // m_labelMaskError
        resources.ApplyResources(m_labelMaskError, nameof(m_labelMaskError));
        m_labelMaskError.Name = nameof(m_labelMaskError);
        m_labelMaskError.MouseHover += OnMouseHoverErrorLabel;

        // panel3
        panel3.Controls.Add(m_textGateway);
        panel3.Controls.Add(m_labelGatewayError);
        resources.ApplyResources(panel3, nameof(panel3));
        panel3.Name = nameof(panel3);

        // m_labelGatewayError
        resources.ApplyResources(m_labelGatewayError, nameof(m_labelGatewayError));
        m_labelGatewayError.Name = nameof(m_labelGatewayError);
        m_labelGatewayError.MouseHover += OnMouseHoverErrorLabel;

        // _groupEthernetConnectorPosition
        resources.ApplyResources(_groupEthernetConnectorPosition, nameof(_groupEthernetConnectorPosition));
        _groupEthernetConnectorPosition.Controls.Add(_radioEthernetConnectorPositionRear);
        _groupEthernetConnectorPosition.Controls.Add(_radioEthernetConnectorPositionFront);
        _groupEthernetConnectorPosition.Name = nameof(_groupEthernetConnectorPosition);
        _groupEthernetConnectorPosition.TabStop = false;

        // _radioEthernetConnectorPositionRear
        _radioEthernetConnectorPositionRear.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(_radioEthernetConnectorPositionRear, nameof(_radioEthernetConnectorPositionRear));
        _radioEthernetConnectorPositionRear.Name = nameof(_radioEthernetConnectorPositionRear);
        _radioEthernetConnectorPositionRear.CheckedChanged += OnEthernetConnectorPositionRearCheckedChanged;

        // _radioEthernetConnectorPositionFront
        _radioEthernetConnectorPositionFront.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(_radioEthernetConnectorPositionFront, nameof(_radioEthernetConnectorPositionFront));
        _radioEthernetConnectorPositionFront.Name = nameof(_radioEthernetConnectorPositionFront);
        _radioEthernetConnectorPositionFront.CheckedChanged += OnEthernetConnectorPositionFrontCheckedChanged;

        // _groupIpSettings
        resources.ApplyResources(_groupIpSettings, nameof(_groupIpSettings));
        _groupIpSettings.Controls.Add(m_tablePanel);
        _groupIpSettings.Controls.Add(m_radioStaticIp);
        _groupIpSettings.Controls.Add(m_radioDhcp);
        _groupIpSettings.Controls.Add(m_radioDisabled);
        _groupIpSettings.Name = nameof(_groupIpSettings);
        _groupIpSettings.TabStop = false;

        // m_radioDisabled
        m_radioDisabled.ButtonProperties.BorderOffset = 2;
        resources.ApplyResources(m_radioDisabled, nameof(m_radioDisabled));
        m_radioDisabled.Name = nameof(m_radioDisabled);
        m_radioDisabled.CheckedChanged += OnDisabledCheckedChanged;

        // m_toolTip
        m_toolTip.Content.AutoSizeMask = AutoSizeMask.Width | AutoSizeMask.Height;
        m_toolTip.Content.ImageAlign = ContentAlignment.TopLeft;
        m_toolTip.Content.TextAlign = ContentAlignment.TopLeft;
        m_toolTip.Content.TreatAsOneEntity = false;
        m_toolTip.Heading.AutoSizeMask = AutoSizeMask.Width | AutoSizeMask.Height;
        m_toolTip.Heading.ImageAlign = ContentAlignment.TopLeft;
        m_toolTip.Heading.TextAlign = ContentAlignment.TopLeft;
        m_toolTip.Heading.TreatAsOneEntity = false;
        m_toolTip.HideDelay = 100;
        m_toolTip.ShowDelay = 700;

        // IpInterfaceConfigurationPane
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_groupIpSettings);
        Controls.Add(_groupEthernetConnectorPosition);
        Name = nameof(IpInterfaceConfigurationPane);
        m_tablePanel.ResumeLayout(false);
        m_tablePanel.PerformLayout();
        panel1.ResumeLayout(false);
        panel2.ResumeLayout(false);
        panel3.ResumeLayout(false);
        _groupEthernetConnectorPosition.ResumeLayout(false);
        _groupIpSettings.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
