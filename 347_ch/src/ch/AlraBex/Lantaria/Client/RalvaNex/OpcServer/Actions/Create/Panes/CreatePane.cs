/*
 * Provides the first page of the OPC server creation wizard, where the user enters a DCOM
 * configuration name, an OPC server configuration file, a project folder and an OPC server name.
 * Each text box's TextChanged handler checks its input and records the result as an error text on
 * the shared ErrorProvider. Accepted values are copied into the CreateOpcServerOperation passed to
 * the constructor. The ErrorProvider doubles as the page's validity state: AllowFinish reads its
 * four error texts, and SetControlState turns that into the Finish button state and derives the
 * database file name. Both name checks query existing server descriptions through the operation,
 * and a failed query closes the wizard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GenericPlugin.Opc.Server;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Create.Panes
{
  /// <summary>
  /// <see cref="CreatePane"/> is the start page of the wizard.
  /// </summary>
  internal class CreatePane : WizardContentPaneBaseOld
  {
    #region Fields

    /// <summary>
    /// Extension of the OPC server database file.
    /// </summary>
    private const string EXTENSION_DB_FILE = ".vsopcdb";

    /// <summary>
    /// Local variable for the <see cref="CreateOpcServerAction"/>
    /// </summary>
    private readonly CreateOpcServerOperation m_creationAction;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Local variable for <see cref="ErrorProvider"/>
    /// </summary>
    private ErrorProvider m_errorProvider;

    /// <summary>
    /// Local variable for <see cref="NGroupBox"/>
    /// </summary>
    private NGroupBox m_grbDcomConfiguration;

    /// <summary>
    /// Local variable for <see cref="TableLayoutPanel"/>
    /// </summary>
    private TableLayoutPanel m_tblDcomConfiguration;

    /// <summary>
    /// Local variable for <see cref="NGroupBox"/>
    /// </summary>
    private NGroupBox m_grbOpcServerConfiguration;

    /// <summary>
    /// Local variable for <see cref="TableLayoutPanel"/>
    /// </summary>
    private TableLayoutPanel m_tblOpcServerConfiguration;

    /// <summary>
    /// Local variable for <see cref="NTextBox"/>
    /// </summary>
    private NTextBox m_txtOpcServerConfigurationFile;

    /// <summary>
    /// Local variable for <see cref="NButton"/>
    /// </summary>
    private NButton m_btnOpcServerConfigurationFile;

    /// <summary>
    /// Local variable for <see cref="Label"/>
    /// </summary>
    private Label m_lblOpcServerConfigurationFile;

    /// <summary>
    /// Local variable for <see cref="NTextBox"/>
    /// </summary>
    private NTextBox m_txtOpcServerName;

    /// <summary>
    /// Local variable for <see cref="Label"/>
    /// </summary>
    private Label m_lblOpcServerName;

    /// <summary>
    /// Local variable for <see cref="Label"/>
    /// </summary>
    private Label m_lblDcomConfigurationName;

    /// <summary>
    /// Local variable for <see cref="NTextBox"/>
    /// </summary>
    private NTextBox m_txtDcomConfigurationName;

    /// <summary>
    /// Local variable for <see cref="TableLayoutPanel"/>
    /// </summary>
    private TableLayoutPanel m_tblMainLayout;

    /// <summary>
    /// Local variable for <see cref="System.Windows.Forms.Label"/>
    /// </summary>
    private Label m_lblOpcServerProjectLocation;

    /// <summary>
    /// Local variable for <see cref="Nevron.UI.WinForm.Controls.NButton"/>
    /// </summary>
    private NButton m_btnOpcServerProjectLocation;

    /// <summary>
    /// Local variable for <see cref="Nevron.UI.WinForm.Controls.NTextBox"/>
    /// </summary>
    private NTextBox m_txtOpcServerProjectLocation;
    #endregion

    #region Constructor
    /// <summary>
    /// Standard CTOR
    /// </summary>
    public CreatePane(CreateOpcServerOperation action)
      : base(CreateResources.ShortDescription, CreateResources.LongDescription)
    {
      // The operation is kept so the handlers can write accepted values into it and query the
      // servers that already exist.
      m_creationAction = action;

      // Builds the controls and wires the TextChanged handlers; no text box text is assigned
      // there, so no handler runs during construction.
      InitializeComponent();
      // Must follow InitializeComponent because it needs the ErrorProvider and text boxes; every
      // box starts with an error so Finish stays disabled until each one has been edited into an
      // accepted value.
      InitializeErrors();

      // Init OPCServer configuration
      m_creationAction.OpcServerDescription = new ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement.OpcServerDescription(string.Empty, Guid.Empty, string.Empty, string.Empty);

      // align errors
      m_errorProvider.SetIconAlignment(m_txtOpcServerProjectLocation, ErrorIconAlignment.MiddleLeft);
      // The server name and DCOM name boxes get their icon alignment in InitializeComponent; these
      // two path boxes get it here.
      m_errorProvider.SetIconAlignment(m_txtOpcServerConfigurationFile, ErrorIconAlignment.MiddleLeft);
    }
    #endregion

    /// <summary>
    /// Indicates if page's task has been completed.
    /// </summary>
    /// <returns>True if page's task has been completed</returns>
    public override bool AllowFinish()
    {
      // GetError returns an empty string for a box that passed its last check, so Finish is
      // allowed only when all four boxes are free of errors.
      return m_errorProvider.GetError(m_txtDcomConfigurationName).Length <= 0 &&
             m_errorProvider.GetError(m_txtOpcServerName).Length <= 0 &&
             m_errorProvider.GetError(m_txtOpcServerConfigurationFile).Length <= 0 &&
             m_errorProvider.GetError(m_txtOpcServerProjectLocation).Length <= 0;
    }

    /// <summary>
    /// Initialize error messages
    /// </summary>
    private void InitializeErrors()
    {
      // Each message stays until that box's TextChanged handler replaces it, so a box the user
      // never touches keeps blocking Finish.
      m_errorProvider.SetError(m_txtDcomConfigurationName, CreateResources.ErrorDcomConfigurationNameNotSet);
      m_errorProvider.SetError(m_txtOpcServerName, CreateResources.ErrorOpcServerNameNotSet);
      m_errorProvider.SetError(m_txtOpcServerConfigurationFile, CreateResources.ErrorOpcServerConfigurationFileNotValid);
      m_errorProvider.SetError(m_txtOpcServerProjectLocation, CreateResources.ErrorOpcServerDatabaseFileNotValid);
    }

    /// <summary>
    /// Updates control state.
    /// </summary>
    private void SetControlState()
    {
      // Saving the control with focus before updating buttons state, not to lose it.
      var controlWithFocus = ControlHelperOld.GetFocusedControl();
      // Every handler ends here, so the Finish button always reflects the latest error texts.
      WizardDialog.IsFinishButtonEnabled = AllowFinish();
      // The database file name is derived only when Finish is enabled and a focused control was
      // found; for example, location C:\Proj and server name Plant1 give C:\Proj\Plant1.vsopcdb.
      if (WizardDialog.IsFinishButtonEnabled && controlWithFocus != null)
      {
        // Calculate Database filename.
        m_creationAction.OpcServerDescription.ServerDatabaseFileName = Path.Combine(m_txtOpcServerProjectLocation.Text, m_creationAction.OpcServerDescription.ServerName + EXTENSION_DB_FILE);
        // Gives focus back to the control captured before the button state was changed.
        controlWithFocus.Focus();
      }
    }

    /// <summary>
    /// Event handler if DCOM configuration name has changed.
    /// Only allow name without blanks and special chars.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDcomConfigurationNameTextChanged(object sender, EventArgs e)
    {
      // The pattern needs 1 to 50 characters, so an empty box fails too; it gets the not-set
      // message, and any other failing text gets the invalid message.
      if (!IsValidDomServerName(m_txtDcomConfigurationName.Text))
      {
        m_errorProvider.SetError(m_txtDcomConfigurationName, m_txtDcomConfigurationName.Text == string.Empty ? CreateResources.ErrorDcomConfigurationNameNotSet : CreateResources.ErrorDcomConfigurationNameIsInvald);
      }
      else
      {
        // Only a well-formed name is compared with the existing servers, so a malformed name
        // causes no lookup.
        try
        {
          var existingOpcServerConfiguration = m_creationAction.ExistingOpcServerDescriptions;
          // The comparison uses ==, so it is case-sensitive: "Opc1" and "opc1" count as different
          // names. A null list counts as having no duplicates.
          m_errorProvider.SetError(m_txtDcomConfigurationName, existingOpcServerConfiguration != null && existingOpcServerConfiguration.Any(s => s.ApplicationName == m_txtDcomConfigurationName.Text)
                                                                 ? CreateResources.ErrorDcomConfigurationNameAlreadyExists
                                                                 : String.Empty);

        }
        catch (Exception)
        {
          // Any exception here closes the whole wizard, whereas the server name handler does this
          // only for communication and socket errors.
          LantariaMessageBox.ShowError(CreateResources.ErrorUnableToGetExistingOPCServerDescriptions + Environment.NewLine +
          CreateResources.TheOPCServerCreationWizardWillBeClosedCheckThatTheHostServiceIsStarted);
          WizardDialog.Close();
          // Returning skips storing the name and updating the Finish button, since the wizard is
          // closing.
          return;
        }

      }

      // The text is stored whatever its error state; AllowFinish still blocks finishing while an
      // error remains.
      m_creationAction.OpcServerDescription.ApplicationName = m_txtDcomConfigurationName.Text;
      SetControlState();
    }

    /// <summary>
    /// Name rule shared with the server name check: a letter followed by up to 49 letters, digits
    /// or underscores.
    /// </summary>
    private bool IsValidDomServerName(string domConfigurationName)
    {
      // For example, "Opc_1" matches, while "1Opc" and "Opc 1" fail, and a 51-character name fails
      // because the repeat stops at 49.
      return System.Text.RegularExpressions.Regex.IsMatch(domConfigurationName, @"^[a-zA-Z](?:[a-zA-Z0-9_]{0,49})$");
    }

    /// <summary>
    /// Event handler if OPC configuration file path has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpcServerConfigurationFileTextChanged(object sender, EventArgs e)
    {
      try
      {
        String errorMessage;
        // The operation decides validity and returns its message through the out parameter; a
        // valid file clears the error with an empty string.
        m_errorProvider.SetError(m_txtOpcServerConfigurationFile, !m_creationAction.IsConfigurationFileValid(m_txtOpcServerConfigurationFile.Text, out errorMessage) ? errorMessage : string.Empty);
      }
      catch (FileNotFoundException)
      {
        // A missing file stays a per-box error and the wizard keeps running.
        m_errorProvider.SetError(m_txtOpcServerConfigurationFile, CreateResources.ErrorOpcServerConfigurationFileNotFound);
      }
      catch (Exception)
      {
        // Any other failure marks the box, shows the message and closes the wizard; the return
        // skips storing the path.
        m_errorProvider.SetError(m_txtOpcServerConfigurationFile, CreateResources.ServerCreationRemoteErrorMessage);
        LantariaMessageBox.ShowError(CreateResources.ServerCreationRemoteErrorMessage);
        WizardDialog.Close();
        return;
      }


      // Stored even when invalid, like the DCOM name; only the error text decides whether Finish
      // is allowed.
      m_creationAction.ConfigurationFileName = m_txtOpcServerConfigurationFile.Text;

      SetControlState();
    }

    /// <summary>
    /// Event handler if OPC server name has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpcServerNameTextChanged(object sender, EventArgs e)
    {
      // check empty text
      if (m_txtOpcServerName.Text == string.Empty)
      {
        // Empty text is rejected without querying the existing servers.
        m_errorProvider.SetError(m_txtOpcServerName, CreateResources.ErrorOpcServerNameNotSet);
      }
      else
      {
        // we get the existing OPC Server definitions from the server
        System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement.OpcServerDescription> existingOpcServerDefinitions;
        try
        {
          // Read inside try so a failing lookup is handled before any comparison is made.
          existingOpcServerDefinitions = m_creationAction.ExistingOpcServerDescriptions;
        }
        catch (Exception exception)
        {
          // Only these two exception types close the wizard with a message.
          if (exception is Communication.Client.LantariaCommunicationException || exception is System.Net.Sockets.SocketException)
          {
            LantariaMessageBox.ShowError(CreateResources.ErrorUnableToGetExistingOPCServerDescriptions + Environment.NewLine +
              CreateResources.TheOPCServerCreationWizardWillBeClosedCheckThatTheHostServiceIsStarted);
            WizardDialog.Close();
            return;
          }
          // Any other exception is rethrown with its stack trace intact and leaves the handler.
          throw;
        }

        // check against existing OPC Servers
        if (existingOpcServerDefinitions != null && existingOpcServerDefinitions.Any(s => s.ServerName == m_txtOpcServerName.Text))
        {
          // As with the DCOM name, the comparison with existing ServerName values is
          // case-sensitive.
          m_errorProvider.SetError(m_txtOpcServerName, CreateResources.ErrorOpcServerNameAlreadyExists);
        }
        else
        {
          // Do not allow blanks and special chars in name.
          // check input string for characters that are not allowed
          if (!System.Text.RegularExpressions.Regex.IsMatch(m_txtOpcServerName.Text, @"^[a-zA-Z](?:[a-zA-Z0-9_]{0,49})$"))
          {
            // Same pattern as IsValidDomServerName: it rejects blanks, special characters, a
            // leading digit and more than 50 characters.
            m_errorProvider.SetError(m_txtOpcServerName, CreateResources.ErrorOpcServerNameContainsUnsupportedCharacters);
          }
          else if (m_txtOpcServerName.Text.Length > 50)
          {
            m_errorProvider.SetError(m_txtOpcServerName, CreateResources.ErrorOpcServerNameTooLong);
          }
          else
          {
            // An empty string clears the error so AllowFinish can pass this box.
            m_errorProvider.SetError(m_txtOpcServerName, string.Empty);
          }
        }
      }

      // Only a server name without error is taken over
      if (string.IsNullOrEmpty(m_errorProvider.GetError(m_txtOpcServerName)))
      {
        // An erroneous name is not stored, so ServerName keeps the last accepted value, which
        // starts out empty, and SetControlState builds the database file name from that value.
        m_creationAction.OpcServerDescription.ServerName = m_txtOpcServerName.Text;
      }
      // Runs in every branch that does not close the wizard, so the Finish state follows each
      // edit.
      SetControlState();
    }

    /// <summary>
    /// Event handler if OPC server project location has been changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpcServerProjectLocationTextChanged(object sender, EventArgs e)
    {
      // The directory check is left to PathEx; only its boolean result is used here.
      if (!PathEx.IsValidAbsoluteDirectoryPath(m_txtOpcServerProjectLocation.Text, true))
      {
        m_errorProvider.SetError(m_txtOpcServerProjectLocation, CreateResources.ErrorOpcServerDirectoryNotValid);
        // SetControlState runs on both outcomes so a bad path disables Finish at once.
        SetControlState();
        return;
      }

      // A valid path only clears the error; the path itself reaches the operation through
      // SetControlState as part of the database file name.
      m_errorProvider.SetError(m_txtOpcServerProjectLocation, string.Empty);
      SetControlState();
    }

    /// <summary>
    /// Event handler if OPC server configuration button is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpcServerConfigurationFileClick(object sender, EventArgs e)
    {
      // Choosing a file sets the box text, which raises its TextChanged handler, so a picked file
      // is checked exactly like typed text; Cancel leaves the box unchanged.
      using (var openFileDialog = new OpenFileDialog { Filter = CreateResources.ServerConfigFileFilter })
      {
        // Show dialog
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          // Set the text in the text box
          m_txtOpcServerConfigurationFile.Text = openFileDialog.FileName;
        }
      }
    }

    /// <summary>
    /// Event handler if OPC server project location button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpcServerProjectLocationClick(object sender, EventArgs e)
    {
      // As with the file picker, a chosen folder is written to the box, which runs the location
      // handler.
      using (var openFolderDialog = new FolderBrowserDialog())
      {
        // Starts browsing from the project location, or from the configuration file path when the
        // location box is empty, after reducing it with PathEx.GetExistingFolderPathPart.
        openFolderDialog.SelectedPath = PathEx.GetExistingFolderPathPart(String.IsNullOrEmpty(m_txtOpcServerProjectLocation.Text) ? m_txtOpcServerConfigurationFile.Text : m_txtOpcServerProjectLocation.Text);

        // Show dialog
        if (openFolderDialog.ShowDialog() == DialogResult.OK)
        {
          // Set the text in the text box
          m_txtOpcServerProjectLocation.Text = openFolderDialog.SelectedPath;
        }
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Flag to indicate if unmanaged resources should be disposed</param>
    protected override void Dispose(bool disposing)
    {
      // The container owns the ErrorProvider created in InitializeComponent and is disposed only
      // on an explicit Dispose call.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Always reached, so the base pane releases its own resources even when components is null.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      m_errorProvider = new ErrorProvider(components);
      m_txtOpcServerName = new NTextBox();
      m_txtDcomConfigurationName = new NTextBox();
      m_tblMainLayout = new TableLayoutPanel();
      m_grbDcomConfiguration = new NGroupBox();
      m_tblDcomConfiguration = new TableLayoutPanel();
      m_lblDcomConfigurationName = new Label();
      m_grbOpcServerConfiguration = new NGroupBox();
      m_tblOpcServerConfiguration = new TableLayoutPanel();
      m_lblOpcServerProjectLocation = new Label();
      m_btnOpcServerProjectLocation = new NButton();
      m_txtOpcServerProjectLocation = new NTextBox();
      m_lblOpcServerName = new Label();
      m_lblOpcServerConfigurationFile = new Label();
      m_btnOpcServerConfigurationFile = new NButton();
      m_txtOpcServerConfigurationFile = new NTextBox();
      ((ISupportInitialize)m_errorProvider).BeginInit();
      m_tblMainLayout.SuspendLayout();
      m_grbDcomConfiguration.SuspendLayout();
      m_tblDcomConfiguration.SuspendLayout();
      m_grbOpcServerConfiguration.SuspendLayout();
      m_tblOpcServerConfiguration.SuspendLayout();
      SuspendLayout();
      // 
      // m_errorProvider
      // 
      m_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      m_errorProvider.ContainerControl = this;
      // 
      // m_txtOpcServerName
      // 
      m_tblOpcServerConfiguration.SetColumnSpan(m_txtOpcServerName, 2);
      m_txtOpcServerName.Dock = DockStyle.Fill;
      m_errorProvider.SetIconAlignment(m_txtOpcServerName, ErrorIconAlignment.MiddleLeft);
      m_txtOpcServerName.Location = new System.Drawing.Point(127, 75);
      m_txtOpcServerName.MaxLength = 50;
      m_txtOpcServerName.Name = "m_txtOpcServerName";
      m_txtOpcServerName.Size = new System.Drawing.Size(255, 18);
      m_txtOpcServerName.TabIndex = 7;
      m_txtOpcServerName.TextChanged += OnOpcServerNameTextChanged;
      // 
      // m_txtDcomConfigurationName
      // 
      m_txtDcomConfigurationName.Dock = DockStyle.Fill;
      m_errorProvider.SetIconAlignment(m_txtDcomConfigurationName, ErrorIconAlignment.MiddleLeft);
      m_txtDcomConfigurationName.Location = new System.Drawing.Point(127, 27);
      m_txtDcomConfigurationName.MaxLength = 50;
      m_txtDcomConfigurationName.Name = "m_txtDcomConfigurationName";
      m_txtDcomConfigurationName.Size = new System.Drawing.Size(255, 18);
      m_txtDcomConfigurationName.TabIndex = 11;
      m_txtDcomConfigurationName.TextChanged += OnDcomConfigurationNameTextChanged;
      // 
      // m_tblMainLayout
      // 
      m_tblMainLayout.ColumnCount = 1;
      m_tblMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      m_tblMainLayout.Controls.Add(m_grbDcomConfiguration, 0, 0);
      m_tblMainLayout.Controls.Add(m_grbOpcServerConfiguration, 0, 1);
      m_tblMainLayout.Dock = DockStyle.Fill;
      m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
      m_tblMainLayout.Name = "m_tblMainLayout";
      m_tblMainLayout.RowCount = 3;
      m_tblMainLayout.RowStyles.Add(new RowStyle());
      m_tblMainLayout.RowStyles.Add(new RowStyle());
      m_tblMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      m_tblMainLayout.Size = new System.Drawing.Size(411, 230);
      m_tblMainLayout.TabIndex = 0;
      // 
      // m_grbDcomConfiguration
      // 
      m_grbDcomConfiguration.Controls.Add(m_tblDcomConfiguration);
      m_grbDcomConfiguration.Dock = DockStyle.Fill;
      m_grbDcomConfiguration.Location = new System.Drawing.Point(10, 10);
      m_grbDcomConfiguration.Margin = new Padding(10);
      m_grbDcomConfiguration.Name = "m_grbDcomConfiguration";
      m_grbDcomConfiguration.Size = new System.Drawing.Size(391, 44);
      m_grbDcomConfiguration.TabIndex = 0;
      m_grbDcomConfiguration.TabStop = false;
      m_grbDcomConfiguration.Text = "@DCat=An:nA.B0ũsfgũs~4{$:pacrg/g:cgsg:~:@Text";
      // 
      // m_tblDcomConfiguration
      // 
      m_tblDcomConfiguration.ColumnCount = 3;
      m_tblDcomConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
      m_tblDcomConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
      m_tblDcomConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      m_tblDcomConfiguration.Controls.Add(m_txtDcomConfigurationName, 2, 0);
      m_tblDcomConfiguration.Controls.Add(m_lblDcomConfigurationName, 0, 0);
      m_tblDcomConfiguration.Dock = DockStyle.Fill;
      m_tblDcomConfiguration.Location = new System.Drawing.Point(3, 16);
      m_tblDcomConfiguration.Margin = new Padding(0);
      m_tblDcomConfiguration.Name = "m_tblDcomConfiguration";
      m_tblDcomConfiguration.RowCount = 2;
      m_tblDcomConfiguration.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      m_tblDcomConfiguration.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      m_tblDcomConfiguration.Size = new System.Drawing.Size(385, 25);
      m_tblDcomConfiguration.TabIndex = 0;
      // 
      // m_lblDcomConfigurationName
      // 
      m_lblDcomConfigurationName.AutoSize = true;
      m_lblDcomConfigurationName.Dock = DockStyle.Fill;
      m_lblDcomConfigurationName.Location = new System.Drawing.Point(3, 24);
      m_lblDcomConfigurationName.Name = "m_lblDcomConfigurationName";
      m_lblDcomConfigurationName.Size = new System.Drawing.Size(94, 24);
      m_lblDcomConfigurationName.TabIndex = 10;
      m_lblDcomConfigurationName.Text = "@OPC@DCOM@Name:";
      m_lblDcomConfigurationName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_grbOpcServerConfiguration
      // 
      m_grbOpcServerConfiguration.Controls.Add(m_tblOpcServerConfiguration);
      m_grbOpcServerConfiguration.Dock = DockStyle.Fill;
      m_grbOpcServerConfiguration.Location = new System.Drawing.Point(10, 98);
      m_grbOpcServerConfiguration.Margin = new Padding(10);
      m_grbOpcServerConfiguration.Name = "m_grbOpcServerConfiguration";
      m_grbOpcServerConfiguration.Size = new System.Drawing.Size(391, 92);
      m_grbOpcServerConfiguration.TabIndex = 1;
      m_grbOpcServerConfiguration.TabStop = false;
      m_grbOpcServerConfiguration.Text = "@OPC@Server@Configuration";
      // 
      // m_tblOpcServerConfiguration
      // 
      m_tblOpcServerConfiguration.ColumnCount = 4;
      m_tblOpcServerConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
      m_tblOpcServerConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
      m_tblOpcServerConfiguration.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      m_tblOpcServerConfiguration.ColumnStyles.Add(new ColumnStyle());
      m_tblOpcServerConfiguration.Controls.Add(m_lblOpcServerProjectLocation, 0, 1);
      m_tblOpcServerConfiguration.Controls.Add(m_btnOpcServerProjectLocation, 3, 1);
      m_tblOpcServerConfiguration.Controls.Add(m_txtOpcServerProjectLocation, 2, 1);
      m_tblOpcServerConfiguration.Controls.Add(m_lblOpcServerName, 0, 2);
      m_tblOpcServerConfiguration.Controls.Add(m_txtOpcServerName, 2, 2);
      m_tblOpcServerConfiguration.Controls.Add(m_lblOpcServerConfigurationFile, 0, 0);
      m_tblOpcServerConfiguration.Controls.Add(m_btnOpcServerConfigurationFile, 3, 0);
      m_tblOpcServerConfiguration.Controls.Add(m_txtOpcServerConfigurationFile, 2, 0);
      m_tblOpcServerConfiguration.Dock = DockStyle.Fill;
      m_tblOpcServerConfiguration.Location = new System.Drawing.Point(3, 16);
      m_tblOpcServerConfiguration.Margin = new Padding(0);
      m_tblOpcServerConfiguration.Name = "m_tblOpcServerConfiguration";
      m_tblOpcServerConfiguration.RowCount = 4;
      m_tblOpcServerConfiguration.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      m_tblOpcServerConfiguration.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      m_tblOpcServerConfiguration.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      m_tblOpcServerConfiguration.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      m_tblOpcServerConfiguration.Size = new System.Drawing.Size(385, 73);
      m_tblOpcServerConfiguration.TabIndex = 1;
      // 
      // m_lblOpcServerProjectLocation
      // 
      m_lblOpcServerProjectLocation.AutoSize = true;
      m_lblOpcServerProjectLocation.Dock = DockStyle.Fill;
      m_lblOpcServerProjectLocation.Location = new System.Drawing.Point(3, 24);
      m_lblOpcServerProjectLocation.Name = "m_lblOpcServerProjectLocation";
      m_lblOpcServerProjectLocation.Size = new System.Drawing.Size(94, 24);
      m_lblOpcServerProjectLocation.TabIndex = 12;
      m_lblOpcServerProjectLocation.Text = "@OPC@Project@Location:";
      m_lblOpcServerProjectLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_btnOpcServerProjectLocation
      // 
      m_btnOpcServerProjectLocation.Dock = DockStyle.Fill;
      m_btnOpcServerProjectLocation.Location = new System.Drawing.Point(358, 27);
      m_btnOpcServerProjectLocation.Name = "m_btnOpcServerProjectLocation";
      m_btnOpcServerProjectLocation.Size = new System.Drawing.Size(24, 18);
      m_btnOpcServerProjectLocation.TabIndex = 11;
      m_btnOpcServerProjectLocation.Text = "@Ellipsis";
      m_btnOpcServerProjectLocation.Click += OnOpcServerProjectLocationClick;
      // 
      // m_txtOpcServerProjectLocation
      // 
      m_txtOpcServerProjectLocation.Dock = DockStyle.Fill;
      m_txtOpcServerProjectLocation.Location = new System.Drawing.Point(127, 27);
      m_txtOpcServerProjectLocation.Name = "m_txtOpcServerProjectLocation";
      m_txtOpcServerProjectLocation.Size = new System.Drawing.Size(225, 18);
      m_txtOpcServerProjectLocation.TabIndex = 10;
      m_txtOpcServerProjectLocation.TextChanged += OnOpcServerProjectLocationTextChanged;
      // 
      // m_lblOpcServerName
      // 
      m_lblOpcServerName.AutoSize = true;
      m_lblOpcServerName.Dock = DockStyle.Fill;
      m_lblOpcServerName.Location = new System.Drawing.Point(3, 72);
      m_lblOpcServerName.Name = "m_lblOpcServerName";
      m_lblOpcServerName.Size = new System.Drawing.Size(94, 24);
      m_lblOpcServerName.TabIndex = 9;
      m_lblOpcServerName.Text = "@OPC@DCOM@Name:";
      m_lblOpcServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblOpcServerConfigurationFile
      // 
      m_lblOpcServerConfigurationFile.AutoSize = true;
      m_lblOpcServerConfigurationFile.Dock = DockStyle.Fill;
      m_lblOpcServerConfigurationFile.Location = new System.Drawing.Point(3, 0);
      m_lblOpcServerConfigurationFile.Name = "m_lblOpcServerConfigurationFile";
      m_lblOpcServerConfigurationFile.Size = new System.Drawing.Size(94, 24);
      m_lblOpcServerConfigurationFile.TabIndex = 5;
      m_lblOpcServerConfigurationFile.Text = "@OPC@Configuration@File:";
      m_lblOpcServerConfigurationFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_btnOpcServerConfigurationFile
      // 
      m_btnOpcServerConfigurationFile.Dock = DockStyle.Fill;
      m_btnOpcServerConfigurationFile.Location = new System.Drawing.Point(358, 3);
      m_btnOpcServerConfigurationFile.Name = "m_btnOpcServerConfigurationFile";
      m_btnOpcServerConfigurationFile.Size = new System.Drawing.Size(24, 18);
      m_btnOpcServerConfigurationFile.TabIndex = 4;
      m_btnOpcServerConfigurationFile.Text = "@Ellipsis";
      m_btnOpcServerConfigurationFile.Click += OnOpcServerConfigurationFileClick;
      // 
      // m_txtOpcServerConfigurationFile
      // 
      m_txtOpcServerConfigurationFile.Dock = DockStyle.Fill;
      m_txtOpcServerConfigurationFile.Location = new System.Drawing.Point(127, 3);
      m_txtOpcServerConfigurationFile.Name = "m_txtOpcServerConfigurationFile";
      m_txtOpcServerConfigurationFile.Size = new System.Drawing.Size(225, 18);
      m_txtOpcServerConfigurationFile.TabIndex = 3;
      m_txtOpcServerConfigurationFile.TextChanged += OnOpcServerConfigurationFileTextChanged;
      // 
      // CreatePane
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(m_tblMainLayout);
      m_errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
      Name = "CreatePane";
      Size = new System.Drawing.Size(411, 230);
      ((ISupportInitialize)m_errorProvider).EndInit();
      m_tblMainLayout.ResumeLayout(false);
      m_grbDcomConfiguration.ResumeLayout(false);
      m_tblDcomConfiguration.ResumeLayout(false);
      m_tblDcomConfiguration.PerformLayout();
      m_grbOpcServerConfiguration.ResumeLayout(false);
      m_tblOpcServerConfiguration.ResumeLayout(false);
      m_tblOpcServerConfiguration.PerformLayout();
      ResumeLayout(false);
    }
  }
}
