/*
 * Settings page where the user picks an application skin or palette and chooses whether form skins
 * are allowed, backed by the shared LantariaApplicationAppearanceSettings instance. The
 * constructor builds the controls and then fills the combo box from the instance's available
 * skins, so the list exists before LoadInitialValue selects the stored entry and check state. The
 * Apply button passes the current choices to ApplySettings as arguments, without setting the
 * instance's properties or calling Save. ProcessChanges writes both values, saves and applies
 * them, and CancelOption reloads the stored values and applies them again after any preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Settings;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public class ApplicationAppearanceSettingsPane : SettingsItemPaneBase {
	#region Fields

	private IContainer         components;
	private TableLayoutPanel   m_pnlContent;
	private GroupControl       m_gbxApplicationAppearance;
	private LabelControl       m_lblPalette;
	private ComboBoxEdit       m_cmbPalette;
	private TableLayoutPanel   m_tlpMainLayout;
	private TableLayoutPanel   m_tlpBottomLayout;
	private SimpleButton       m_btnApply;
	private CheckEdit          m_checkEditAllowFormSkins;
	#endregion

	#region Properties

	[Browsable(false)]
	public override Guid Id => new Guid("60512CD2-E06F-44ae-BE8F-82E586ED3E35");
	#endregion

	#region Constructor

	public ApplicationAppearanceSettingsPane() {
		this.InitializeComponent();
		this.PopulateComboBox();
	}
	#endregion

	#region Methods

	/// <summary>
	/// Combo entries are matched by their Text against the stored skin name; if none matches, the
	/// current selection is left as it is.
	/// </summary>
	public override void LoadInitialValue() {
		var selectedSkinName = LantariaApplicationAppearanceSettings.Instance.SelectedSkinName;
		foreach (AppearanceItem item in this.m_cmbPalette.Properties.Items) {
			if (item.Text != selectedSkinName) {
				continue;
			}

			this.m_cmbPalette.SelectedItem = item;
			break;
		}

		this.m_checkEditAllowFormSkins.Checked = LantariaApplicationAppearanceSettings.Instance.AllowFormSkins;
	}

	public override void ProcessChanges() {
		// When nothing is selected, the stored skin name is assigned to itself, so it is kept.
		LantariaApplicationAppearanceSettings.Instance.SelectedSkinName = this.m_cmbPalette.SelectedItem?.ToString() ?? LantariaApplicationAppearanceSettings.Instance.SelectedSkinName;
		LantariaApplicationAppearanceSettings.Instance.AllowFormSkins   = this.m_checkEditAllowFormSkins.Checked;
		LantariaApplicationAppearanceSettings.Instance.Save();
		LantariaApplicationAppearanceSettings.Instance.ApplySettings();
	}

	public override void CancelOption() {
		this.LoadInitialValue();
		// The parameterless ApplySettings call applies the stored values again after a preview
		// made with the Apply button.
		LantariaApplicationAppearanceSettings.Instance.ApplySettings();
	}

	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	#region Private Methods

	private void PopulateComboBox() {
		// Clearing first keeps a repeated call from adding duplicate entries.
		this.m_cmbPalette.Properties.Items.Clear();
		this.m_cmbPalette.Properties.Items.AddRange(LantariaApplicationAppearanceSettings.Instance.AvailableSkins);
	}

	private void OnApplyClick(object sender, EventArgs e) {
		// This is null when no entry is selected and is passed on unchanged.
		var selectedSkinName  = this.m_cmbPalette.SelectedItem?.ToString();
		var allowFormSkinning = this.m_checkEditAllowFormSkins.Checked;
		LantariaApplicationAppearanceSettings.Instance.ApplySettings(selectedSkinName, allowFormSkinning);
	}

	/// <summary>
	/// The form-skins check box stays usable only while the selected entry is a skin; any other
	/// entry type disables it.
	/// </summary>
	private void OnPaletteSelectedIndexChanged(object sender, EventArgs e) {
		if ((this.m_cmbPalette.SelectedItem as AppearanceItem).Type == AppearanceItemType.Skin) {
			this.m_checkEditAllowFormSkins.Enabled = true;
		}
		else {
			this.m_checkEditAllowFormSkins.Enabled = false;
		}
	}

	private void InitializeComponent() {
		var resources = new ComponentResourceManager(typeof(ApplicationAppearanceSettingsPane));
		this.m_pnlContent                = new TableLayoutPanel();
		this.m_tlpBottomLayout           = new TableLayoutPanel();
		this.m_btnApply                  = new SimpleButton();
		this.m_gbxApplicationAppearance  = new GroupControl();
		this.m_tlpMainLayout             = new TableLayoutPanel();
		this.m_checkEditAllowFormSkins   = new CheckEdit();
		this.m_lblPalette                = new LabelControl();
		this.m_cmbPalette                = new ComboBoxEdit();
		this.m_pnlContent.SuspendLayout();
		this.m_tlpBottomLayout.SuspendLayout();
		((ISupportInitialize)this.m_gbxApplicationAppearance).BeginInit();
		this.m_gbxApplicationAppearance.SuspendLayout();
		this.m_tlpMainLayout.SuspendLayout();
		((ISupportInitialize)this.m_checkEditAllowFormSkins.Properties).BeginInit();
		((ISupportInitialize)this.m_cmbPalette.Properties).BeginInit();
		this.SuspendLayout();

		// m_pnlContent
		resources.ApplyResources(this.m_pnlContent, "m_pnlContent");
		this.m_pnlContent.Controls.Add(this.m_tlpBottomLayout, 0, 2);
		this.m_pnlContent.Controls.Add(this.m_gbxApplicationAppearance, 0, 0);
		this.m_pnlContent.Name = "m_pnlContent";

		// m_tlpBottomLayout
		resources.ApplyResources(this.m_tlpBottomLayout, "m_tlpBottomLayout");
		this.m_tlpBottomLayout.Controls.Add(this.m_btnApply, 1, 0);
		this.m_tlpBottomLayout.Name = "m_tlpBottomLayout";

		// m_btnApply
		resources.ApplyResources(this.m_btnApply, "m_btnApply");
		this.m_btnApply.Name  =  "m_btnApply";
		this.m_btnApply.Click += this.OnApplyClick;

		// m_gbxApplicationAppearance
		resources.ApplyResources(this.m_gbxApplicationAppearance, "m_gbxApplicationAppearance");
		this.m_gbxApplicationAppearance.Controls.Add(this.m_tlpMainLayout);
		this.m_gbxApplicationAppearance.Name = "m_gbxApplicationAppearance";

		// m_tlpMainLayout
		resources.ApplyResources(this.m_tlpMainLayout, "m_tlpMainLayout");
		this.m_tlpMainLayout.Controls.Add(this.m_checkEditAllowFormSkins, 0, 1);
		this.m_tlpMainLayout.Controls.Add(this.m_lblPalette, 0, 0);
		this.m_tlpMainLayout.Controls.Add(this.m_cmbPalette, 1, 0);
		this.m_tlpMainLayout.Name = "m_tlpMainLayout";
		this.m_tlpMainLayout.SetColumnSpan(this.m_checkEditAllowFormSkins, 2);

		// m_checkEditAllowFormSkins
		resources.ApplyResources(this.m_checkEditAllowFormSkins, "m_checkEditAllowFormSkins");
		this.m_checkEditAllowFormSkins.Name                 = "m_checkEditAllowFormSkins";
		this.m_checkEditAllowFormSkins.Properties.AutoWidth = true;
		this.m_checkEditAllowFormSkins.Properties.Caption   = resources.GetString("m_checkEditAllowFormSkins.Properties.Caption");

		// m_lblPalette
		resources.ApplyResources(this.m_lblPalette, "m_lblPalette");
		this.m_lblPalette.Name = "m_lblPalette";

		// m_cmbPalette
		resources.ApplyResources(this.m_cmbPalette, "m_cmbPalette");
		this.m_cmbPalette.Name = "m_cmbPalette";
		this.m_cmbPalette.Properties.Buttons.AddRange(new[] {
			new EditorButton((ButtonPredefines)resources.GetObject("m_cmbPalette.Properties.Buttons"))
		});
		this.m_cmbPalette.Properties.TextEditStyle =  TextEditStyles.DisableTextEditor;
		this.m_cmbPalette.SelectedIndexChanged     += this.OnPaletteSelectedIndexChanged;

		// ApplicationAppearanceSettingsPane
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.m_pnlContent);
		this.GroupName        = "General";
		this.Name             = "ApplicationAppearanceSettingsPane";
		this.SettingsItemName = "Appearance";
		this.m_pnlContent.ResumeLayout(false);
		this.m_pnlContent.PerformLayout();
		this.m_tlpBottomLayout.ResumeLayout(false);
		((ISupportInitialize)this.m_gbxApplicationAppearance).EndInit();
		this.m_gbxApplicationAppearance.ResumeLayout(false);
		this.m_gbxApplicationAppearance.PerformLayout();
		this.m_tlpMainLayout.ResumeLayout(false);
		this.m_tlpMainLayout.PerformLayout();
		((ISupportInitialize)this.m_checkEditAllowFormSkins.Properties).EndInit();
		((ISupportInitialize)this.m_cmbPalette.Properties).EndInit();
		this.ResumeLayout(false);
	}
	#endregion
	#endregion
}
