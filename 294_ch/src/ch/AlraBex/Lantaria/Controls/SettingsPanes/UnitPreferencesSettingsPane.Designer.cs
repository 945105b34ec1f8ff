#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0414
namespace ch.AlraBex.Lantaria.Controls.SettingsPanes {
    partial class UnitPreferencesSettingsPane {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ch.AlraBex.Lantaria.Controls.SettingsPanes.UnitPreferencesSettingsPane));
            this.m_pnlDetail = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlTop = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblUnitSet = new DevExpress.XtraEditors.LabelControl();
            this.m_cmbUnitSet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_btnUnitSet = new DevExpress.XtraEditors.SimpleButton();
            this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
            this.m_lstDetail = new DevExpress.XtraTreeList.TreeList();
            this.m_repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_pnlBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDefaultAngleConvention = new DevExpress.XtraEditors.LabelControl();
            this.m_cmbAngleConvention = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelControlReadOnlyWarning = new DevExpress.XtraEditors.LabelControl();
            this._lblPlotLayoutConvention = new DevExpress.XtraEditors.LabelControl();
            this._cmbPlotLayoutConvention = new DevExpress.XtraEditors.ComboBoxEdit();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.m_pnlDetail.SuspendLayout();
            this.m_pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbUnitSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).BeginInit();
            this.m_pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbAngleConvention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cmbPlotLayoutConvention.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlDetail
            // 
            resources.ApplyResources(this.m_pnlDetail, "m_pnlDetail");
            this.m_pnlDetail.Controls.Add(this.m_pnlTop, 0, 0);
            this.m_pnlDetail.Controls.Add(this.m_lstDetail, 0, 1);
            this.m_pnlDetail.Controls.Add(this.m_pnlBottom, 0, 2);
            this.m_pnlDetail.Name = "m_pnlDetail";
            // 
            // m_pnlTop
            // 
            resources.ApplyResources(this.m_pnlTop, "m_pnlTop");
            this.m_pnlTop.Controls.Add(this.m_lblUnitSet, 0, 0);
            this.m_pnlTop.Controls.Add(this.m_cmbUnitSet, 1, 0);
            this.m_pnlTop.Controls.Add(this.m_btnUnitSet, 2, 0);
            this.m_pnlTop.Controls.Add(this.m_searchControl, 4, 0);
            this.m_pnlTop.Name = "m_pnlTop";
            // 
            // m_lblUnitSet
            // 
            resources.ApplyResources(this.m_lblUnitSet, "m_lblUnitSet");
            this.m_lblUnitSet.Name = "m_lblUnitSet";
            // 
            // m_cmbUnitSet
            // 
            resources.ApplyResources(this.m_cmbUnitSet, "m_cmbUnitSet");
            this.m_cmbUnitSet.Name = "m_cmbUnitSet";
            this.m_cmbUnitSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_cmbUnitSet.Properties.Buttons"))))});
            this.m_cmbUnitSet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbUnitSet.SelectedIndexChanged += new System.EventHandler(this.OnActiveUnitSetChanged);
            // 
            // m_btnUnitSet
            // 
            resources.ApplyResources(this.m_btnUnitSet, "m_btnUnitSet");
            this.m_btnUnitSet.Name = "m_btnUnitSet";
            this.m_btnUnitSet.Click += new System.EventHandler(this.OnManageUnitSetsClick);
            // 
            // m_searchControl
            // 
            resources.ApplyResources(this.m_searchControl, "m_searchControl");
            this.m_searchControl.EmptyValueText = "Search";
            this.m_searchControl.Name = "m_searchControl";
            this.m_searchControl.SearchEditValueChanged += this.OnSearchEditValueChanged;
            // 
            // m_lstDetail
            // 
            this.m_lstDetail.DataSource = null;
            resources.ApplyResources(this.m_lstDetail, "m_lstDetail");
            this.m_lstDetail.Name = "m_lstDetail";
            this.m_lstDetail.OptionsLayout.AddNewColumns = false;
            this.m_lstDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_lstDetail.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.m_lstDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.m_lstDetail.OptionsView.ShowHorzLines = false;
            this.m_lstDetail.OptionsView.ShowIndicator = false;
            this.m_lstDetail.OptionsView.ShowRoot = false;
            this.m_lstDetail.OptionsView.ShowVertLines = false;
            this.m_lstDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemComboBox,
            this.m_repositoryItemCheckEdit});
            this.m_lstDetail.FilterNode += this.OnFilterNode;
            this.m_lstDetail.ShownEditor += this.OnTreeListShowEditor;
            this.m_lstDetail.CustomDrawColumnHeader += this.OnTreeListCustomDrawColumnHeader;
            this.m_lstDetail.CustomDrawNodeCell += this.OnCustomDrawNodeCell;
            this.m_lstDetail.PopupMenuShowing += this.OnTreeListPopupMenuShowing;
            this.m_lstDetail.MouseDoubleClick += this.OnDetailListDoubleClick;
            // 
            // m_repositoryItemComboBox
            // 
            this.m_repositoryItemComboBox.AutoComplete = false;
            resources.ApplyResources(this.m_repositoryItemComboBox, "m_repositoryItemComboBox");
            this.m_repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_repositoryItemComboBox.Buttons"))))});
            this.m_repositoryItemComboBox.Name = "m_repositoryItemComboBox";
            this.m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_repositoryItemComboBox.EditValueChanged += this.OnDefaultUnitChanged;
            this.m_repositoryItemComboBox.ParseEditValue += this.OnParsingDefaultUnitValue;
            // 
            // m_repositoryItemCheckEdit
            // 
            resources.ApplyResources(this.m_repositoryItemCheckEdit, "m_repositoryItemCheckEdit");
            this.m_repositoryItemCheckEdit.Name = "m_repositoryItemCheckEdit";
            this.m_repositoryItemCheckEdit.EditValueChanged += this.OnEnabledChanged;
            // 
            // m_pnlBottom
            // 
            resources.ApplyResources(this.m_pnlBottom, "m_pnlBottom");
            this.m_pnlBottom.Controls.Add(this.m_lblDefaultAngleConvention, 0, 2);
            this.m_pnlBottom.Controls.Add(this.m_cmbAngleConvention, 1, 2);
            this.m_pnlBottom.Controls.Add(this.m_btnEdit, 3, 0);
            this.m_pnlBottom.Controls.Add(this.m_labelControlReadOnlyWarning, 0, 0);
            this.m_pnlBottom.Controls.Add(this._lblPlotLayoutConvention, 0, 3);
            this.m_pnlBottom.Controls.Add(this._cmbPlotLayoutConvention, 1, 3);
            this.m_pnlBottom.Name = "m_pnlBottom";
            // 
            // m_lblDefaultAngleConvention
            // 
            resources.ApplyResources(this.m_lblDefaultAngleConvention, "m_lblDefaultAngleConvention");
            this.m_lblDefaultAngleConvention.Name = "m_lblDefaultAngleConvention";
            // 
            // m_cmbAngleConvention
            // 
            resources.ApplyResources(this.m_cmbAngleConvention, "m_cmbAngleConvention");
            this.m_cmbAngleConvention.Name = "m_cmbAngleConvention";
            this.m_cmbAngleConvention.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_cmbAngleConvention.Properties.Buttons"))))});
            this.m_cmbAngleConvention.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbAngleConvention.SelectedValueChanged += this.OnComboBoxAngleConventionSelectedValueChanged;
            // 
            // m_btnEdit
            // 
            resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.Click += new System.EventHandler(this.OnEditClick);
            // 
            // m_labelControlReadOnlyWarning
            // 
            this.m_labelControlReadOnlyWarning.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControlReadOnlyWarning.Appearance.Image")));
            this.m_labelControlReadOnlyWarning.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_labelControlReadOnlyWarning.Appearance.Options.UseImage = true;
            this.m_labelControlReadOnlyWarning.Appearance.Options.UseImageAlign = true;
            resources.ApplyResources(this.m_labelControlReadOnlyWarning, "m_labelControlReadOnlyWarning");
            this.m_pnlBottom.SetColumnSpan(this.m_labelControlReadOnlyWarning, 2);
            this.m_labelControlReadOnlyWarning.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlReadOnlyWarning.Name = "m_labelControlReadOnlyWarning";
            // 
            // _lblPlotLayoutConvention
            // 
            resources.ApplyResources(this._lblPlotLayoutConvention, "_lblPlotLayoutConvention");
            this._lblPlotLayoutConvention.Name = "_lblPlotLayoutConvention";
            // 
            // _cmbPlotLayoutConvention
            // 
            resources.ApplyResources(this._cmbPlotLayoutConvention, "_cmbPlotLayoutConvention");
            this._cmbPlotLayoutConvention.Name = "_cmbPlotLayoutConvention";
            this._cmbPlotLayoutConvention.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("_cmbPlotLayoutConvention.Properties.Buttons"))))});
            this._cmbPlotLayoutConvention.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this._cmbPlotLayoutConvention.SelectedValueChanged += this.OnComboBoxPlotLayoutConventionSelectedValueChanged;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem1.ImageOptions.ImageIndex")));
            this.barButtonItem1.Name = "barButtonItem1";
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            // 
            // UnitPreferencesSettingsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlDetail);
            this.GroupName = "General";
            this.Name = "UnitPreferencesSettingsPane";
            this.SettingsItemName = "Units";
            this.m_pnlDetail.ResumeLayout(false);
            this.m_pnlDetail.PerformLayout();
            this.m_pnlTop.ResumeLayout(false);
            this.m_pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbUnitSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemCheckEdit)).EndInit();
            this.m_pnlBottom.ResumeLayout(false);
            this.m_pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbAngleConvention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cmbPlotLayoutConvention.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_pnlDetail;
        private DevExpress.XtraTreeList.TreeList m_lstDetail;
        private DevExpress.XtraEditors.SimpleButton m_btnEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.LabelControl m_lblUnitSet;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbUnitSet;
        private DevExpress.XtraEditors.SimpleButton m_btnUnitSet;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repositoryItemComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repositoryItemCheckEdit;
        private SearchControl m_searchControl;
        private System.Windows.Forms.TableLayoutPanel m_pnlBottom;
        private System.Windows.Forms.TableLayoutPanel m_pnlTop;
        private DevExpress.XtraEditors.LabelControl m_labelControlReadOnlyWarning;
        private DevExpress.XtraEditors.LabelControl m_lblDefaultAngleConvention;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbAngleConvention;
        private DevExpress.XtraEditors.LabelControl _lblPlotLayoutConvention;
        private DevExpress.XtraEditors.ComboBoxEdit _cmbPlotLayoutConvention;
    }
}
