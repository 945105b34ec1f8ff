/*
 * Drives one page of a Modbus server creation wizard: it collects a name, a configuration file, a
 * project location and a service start mode, and writes them into the ModbusServerCreator passed
 * to the constructor. Each text box change validates its field, stores any error text on the error
 * provider, copies the value into the creator or its ModbusServerDescription, and calls
 * SetControlState. SetControlState regenerates the database file name and enables Finish only when
 * none of the three validated fields carries error text. The error provider therefore holds the
 * page's validity state: InitializeErrors marks every field as unset at start, so Finish stays
 * disabled until each handler clears its entry. A failure other than a missing file while checking
 * the configuration file closes the whole wizard.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Definition;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Actions.Create.Panes
{
  /// <summary>
  /// create pane of the gui
  /// </summary>
  internal class CreatePane:WizardContentPaneBaseOld
  {
    #region Member fields

    /// <summary>
    /// Creator whose description and configuration file name this pane fills in as the user edits
    /// the fields.
    /// </summary>
    private readonly ModbusServerCreator m_creationAction;
    #endregion

    #region Construction and Destruction

    /// <summary>
    /// initializes a new instance of the modbus server create pane
    /// </summary>
    public CreatePane(ModbusServerCreator action):base(CreateResources.ShortDescription,CreateResources.LongDescription)
    {
      // The InitializeComponent() call is required for Windows Forms designer support.
      InitializeComponent();
      m_creationAction = action;
      // The description must exist before any handler runs, because every handler writes into it.
      // Its start mode Automatic matches index 0 of the combo box filled below.
      m_creationAction.ModbusServerDescription=new ModbusServerDescription(null,m_txtModbusServerName.Text,0,string.Empty,ServiceStartMode.Automatic);

      // Errors are set before any user input so that AllowFinish returns false until each field
      // has been checked and cleared.
      InitializeErrors();
      PopulateCbxServiceStartMode();
    }
    #endregion

    /// <summary>
    /// if no fields are missing or invalid the finish button is enabled
    /// </summary>
    /// <returns></returns>
    public override bool AllowFinish()
    {
      // A field counts as valid only when its error text is empty; the handlers clear it by
      // setting string.Empty.
      return m_errorProvider.GetError(m_txtModbusProjectLocation).Length <= 0
             && m_errorProvider.GetError(m_txtModbusServerName).Length <= 0
             && !(m_errorProvider.GetError(m_txtModbusServerConfigurationFile).Length>0);
    }

    #region Private Methods
    /// <summary>
    /// Initializes all fields with an error or warning
    /// </summary>
    private void InitializeErrors()
    {
      m_errorProvider.SetError(m_txtModbusServerName, CreateResources.ErrorModbusServerNameNotSet);
      m_errorProvider.SetError(m_txtModbusProjectLocation,CreateResources.ErrorProjectLocationNotSet);
      m_errorProvider.SetError(m_txtModbusServerConfigurationFile,CreateResources.ErrorModbusServerConfigurationFileNotSet);
    }

    /// <summary>
    /// sets the finish button to active or deactivate depending if errors are displayed
    /// also sets focus properly so the user does not have to set it itself every type a setting
    /// is set
    /// </summary>
    private void SetControlState()
    {
      // The focused control is captured first and refocused only when Finish becomes enabled, so
      // the user keeps typing in the same field.
      Control? focusedControl=ControlHelperOld.GetFocusedControl();
      //first generate database filename so that it will be enables to finish
      m_creationAction.ModbusServerDescription.GenerateDatabaseFileName();
      WizardDialog.IsFinishButtonEnabled = AllowFinish();
      if (WizardDialog.IsFinishButtonEnabled && focusedControl != null)
      {
        focusedControl.Focus();
      }
    }

    /// <summary>
    /// Initializes the service start mode combobox with values
    /// </summary>
    private void PopulateCbxServiceStartMode()
    {
      // The order sets the combo box indexes: Automatic is index 0, which matches the
      // description's default.
      ServiceStartMode[] serviceStartModes = new[]
	    { ServiceStartMode.Automatic, ServiceStartMode.Manual, ServiceStartMode.Disabled };
      foreach (ServiceStartMode serviceStartMode in serviceStartModes)
      {
        // Tag carries the enum value and Text carries only its localized label.
        NListBoxItem item = new NListBoxItem { Text = serviceStartMode.ToLocalizedString(), Tag = serviceStartMode };
        m_cbxServiceStartModes.ListBoxItems.Add(item);
      }
      m_cbxServiceStartModes.SelectedIndex = 0;
    }
    #endregion

    #region Event handlers
    /// <summary>
    /// ensures that a valid ModbusServerconfiguration file is selected
    /// </summary>
    /// <param name="sender">default</param>
    /// <param name="e">default</param>
    private void OnModbusServerConfigurationFileTextChanged(object? sender, EventArgs e)
    {
      try
      {
        // An empty path gets the not-set message, and a non-empty path that fails the creator's
        // check gets the not-valid message.
        if (m_txtModbusServerConfigurationFile.Text==string.Empty)//zero length
        {
          m_errorProvider.SetError(m_txtModbusServerConfigurationFile, CreateResources.ErrorModbusServerConfigurationFileNotSet);
        }
        else if (!m_creationAction.IsConfigurationFileValid(m_txtModbusServerConfigurationFile.Text))
        {
          m_errorProvider.SetError(m_txtModbusServerConfigurationFile, CreateResources.ErrorModbusServerConfigurationFileNotValid);
        }
        else
        {
          m_errorProvider.SetError(m_txtModbusServerConfigurationFile, string.Empty);
        }
      }
      catch (FileNotFoundException)
      {
        // A missing file only marks the field, and the wizard stays open.
        m_errorProvider.SetError(m_txtModbusServerConfigurationFile, CreateResources.ErrorModbusServerConfigurationFileNotFound);
      }
      catch (Exception) //not found or not registered insstance in management service
      {
        // Any other failure shows a message and closes the wizard. The return skips storing the
        // file name and SetControlState.
        m_errorProvider.SetError(m_txtModbusServerConfigurationFile, CreateResources.ServerCreationManagementServiceErrorMessage);
        LantariaMessageBox.ShowError(CreateResources.ErrorUnableToCheckTheValidityOfTheModbusServerConfigurationFile +
                                Environment.NewLine +
                                CreateResources.TheModbusServerCreationWizardWillBeClosedCheckThatTheHostServiceIsStarted);
        WizardDialog.Close();
        return;
      }

      //set the config file name also if the service config file is not valid as otherwise 
      //the gui will not be updated if switching to another folder
      m_creationAction.ConfigurationFileName = m_txtModbusServerConfigurationFile.Text;
      
      SetControlState();
    }

    /// <summary>
    /// ensures that an valid name for the service is typed
    /// </summary>
    /// <param name="sender">default</param>
    /// <param name="e">default</param>
    private void OnModbusServerNameTextChanged(object? sender, EventArgs e)
    {
      
      // The message depends on whether the text is empty: an empty name gives NotSet, and a
      // non-empty invalid name gives the invalid-name message.
      if (!PathEx.IsValidFileName(m_txtModbusServerName.Text))//not valid file name
      {
        m_errorProvider.SetError(m_txtModbusServerName, m_txtModbusServerName.Text == string.Empty
          ? CreateResources.ErrorModbusServerNameNotSet
          : CreateResources.ErrorModbusNameIsInvald);
      }
      else
      {
        m_errorProvider.SetError(m_txtModbusServerName, string.Empty);
      }
      // The name is stored even when invalid; only the error provider keeps Finish disabled in
      // that case.
      m_creationAction.ModbusServerDescription.InstanceName=m_txtModbusServerName.Text;

      SetControlState();
    }

    /// <summary>
    /// ensures that the project location is an valid absolute path to a directory
    /// </summary>
    /// <param name="sender">default</param>
    /// <param name="e">default</param>
	private void OnModbusServerProjectLocationTextChanged(object? sender, EventArgs e)
    {
      // The second argument is passed as true to the path check.
      if (!PathEx.IsValidAbsoluteDirectoryPath(m_txtModbusProjectLocation.Text, true))//not valid or relative directory 
      {
        m_errorProvider.SetError(m_txtModbusProjectLocation, CreateResources.ErrorProjectLocationInvalid);
      }
      else 
      {
        m_errorProvider.SetError(m_txtModbusProjectLocation,string.Empty);
        // The location is copied only when it passes the check, so the description keeps the last
        // accepted path while the text is invalid.
        m_creationAction.ModbusServerDescription.ProjectLocation = m_txtModbusProjectLocation.Text;
      }
      SetControlState();
    }

    private void OnModbusServerServiceStartModeValueChange(IBindable? sender, BindableValueChangedArgs args)
    {
      // Only a value defined in ServiceStartMode is copied. The start mode plays no part in
      // AllowFinish, so SetControlState is not called here.
      if (Enum.IsDefined(typeof(ServiceStartMode), m_cbxServiceStartModes.SelectedValue))
      {
        m_creationAction.ModbusServerDescription.StartMode
          = (ServiceStartMode)m_cbxServiceStartModes.SelectedValue;
      }
    }


    //opens the open dialog
    private void OnModbusServerConfigurationFileClick(object? sender, EventArgs e)
    {
      OpenFileDialog ofd = new OpenFileDialog
      {
        Filter = CreateResources.ServerConfigFileFilter
      };
      // Assigning the chosen file name raises TextChanged, which runs the configuration file
      // validation.
      using (ofd)
      {
        if (ofd.ShowDialog() == DialogResult.OK)
          m_txtModbusServerConfigurationFile.Text = ofd.FileName;
      }
    }

    //opens the folderbrowserdialog to select a proper folder
    private void OnModbusServerProjectLocationClick(object? sender, EventArgs e)
    {
      using (FolderBrowserDialog fbd=new FolderBrowserDialog())
      {
        // The dialog starts from the part of the project location that exists, or from the
        // configuration file path when no location is typed yet.
        fbd.SelectedPath = PathEx.GetExistingFolderPathPart(
          string.IsNullOrEmpty(m_txtModbusProjectLocation.Text)?
            m_txtModbusServerConfigurationFile.Text:m_txtModbusProjectLocation.Text);
        // Assigning the folder raises TextChanged, which validates it and stores it in the
        // description.
        if(fbd.ShowDialog()==DialogResult.OK)
          m_txtModbusProjectLocation.Text = fbd.SelectedPath;
      }
    }

    #endregion

    #region auto generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components holds the error provider created in InitializeComponent, so disposing it
      // releases that provider too.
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
      this.components = new System.ComponentModel.Container();
      this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.m_txtModbusServerName = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_tblMainLayout = new System.Windows.Forms.TableLayoutPanel();
      this.m_grbModbusServerConfiguration = new Nevron.UI.WinForm.Controls.NGroupBox();
      this.m_tblModbusServerConfiguration = new System.Windows.Forms.TableLayoutPanel();
      this.m_lblModbusServerName = new System.Windows.Forms.Label();
      this.m_lblModbusServerConfigurationFile = new System.Windows.Forms.Label();
      this.m_lblModbusProjectLocation = new System.Windows.Forms.Label();
      this.m_lblModbusServiceStartMode = new System.Windows.Forms.Label();
      this.m_txtModbusServerConfigurationFile = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_txtModbusProjectLocation = new Nevron.UI.WinForm.Controls.NTextBox();
      this.m_cbxServiceStartModes = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
      this.m_btnModbusServerConfigurationFile = new Nevron.UI.WinForm.Controls.NButton();
      this.m_btnModbusServerDatabaseFileName = new Nevron.UI.WinForm.Controls.NButton();
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.m_tblMainLayout.SuspendLayout();
      this.m_grbModbusServerConfiguration.SuspendLayout();
      this.m_tblModbusServerConfiguration.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_errorProvider
      // 
      this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.m_errorProvider.ContainerControl = this;
      // 
      // m_txtModbusServerName
      // 
      this.m_tblModbusServerConfiguration.SetColumnSpan(this.m_txtModbusServerName, 2);
      this.m_txtModbusServerName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_errorProvider.SetIconAlignment(this.m_txtModbusServerName, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtModbusServerName.Location = new System.Drawing.Point(184, 3);
      this.m_txtModbusServerName.MaxLength = 50;
      this.m_txtModbusServerName.Name = "m_txtModbusServerName";
      this.m_txtModbusServerName.Size = new System.Drawing.Size(207, 18);
      this.m_txtModbusServerName.TabIndex = 4;
      this.m_txtModbusServerName.TextChanged += new System.EventHandler(this.OnModbusServerNameTextChanged);
      // 
      // m_tblMainLayout
      // 
      this.m_tblMainLayout.ColumnCount = 1;
      this.m_tblMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.Controls.Add(this.m_grbModbusServerConfiguration, 0, 0);
      this.m_tblMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
      this.m_tblMainLayout.Name = "m_tblMainLayout";
      this.m_tblMainLayout.RowCount = 2;
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tblMainLayout.Size = new System.Drawing.Size(420, 156);
      this.m_tblMainLayout.TabIndex = 0;
      // 
      // m_grbModbusServerConfiguration
      // 
      this.m_grbModbusServerConfiguration.Controls.Add(this.m_tblModbusServerConfiguration);
      this.m_grbModbusServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_grbModbusServerConfiguration.Location = new System.Drawing.Point(10, 10);
      this.m_grbModbusServerConfiguration.Margin = new System.Windows.Forms.Padding(10);
      this.m_grbModbusServerConfiguration.Name = "m_grbModbusServerConfiguration";
      this.m_grbModbusServerConfiguration.Size = new System.Drawing.Size(400, 116);
      this.m_grbModbusServerConfiguration.TabIndex = 1;
      this.m_grbModbusServerConfiguration.TabStop = false;
      this.m_grbModbusServerConfiguration.Text = "Modbus server configuration";
      // 
      // m_tblModbusServerConfiguration
      // 
      this.m_tblModbusServerConfiguration.ColumnCount = 4;
      this.m_tblModbusServerConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tblModbusServerConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblModbusServerConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblModbusServerConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_lblModbusServerName, 0, 0);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_lblModbusServerConfigurationFile, 0, 1);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_lblModbusProjectLocation, 0, 2);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_lblModbusServiceStartMode, 0, 3);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_txtModbusServerName, 2, 0);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_txtModbusServerConfigurationFile, 2, 1);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_txtModbusProjectLocation, 2, 2);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_cbxServiceStartModes, 2, 3);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_btnModbusServerConfigurationFile, 3, 1);
      this.m_tblModbusServerConfiguration.Controls.Add(this.m_btnModbusServerDatabaseFileName, 3, 2);
      this.m_tblModbusServerConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tblModbusServerConfiguration.Location = new System.Drawing.Point(3, 16);
      this.m_tblModbusServerConfiguration.Margin = new System.Windows.Forms.Padding(0);
      this.m_tblModbusServerConfiguration.Name = "m_tblModbusServerConfiguration";
      this.m_tblModbusServerConfiguration.RowCount = 5;
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tblModbusServerConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tblModbusServerConfiguration.Size = new System.Drawing.Size(394, 97);
      this.m_tblModbusServerConfiguration.TabIndex = 2;
      // 
      // m_lblModbusServerName
      // 
      this.m_lblModbusServerName.AutoSize = true;
      this.m_lblModbusServerName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblModbusServerName.Location = new System.Drawing.Point(3, 0);
      this.m_lblModbusServerName.Name = "m_lblModbusServerName";
      this.m_lblModbusServerName.Size = new System.Drawing.Size(151, 24);
      this.m_lblModbusServerName.TabIndex = 3;
      this.m_lblModbusServerName.Text = "Name:";
      this.m_lblModbusServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblModbusServerConfigurationFile
      // 
      this.m_lblModbusServerConfigurationFile.AutoSize = true;
      this.m_lblModbusServerConfigurationFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblModbusServerConfigurationFile.Location = new System.Drawing.Point(3, 24);
      this.m_lblModbusServerConfigurationFile.Name = "m_lblModbusServerConfigurationFile";
      this.m_lblModbusServerConfigurationFile.Size = new System.Drawing.Size(151, 24);
      this.m_lblModbusServerConfigurationFile.TabIndex = 5;
      this.m_lblModbusServerConfigurationFile.Text = "Configuration File:";
      this.m_lblModbusServerConfigurationFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblModbusProjectLocation
      // 
      this.m_lblModbusProjectLocation.AutoSize = true;
      this.m_lblModbusProjectLocation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblModbusProjectLocation.Location = new System.Drawing.Point(3, 48);
      this.m_lblModbusProjectLocation.Name = "m_lblModbusProjectLocation";
      this.m_lblModbusProjectLocation.Size = new System.Drawing.Size(151, 24);
      this.m_lblModbusProjectLocation.TabIndex = 8;
      this.m_lblModbusProjectLocation.Text = "Project location:";
      this.m_lblModbusProjectLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblModbusServiceStartMode
      // 
      this.m_lblModbusServiceStartMode.AutoSize = true;
      this.m_lblModbusServiceStartMode.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblModbusServiceStartMode.Location = new System.Drawing.Point(3, 72);
      this.m_lblModbusServiceStartMode.Name = "m_lblModbusServiceStartMode";
      this.m_lblModbusServiceStartMode.Size = new System.Drawing.Size(151, 24);
      this.m_lblModbusServiceStartMode.TabIndex = 11;
      this.m_lblModbusServiceStartMode.Text = "Service start mode:";
      this.m_lblModbusServiceStartMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_txtModbusServerConfigurationFile
      // 
      this.m_txtModbusServerConfigurationFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_errorProvider.SetIconAlignment(this.m_txtModbusServerConfigurationFile, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtModbusServerConfigurationFile.Location = new System.Drawing.Point(184, 27);
      this.m_txtModbusServerConfigurationFile.Name = "m_txtModbusServerConfigurationFile";
      this.m_txtModbusServerConfigurationFile.Size = new System.Drawing.Size(177, 18);
      this.m_txtModbusServerConfigurationFile.TabIndex = 6;
      this.m_txtModbusServerConfigurationFile.TextChanged += new System.EventHandler(this.OnModbusServerConfigurationFileTextChanged);
      // 
      // m_txtModbusProjectLocation
      // 
      this.m_txtModbusProjectLocation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_errorProvider.SetIconAlignment(this.m_txtModbusProjectLocation, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
      this.m_txtModbusProjectLocation.Location = new System.Drawing.Point(184, 51);
      this.m_txtModbusProjectLocation.Name = "m_txtModbusProjectLocation";
      this.m_txtModbusProjectLocation.Size = new System.Drawing.Size(177, 18);
      this.m_txtModbusProjectLocation.TabIndex = 9;
      this.m_txtModbusProjectLocation.TextChanged += new System.EventHandler(this.OnModbusServerProjectLocationTextChanged);
      // 
      // m_cbxServiceStartModes
      // 
      this.m_tblModbusServerConfiguration.SetColumnSpan(this.m_cbxServiceStartModes, 2);
      this.m_cbxServiceStartModes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_cbxServiceStartModes.DropDownWidth = 0;
      this.m_cbxServiceStartModes.Editable = false;
      this.m_cbxServiceStartModes.FieldReadOnly = false;
      this.m_cbxServiceStartModes.ImageList = null;
      this.m_cbxServiceStartModes.Location = new System.Drawing.Point(183, 75);
      this.m_cbxServiceStartModes.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_cbxServiceStartModes.Name = "m_cbxServiceStartModes";
      this.m_cbxServiceStartModes.SelectedIndex = -1;
      this.m_cbxServiceStartModes.SelectedItem = null;
      this.m_cbxServiceStartModes.SelectedValue = null;
      this.m_cbxServiceStartModes.Size = new System.Drawing.Size(208, 20);
      this.m_cbxServiceStartModes.Sorted = false;
      this.m_cbxServiceStartModes.TabIndex = 12;
      this.m_cbxServiceStartModes.UseAutoDropDownWidth = true;
      this.m_cbxServiceStartModes.UseAutoFill = true;
      this.m_cbxServiceStartModes.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnModbusServerServiceStartModeValueChange);
      // 
      // m_btnModbusServerConfigurationFile
      // 
      this.m_btnModbusServerConfigurationFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_btnModbusServerConfigurationFile.Location = new System.Drawing.Point(367, 27);
      this.m_btnModbusServerConfigurationFile.Name = "m_btnModbusServerConfigurationFile";
      this.m_btnModbusServerConfigurationFile.Size = new System.Drawing.Size(24, 18);
      this.m_btnModbusServerConfigurationFile.TabIndex = 7;
      this.m_btnModbusServerConfigurationFile.Text = "...";
      this.m_btnModbusServerConfigurationFile.Click += new System.EventHandler(this.OnModbusServerConfigurationFileClick);
      // 
      // m_btnModbusServerDatabaseFileName
      // 
      this.m_btnModbusServerDatabaseFileName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_btnModbusServerDatabaseFileName.Location = new System.Drawing.Point(367, 51);
      this.m_btnModbusServerDatabaseFileName.Name = "m_btnModbusServerDatabaseFileName";
      this.m_btnModbusServerDatabaseFileName.Size = new System.Drawing.Size(24, 18);
      this.m_btnModbusServerDatabaseFileName.TabIndex = 10;
      this.m_btnModbusServerDatabaseFileName.Text = "...";
      this.m_btnModbusServerDatabaseFileName.Click += new System.EventHandler(this.OnModbusServerProjectLocationClick);
      // 
      // CreatePane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tblMainLayout);
      this.Name = "CreatePane";
      this.Size = new System.Drawing.Size(420, 156);
      ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.m_tblMainLayout.ResumeLayout(false);
      this.m_grbModbusServerConfiguration.ResumeLayout(false);
      this.m_tblModbusServerConfiguration.ResumeLayout(false);
      this.m_tblModbusServerConfiguration.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    #region Member fields

    /// <summary>
    /// Container that owns the components created in InitializeComponent and is disposed in
    /// Dispose.
    /// </summary>
    private IContainer components;
    #region Wizardpage related stuff
    private ErrorProvider m_errorProvider;
    private NGroupBox m_grbModbusServerConfiguration;
    private TableLayoutPanel m_tblModbusServerConfiguration;
    private NTextBox m_txtModbusServerConfigurationFile;
    private NButton m_btnModbusServerConfigurationFile;
    private Label m_lblModbusServerConfigurationFile;
    private NTextBox m_txtModbusServerName;
    private Label m_lblModbusServerName;
    private Label m_lblModbusServiceStartMode;
    private TableLayoutPanel m_tblMainLayout;
    private Label m_lblModbusProjectLocation;
    private NButton m_btnModbusServerDatabaseFileName;
    private NTextBox m_txtModbusProjectLocation;
    private LantariaComboBox m_cbxServiceStartModes;

    #endregion
    #endregion

    #endregion
  }
}
