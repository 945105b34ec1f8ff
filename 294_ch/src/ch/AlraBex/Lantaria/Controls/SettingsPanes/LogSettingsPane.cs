/*
 * Settings page for the technical log file path and root log level, bound to a
 * LantariaTechnicalLogSettings object that is given to the constructor. LoadInitialValue copies
 * the file name and level into the editor and the radio group. CheckChanges rejects an invalid
 * path by throwing an exception that carries the page Id, and ProcessChanges writes both values
 * back, saves them and applies them when they belong to the running application. The path can be
 * picked in a save-file dialog opened from the editor button or by a double-click, and the
 * Advanced button opens a dialog on the per-logger preferences. After the parameterless
 * constructor, Settings is null and loading, processing and Advanced do nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Winform.Properties;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Exceptions;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

public class LogSettingsPane : SettingsItemPaneBase {
	#region Fields

	private IContainer       components;
	private SaveFileDialog   m_fileBrowser;
	private SimpleButton     m_btnAdvanced;
	private TableLayoutPanel m_tlpMainLayout;
	private GroupControl     m_gbxLogLevel;
	private GroupControl     m_gbxLogFileName;
	private TableLayoutPanel m_tlpBottomLayout;
	private RadioGroup       m_pnlLogLevel;
	private ButtonEdit       m_txtFileSelect;
	private TableLayoutPanel m_tableLayoutPanelLogFileName;
	#endregion

	#region Properties

	[Browsable(false)]
	public override Guid Id => new Guid("0f96108c-8c34-42ed-adc2-aa1f420911f1");

	/// <summary>
	/// Set only by the constructor that takes settings; it is null after the parameterless
	/// constructor.
	/// </summary>
	public LantariaTechnicalLogSettings Settings { get; }
	#endregion

	#region Constructor

	public LogSettingsPane() {
		this.InitializeComponent();
		// The filter can be set only after InitializeComponent has created the dialog.
		this.m_fileBrowser.Filter = Resources.LogFileFilter;
	}

	public LogSettingsPane(LantariaTechnicalLogSettings settings) : this() {
		if (settings == null) {
			throw new ArgumentNullException(nameof(settings));
		}

		this.Settings = settings;
	}
	#endregion

	#region Methods

	public override void LoadInitialValue() {
		if (this.Settings == null) {
			return;
		}

		this.m_txtFileSelect.Text   = this.Settings.RootLoggerPreferences.FileName;
		// The first option is the fallback when no item's value equals the stored level.
		this.m_pnlLogLevel.SelectedIndex = 0;
		for (var i = 0; i < this.m_pnlLogLevel.Properties.Items.Count; i++) {
			// Each radio item's Value is cast to LoggingLevel and compared with the stored root
			// level.
			if ((LoggingLevel)this.m_pnlLogLevel.Properties.Items[i].Value != this.Settings.RootLoggerPreferences.Level) {
				continue;
			}

			this.m_pnlLogLevel.SelectedIndex = i;
			break;
		}
	}

	public override bool CheckChanges() {
		// This method returns true or throws; it never returns false, and the check runs even when
		// Settings is null.
		if (!PathEx.IsValidFilePath(this.m_txtFileSelect.Text, true)) {
			throw new LantariaInvalidValueException(this.Id, Resources.OptionDialog_NotValid_LogFileLocation);
		}

		return true;
	}

	public override void ProcessChanges() {
		if (this.Settings == null) {
			return;
		}

		this.Settings.RootLoggerPreferences.FileName = this.m_txtFileSelect.Text;
		this.Settings.RootLoggerPreferences.Level    = (LoggingLevel) this.m_pnlLogLevel.Properties.Items[this.m_pnlLogLevel.SelectedIndex].Value;
		this.Settings.Save();
		// Only settings flagged as the current application's are applied, and through the shared
		// GetInstance object rather than through this.Settings.
		if (this.Settings.IsCurrentApplicationSettings) {
			LantariaTechnicalLogSettings.GetInstance().ApplySettings();
		}
	}

	public override void CancelOption() {
		this.LoadInitialValue();
	}

	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Private Methods

	private void OnFileSelectClick(object sender, EventArgs e) {
		this.BrowseLogFile();
	}

	private void OnFileSelectButtonClick(object sender, ButtonPressedEventArgs e) {
		this.BrowseLogFile();
	}

	private void OnAdvancedClick(object sender, EventArgs e) {
		if (this.Settings == null) {
			return;
		}

		var dialog = new LoggersOptionDialog(this.Settings.LoggersPreferencesSet);
		LantariaMessageBox.ShowDialogCentered(this.ParentForm, dialog);
	}

	private void BrowseLogFile() {
		// The name is cleared first so an old one is not offered when the text box is empty or its
		// folder is missing.
		this.m_fileBrowser.FileName = null;

		// Attempt to set the default file name to the current file name, else no filename
		if (!string.IsNullOrEmpty(this.m_txtFileSelect.Text.Trim())) {
			var currentFile = new FileInfo(this.m_txtFileSelect.Text.Trim());
			// The typed path is proposed only when its folder exists; a path in a missing folder
			// leaves the dialog without a file name.
			if (currentFile.Directory is { Exists: true }) {
				this.m_fileBrowser.FileName = currentFile.FullName;
			}
		}

		var result = LantariaMessageBox.ShowDialogCentered(this.ParentForm, this.m_fileBrowser);
		// Any result other than OK leaves the text box unchanged.
		if (result == DialogResult.OK) {
			this.m_txtFileSelect.Text = this.m_fileBrowser.FileName;
		}
	}

	private void InitializeComponent() {
		var resources       = new ComponentResourceManager(typeof(LogSettingsPane));
		var radioGroupItem1 = new RadioGroupItem();
		var radioGroupItem2 = new RadioGroupItem();
		var radioGroupItem3 = new RadioGroupItem();
		var radioGroupItem4 = new RadioGroupItem();
		var radioGroupItem5 = new RadioGroupItem();
		var radioGroupItem6 = new RadioGroupItem();
		this.m_fileBrowser                 = new SaveFileDialog();
		this.m_btnAdvanced                 = new SimpleButton();
		this.m_tlpMainLayout               = new TableLayoutPanel();
		this.m_gbxLogLevel                 = new GroupControl();
		this.m_pnlLogLevel                 = new RadioGroup();
		this.m_gbxLogFileName              = new GroupControl();
		this.m_tableLayoutPanelLogFileName = new TableLayoutPanel();
		this.m_txtFileSelect               = new ButtonEdit();
		this.m_tlpBottomLayout             = new TableLayoutPanel();
		this.m_tlpMainLayout.SuspendLayout();
		((ISupportInitialize)this.m_gbxLogLevel).BeginInit();
		((ISupportInitialize)this.m_pnlLogLevel.Properties).BeginInit();
		((ISupportInitialize)this.m_gbxLogFileName).BeginInit();
		this.m_tableLayoutPanelLogFileName.SuspendLayout();
		((ISupportInitialize)this.m_txtFileSelect.Properties).BeginInit();
		this.m_tlpBottomLayout.SuspendLayout();
		this.SuspendLayout();

		// m_btnAdvanced
		resources.ApplyResources(this.m_btnAdvanced, "m_btnAdvanced");
		this.m_btnAdvanced.Name  =  "m_btnAdvanced";
		this.m_btnAdvanced.Click += this.OnAdvancedClick;

		// m_tlpMainLayout
		resources.ApplyResources(this.m_tlpMainLayout, "m_tlpMainLayout");
		this.m_tlpMainLayout.Controls.Add(this.m_gbxLogLevel, 0, 1);
		this.m_tlpMainLayout.Controls.Add(this.m_gbxLogFileName, 0, 0);
		this.m_tlpMainLayout.Controls.Add(this.m_tlpBottomLayout, 0, 3);
		this.m_tlpMainLayout.Name = "m_tlpMainLayout";

		// m_gbxLogLevel
		this.m_gbxLogLevel.Controls.Add(this.m_pnlLogLevel);
		resources.ApplyResources(this.m_gbxLogLevel, "m_gbxLogLevel");
		this.m_gbxLogLevel.Name = "m_gbxLogLevel";

		// m_pnlLogLevel
		this.m_pnlLogLevel.AutoSizeInLayoutControl = true;
		resources.ApplyResources(this.m_pnlLogLevel, "m_pnlLogLevel");
		this.m_pnlLogLevel.Name                                       = "m_pnlLogLevel";
		this.m_pnlLogLevel.Properties.Appearance.BackColor            = (System.Drawing.Color)resources.GetObject("m_pnlLogLevel.Properties.Appearance.BackColor");
		this.m_pnlLogLevel.Properties.Appearance.Options.UseBackColor = true;
		this.m_pnlLogLevel.Properties.BorderStyle                     = BorderStyles.NoBorder;
		resources.ApplyResources(radioGroupItem1, "radioGroupItem1");
		radioGroupItem1.Value = 0;
		resources.ApplyResources(radioGroupItem2, "radioGroupItem2");
		radioGroupItem2.Value = 6;
		resources.ApplyResources(radioGroupItem3, "radioGroupItem3");
		radioGroupItem3.Value = 5;
		resources.ApplyResources(radioGroupItem4, "radioGroupItem4");
		radioGroupItem4.Value = 4;
		resources.ApplyResources(radioGroupItem5, "radioGroupItem5");
		radioGroupItem5.Value = 3;
		resources.ApplyResources(radioGroupItem6, "radioGroupItem6");
		radioGroupItem6.Value = 2;
		this.m_pnlLogLevel.Properties.Items.AddRange(new[] {
			radioGroupItem1,
			radioGroupItem2,
			radioGroupItem3,
			radioGroupItem4,
			radioGroupItem5,
			radioGroupItem6
		});

		// m_gbxLogFileName
		resources.ApplyResources(this.m_gbxLogFileName, "m_gbxLogFileName");
		this.m_gbxLogFileName.Controls.Add(this.m_tableLayoutPanelLogFileName);
		this.m_gbxLogFileName.Name = "m_gbxLogFileName";

		// m_tableLayoutPanelLogFileName
		resources.ApplyResources(this.m_tableLayoutPanelLogFileName, "m_tableLayoutPanelLogFileName");
		this.m_tableLayoutPanelLogFileName.Controls.Add(this.m_txtFileSelect, 0, 0);
		this.m_tableLayoutPanelLogFileName.Name = "m_tableLayoutPanelLogFileName";

		// m_txtFileSelect
		resources.ApplyResources(this.m_txtFileSelect, "m_txtFileSelect");
		this.m_txtFileSelect.Name = "m_txtFileSelect";
		this.m_txtFileSelect.Properties.Buttons.AddRange(new[] {
			new EditorButton()
		});
		this.m_txtFileSelect.ButtonClick += this.OnFileSelectButtonClick;
		this.m_txtFileSelect.DoubleClick += this.OnFileSelectClick;

		// m_tlpBottomLayout
		resources.ApplyResources(this.m_tlpBottomLayout, "m_tlpBottomLayout");
		this.m_tlpBottomLayout.Controls.Add(this.m_btnAdvanced, 1, 0);
		this.m_tlpBottomLayout.Name = "m_tlpBottomLayout";

		// LogSettingsPane
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.m_tlpMainLayout);
		this.GroupName        = "General";
		this.Name             = "LogSettingsPane";
		this.SettingsItemName = "Technical Log";
		this.m_tlpMainLayout.ResumeLayout(false);
		this.m_tlpMainLayout.PerformLayout();
		((ISupportInitialize)this.m_gbxLogLevel).EndInit();
		((ISupportInitialize)this.m_pnlLogLevel.Properties).EndInit();
		((ISupportInitialize)this.m_gbxLogFileName).EndInit();
		this.m_tableLayoutPanelLogFileName.ResumeLayout(false);
		((ISupportInitialize)this.m_txtFileSelect.Properties).EndInit();
		this.m_tlpBottomLayout.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	#endregion
	#endregion
}
