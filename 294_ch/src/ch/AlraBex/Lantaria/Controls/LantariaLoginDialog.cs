/*
 * Shows a login dialog that collects credentials through an embedded login control, turns them
 * into login entries according to the domain mode, and passes them to LoginValidating subscribers
 * for checking. The constructor builds the layout and fills the user list, and SetDomainMode then
 * sets the mode and validation source and initializes the control. Pressing OK or Enter in the
 * password field runs the same validation. Success closes the dialog with OK; failure shows a
 * message and clears the password.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Controls

{
	using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
  public class LantariaLoginDialog : LantariaDialogBox
  {
    private IContainer components;
    private PanelControl m_panelControl;
    private LabelControl m_labelLogin;
    private LabelControl m_labelInfos;
    private TableLayoutPanel m_tableLayoutPanelBottom;
    private TableLayoutPanel m_tableLayoutPanelBtns;
    private SimpleButton m_simpleButtonOK;
    private SimpleButton m_simpleButtonCancel;
    private TableLayoutPanel m_tableLayoutPanelTop;
    private PictureBox m_pictureBox;
    private PanelControl m_panelControlLogin;
    private LoginControl m_loginControl;

    public event EventHandler<LoginEventArgs> LoginValidating;

    private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(14062));

    /// <summary>
    /// Builds a new two-item list on every read; these are the default user entries given to the
    /// login control.
    /// </summary>
    private static IEnumerable<LantariaAccessRightsDefinitions.LantariaDefaultUser> DefaultUserLevels =>
      new List<LantariaAccessRightsDefinitions.LantariaDefaultUser>
      {
        LantariaAccessRightsDefinitions.LantariaDefaultUser.OemService,
        LantariaAccessRightsDefinitions.LantariaDefaultUser.TrustedService,
      };


    /// <summary>
    /// InitializeComponent must run first because it creates the login control that
    /// UpdateLoginControl fills and subscribes to.
    /// </summary>
    public LantariaLoginDialog()
    {
      InitializeComponent();

      UpdateLoginControl();
    }


    /// <summary>
    /// LocalHost forbids a validation source, the two data-interface modes require one, and any
    /// other mode throws; because the check comes before assignment, a rejected call leaves the
    /// control's settings unchanged.
    /// </summary>
    public void SetDomainMode(DomainMode domainMode, string dataInterfaceValidationSource = null)
    {
      switch (domainMode)
      {
        case DomainMode.LocalHost:
          if (!string.IsNullOrEmpty(dataInterfaceValidationSource))
          {
            throw new ArgumentException(global::StringTable.Get(19442));
          }

          break;
        case DomainMode.DataInterface:
        case DomainMode.LocalHostAndDataInterface:
          if (string.IsNullOrEmpty(dataInterfaceValidationSource))
          {
            throw new ArgumentException(global::StringTable.Get(19383));
          }

          break;
        default:
          throw new ArgumentOutOfRangeException(global::StringTable.Get(19332));
      }

      m_loginControl.DomainMode = domainMode;
      m_loginControl.DataInterfaceValidationSource = dataInterfaceValidationSource;
      m_loginControl.Initialize();
    }


    private void UpdateLoginControl()
    {
      m_loginControl.FillUserList(DefaultUserLevels);
      m_loginControl.PasswordEnterKeyPressed += OnPasswordEnterKeyPressed;
    }


    private void ValidateLoginInformation()
    {
      var isValid = true;

      // A partially filled form is rejected before any subscriber is asked, and the password is
      // kept as typed.
      if (m_loginControl.DataState == ControlDataState.Partial)
      {
        LantariaMessageBox.ShowError(Text, Resources.LoginDialog_Msg_LoginFailed);
        return;
      }

      var errorMessage = string.Empty;

      // With no subscriber, isValid stays true and the dialog closes with OK without any check.
      if (LoginValidating != null)
      {
        var loginDetailsList = new List<LoginDetails>();

        switch (m_loginControl.DomainMode)
        {
          case DomainMode.LocalHost:

            // In the single-target modes an entry is added only when the form is fully filled, so
            // any other state raises the event with an empty list.
            if (m_loginControl.DataState == ControlDataState.Full)
              loginDetailsList.Add(new LoginDetails(m_loginControl.UserName, m_loginControl.Password,
                global::StringTable.Get(19304),
                m_loginControl.IsLogout));

            break;
          case DomainMode.DataInterface:

            if (m_loginControl.DataState == ControlDataState.Full)
              loginDetailsList.Add(new LoginDetails(m_loginControl.UserName, m_loginControl.Password,
                m_loginControl.DataInterfaceValidationSource, m_loginControl.IsLogout));

            break;
          // Combined mode adds two entries with the same credentials, one for each target, without
          // checking the data state.
          case DomainMode.LocalHostAndDataInterface:
            var userName = m_loginControl.UserName;
            var password = m_loginControl.Password;
            var isLogout = m_loginControl.IsLogout;
            loginDetailsList.Add(new LoginDetails(userName, password, global::StringTable.Get(19304), isLogout));
            loginDetailsList.Add(new LoginDetails(userName, password,
              m_loginControl.DataInterfaceValidationSource,
              isLogout));

            break;

          default:
            throw new ArgumentOutOfRangeException();
        }

        try
        {
          var loginEventArgs = new LoginEventArgs(loginDetailsList);
          LoginValidating(this, loginEventArgs);
          isValid = loginEventArgs.IsValid;

          // ErrorMessage wins over InvalidLoginMessage, which wins over the generic failure text
          // used when IsValid is false; if IsValid is true, any message set here is not shown.
          if (!string.IsNullOrEmpty(loginEventArgs.ErrorMessage))
          {
            errorMessage = loginEventArgs.ErrorMessage;
          }
          else if (!string.IsNullOrEmpty(loginEventArgs.InvalidLoginMessage))
          {
            errorMessage = loginEventArgs.InvalidLoginMessage;
          }
          else if (!isValid)
          {
            errorMessage = Resources.LoginDialog_Msg_LoginFailed;
          }
        }
        catch (CommunicationObjectAbortedException exception)
        {
          _logger.Error(exception, global::StringTable.Get(19269));
          isValid = false;
          errorMessage = Resources.LoginDialog_Msg_LoginFailed_ConnectionAborted;
        }
        catch (EndpointNotFoundException exception)
        {
          _logger.Error(exception, global::StringTable.Get(19229));
          isValid = false;
          errorMessage = Resources.LoginDialog_Msg_LoginFailed_ConnectionRefused;
        }
      }

      if (isValid)
      {
        DialogResult = DialogResult.OK;
        Close();
      }
      else
      {
        LantariaMessageBox.ShowError(Text, errorMessage);
        m_loginControl.ResetPassword();
      }
    }


    private void OnPasswordEnterKeyPressed(object sender, EventArgs e)
    {
      ValidateLoginInformation();
    }


    private void OnOkClicked(object sender, EventArgs e)
    {
      ValidateLoginInformation();
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }


    /// <summary>
    /// Lays out a header row with two labels and an image above a table that holds the login panel
    /// and an OK/Cancel row; Cancel closes through its DialogResult, while OK only triggers
    /// validation.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(LantariaLoginDialog));
      m_panelControl = new PanelControl();
      m_tableLayoutPanelTop = new TableLayoutPanel();
      m_labelLogin = new LabelControl();
      m_pictureBox = new PictureBox();
      m_labelInfos = new LabelControl();
      m_tableLayoutPanelBottom = new TableLayoutPanel();
      m_tableLayoutPanelBtns = new TableLayoutPanel();
      m_simpleButtonOK = new SimpleButton();
      m_simpleButtonCancel = new SimpleButton();
      m_panelControlLogin = new PanelControl();
      m_loginControl = new LoginControl();
      ((ISupportInitialize)m_panelControl).BeginInit();
      m_panelControl.SuspendLayout();
      m_tableLayoutPanelTop.SuspendLayout();
      ((ISupportInitialize)m_pictureBox).BeginInit();
      m_tableLayoutPanelBottom.SuspendLayout();
      m_tableLayoutPanelBtns.SuspendLayout();
      ((ISupportInitialize)m_panelControlLogin).BeginInit();
      m_panelControlLogin.SuspendLayout();
      SuspendLayout();
      //
      // m_panelControl
      //
      m_panelControl.Appearance.BackColor = SystemColors.Window;
      m_panelControl.Appearance.Options.UseBackColor = true;
      m_panelControl.BorderStyle = BorderStyles.NoBorder;
      m_panelControl.Controls.Add(m_tableLayoutPanelTop);
      m_panelControl.Dock = DockStyle.Top;
      m_panelControl.Location = new Point(0, 0);
      m_panelControl.Margin = new Padding(0);
      m_panelControl.Name = global::StringTable.Get(19104);
      m_panelControl.Size = new Size(394, 67);
      m_panelControl.TabIndex = 0;
      //
      // m_tableLayoutPanelTop
      //
      m_tableLayoutPanelTop.AutoSize = true;
      m_tableLayoutPanelTop.ColumnCount = 3;
      m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
      m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
      m_tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
      m_tableLayoutPanelTop.Controls.Add(m_labelLogin, 0, 0);
      m_tableLayoutPanelTop.Controls.Add(m_pictureBox, 2, 0);
      m_tableLayoutPanelTop.Controls.Add(m_labelInfos, 1, 0);
      m_tableLayoutPanelTop.Dock = DockStyle.Fill;
      m_tableLayoutPanelTop.Location = new Point(0, 0);
      m_tableLayoutPanelTop.Name = global::StringTable.Get(19935);
      m_tableLayoutPanelTop.RowCount = 1;
      m_tableLayoutPanelTop.RowStyles.Add(new RowStyle());
      m_tableLayoutPanelTop.Size = new Size(394, 67);
      m_tableLayoutPanelTop.TabIndex = 3;
      //
      // m_labelLogin
      //
      m_labelLogin.Appearance.BackColor = Color.Transparent;
      m_labelLogin.Appearance.Font = new Font(global::StringTable.Get(19868), 8.25f, FontStyle.Bold);
      m_labelLogin.Dock = DockStyle.Fill;
      m_labelLogin.Location = new Point(3, 3);
      m_labelLogin.Name = global::StringTable.Get(19855);
      m_labelLogin.Padding = new Padding(10, 10, 0, 0);
      m_labelLogin.Size = new Size(40, 23);
      m_labelLogin.TabIndex = 0;
      m_labelLogin.Text = global::StringTable.Get(19733);
      //
      // m_pictureBox
      //
      m_pictureBox.Dock = DockStyle.Fill;
      m_pictureBox.Image = (Image)resources.GetObject(global::StringTable.Get(19714));
      m_pictureBox.Location = new Point(337, 10);
      m_pictureBox.Margin = new Padding(3, 10, 3, 3);
      m_pictureBox.Name = global::StringTable.Get(19691);
      m_pictureBox.Size = new Size(54, 54);
      m_pictureBox.TabIndex = 2;
      m_pictureBox.TabStop = false;
      //
      // m_labelInfos
      //
      m_labelInfos.Anchor = AnchorStyles.Left;
      m_labelInfos.Appearance.BackColor = Color.Transparent;
      m_labelInfos.Location = new Point(49, 7);
      m_labelInfos.Name = global::StringTable.Get(19618);
      m_labelInfos.Padding = new Padding(20);
      m_labelInfos.Size = new Size(282, 53);
      m_labelInfos.TabIndex = 1;
      m_labelInfos.Text = global::StringTable.Get(16949);
      //
      // m_tableLayoutPanelBottom
      //
      m_tableLayoutPanelBottom.ColumnCount = 1;
      m_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      m_tableLayoutPanelBottom.Controls.Add(m_tableLayoutPanelBtns, 0, 1);
      m_tableLayoutPanelBottom.Controls.Add(m_panelControlLogin, 0, 0);
      m_tableLayoutPanelBottom.Dock = DockStyle.Fill;
      m_tableLayoutPanelBottom.Location = new Point(0, 67);
      m_tableLayoutPanelBottom.Name = global::StringTable.Get(17873);
      m_tableLayoutPanelBottom.Padding = new Padding(3);
      m_tableLayoutPanelBottom.RowCount = 2;
      m_tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      m_tableLayoutPanelBottom.RowStyles.Add(new RowStyle());
      m_tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      m_tableLayoutPanelBottom.Size = new Size(394, 190);
      m_tableLayoutPanelBottom.TabIndex = 1;
      //
      // m_tableLayoutPanelBtns
      //
      m_tableLayoutPanelBtns.ColumnCount = 3;
      m_tableLayoutPanelBtns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      m_tableLayoutPanelBtns.ColumnStyles.Add(new ColumnStyle());
      m_tableLayoutPanelBtns.ColumnStyles.Add(new ColumnStyle());
      m_tableLayoutPanelBtns.Controls.Add(m_simpleButtonOK, 1, 0);
      m_tableLayoutPanelBtns.Controls.Add(m_simpleButtonCancel, 2, 0);
      m_tableLayoutPanelBtns.Dock = DockStyle.Fill;
      m_tableLayoutPanelBtns.Location = new Point(3, 156);
      m_tableLayoutPanelBtns.Margin = new Padding(0);
      m_tableLayoutPanelBtns.Name = global::StringTable.Get(15613);
      m_tableLayoutPanelBtns.RowCount = 1;
      m_tableLayoutPanelBtns.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      m_tableLayoutPanelBtns.Size = new Size(388, 31);
      m_tableLayoutPanelBtns.TabIndex = 2;
      //
      // m_simpleButtonOK
      //
      m_simpleButtonOK.Dock = DockStyle.Fill;
      m_simpleButtonOK.Location = new Point(229, 3);
      m_simpleButtonOK.Name = global::StringTable.Get(15570);
      m_simpleButtonOK.Size = new Size(75, 25);
      m_simpleButtonOK.TabIndex = 0;
      m_simpleButtonOK.Text = global::StringTable.Get(15530);
      m_simpleButtonOK.Click += OnOkClicked;
      //
      // m_simpleButtonCancel
      //
      m_simpleButtonCancel.DialogResult = DialogResult.Cancel;
      m_simpleButtonCancel.Dock = DockStyle.Fill;
      m_simpleButtonCancel.Location = new Point(310, 3);
      m_simpleButtonCancel.Name = global::StringTable.Get(15514);
      m_simpleButtonCancel.Size = new Size(75, 25);
      m_simpleButtonCancel.TabIndex = 1;
      m_simpleButtonCancel.Text = global::StringTable.Get(15473);
      //
      // m_panelControlLogin
      //
      m_panelControlLogin.Appearance.BackColor = SystemColors.Control;
      m_panelControlLogin.Appearance.Options.UseBackColor = true;
      m_panelControlLogin.Controls.Add(m_loginControl);
      m_panelControlLogin.Dock = DockStyle.Fill;
      m_panelControlLogin.Location = new Point(6, 6);
      m_panelControlLogin.Name = global::StringTable.Get(15478);
      m_panelControlLogin.Size = new Size(382, 147);
      m_panelControlLogin.TabIndex = 3;
      //
      // m_loginControl
      //
      m_loginControl.Appearance.BackColor = Color.White;
      m_loginControl.Appearance.BorderColor = Color.Red;
      m_loginControl.Appearance.Options.UseBackColor = true;
      m_loginControl.Appearance.Options.UseBorderColor = true;
      m_loginControl.DataInterfaceValidationSource = null;
      m_loginControl.Dock = DockStyle.Fill;
      m_loginControl.DomainMode = DomainMode.LocalHost;
      m_loginControl.Location = new Point(2, 2);
      m_loginControl.Name = global::StringTable.Get(15932);
      m_loginControl.Padding = new Padding(10);
      m_loginControl.Size = new Size(378, 143);
      m_loginControl.TabIndex = 0;
      //
      // LantariaLoginDialog
      //
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(394, 257);
      Controls.Add(m_tableLayoutPanelBottom);
      Controls.Add(m_panelControl);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      HelpButton = false;
      Name = global::StringTable.Get(15872);
      Text = global::StringTable.Get(14103);
      ((ISupportInitialize)m_panelControl).EndInit();
      m_panelControl.ResumeLayout(false);
      m_panelControl.PerformLayout();
      m_tableLayoutPanelTop.ResumeLayout(false);
      m_tableLayoutPanelTop.PerformLayout();
      ((ISupportInitialize)m_pictureBox).EndInit();
      m_tableLayoutPanelBottom.ResumeLayout(false);
      m_tableLayoutPanelBtns.ResumeLayout(false);
      ((ISupportInitialize)m_panelControlLogin).EndInit();
      m_panelControlLogin.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
