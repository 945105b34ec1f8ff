using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes
{
    partial class OpcProcessingBlockPane
    {
        #region Members

        private IContainer components;
        private NUIPanel m_panTop;
        private NUIPanel m_panBottom;
        private NSplitter m_splMain;
        private TableLayoutPanel m_tlpBottom;
        private TableLayoutPanel m_tlpTop;
        private Label m_lblDataEntities;
        private NTreeList m_tblDataEntities;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private Label m_lblName;
        private Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Label m_lblState;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private Label m_lblSyncUpdateRate;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tmsSyncUpdateRate;
        private Label m_lblReadMode;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxReadMode;

        #endregion

        #region Methods

        //override dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OpcProcessingBlockPane));
            var column1 = new NTreeListColumn();
            m_panTop = new NUIPanel();
            m_tlpTop = new TableLayoutPanel();
            m_lblSyncUpdateRate = new Label();
            m_tmsSyncUpdateRate = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_lblState = new Label();
            m_lblDataEntities = new Label();
            m_tblDataEntities = new NTreeList();
            m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            m_lblName = new Label();
            m_panBottom = new NUIPanel();
            m_tlpBottom = new TableLayoutPanel();
            m_lblDescription = new Label();
            m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            m_splMain = new NSplitter();
            m_cbxReadMode = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            m_lblReadMode = new Label();
            m_panTop.SuspendLayout();
            m_tlpTop.SuspendLayout();
            m_panBottom.SuspendLayout();
            m_tlpBottom.SuspendLayout();
            SuspendLayout();
            //
            // m_panTop
            //
            m_panTop.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_panTop.Controls.Add(m_tlpTop);
            resources.ApplyResources(m_panTop, "m_panTop");
            m_panTop.Name = "m_panTop";
            m_panTop.UseCustomScrollBars = true;
            //
            // m_tlpTop
            //
            resources.ApplyResources(m_tlpTop, "m_tlpTop");
            m_tlpTop.Controls.Add(m_lblReadMode, 3, 1);
            m_tlpTop.Controls.Add(m_cbxReadMode, 4, 1);
            m_tlpTop.Controls.Add(m_lblSyncUpdateRate, 0, 1);
            m_tlpTop.Controls.Add(m_tmsSyncUpdateRate, 1, 1);
            m_tlpTop.Controls.Add(m_edbState, 4, 0);
            m_tlpTop.Controls.Add(m_lblState, 3, 0);
            m_tlpTop.Controls.Add(m_lblDataEntities, 0, 2);
            m_tlpTop.Controls.Add(m_tblDataEntities, 0, 3);
            m_tlpTop.Controls.Add(m_txtName, 1, 0);
            m_tlpTop.Controls.Add(m_lblName, 0, 0);
            m_tlpTop.Name = "m_tlpTop";
            //
            // m_lblSyncUpdateRate
            //
            resources.ApplyResources(m_lblSyncUpdateRate, "m_lblSyncUpdateRate");
            m_lblSyncUpdateRate.Name = "m_lblSyncUpdateRate";
            //
            // m_tmsSyncUpdateRate
            //
            resources.ApplyResources(m_tmsSyncUpdateRate, "m_tmsSyncUpdateRate");
            m_tmsSyncUpdateRate.Name = "m_tmsSyncUpdateRate";
            m_tmsSyncUpdateRate.Value = System.TimeSpan.Parse("23:59:59.9990000");
            //
            // m_edbState
            //
            resources.ApplyResources(m_edbState, "m_edbState");
            m_edbState.Name = "m_edbState";
            m_edbState.Value = false;
            //
            // m_lblState
            //
            resources.ApplyResources(m_lblState, "m_lblState");
            m_lblState.Name = "m_lblState";
            //
            // m_lblDataEntities
            //
            resources.ApplyResources(m_lblDataEntities, "m_lblDataEntities");
            m_tlpTop.SetColumnSpan(m_lblDataEntities, 5);
            m_lblDataEntities.Name = "m_lblDataEntities";
            //
            // m_tblDataEntities
            //
            column1.Header.Name = resources.GetString("columnHeader1.Name");
            column1.Header.Text = resources.GetString("columnHeader1.Text");
            column1.Name = "Name";
            m_tblDataEntities.Columns.AddRange(new NTreeListColumn[] { column1 });
            m_tlpTop.SetColumnSpan(m_tblDataEntities, 5);
            resources.ApplyResources(m_tblDataEntities, "m_tblDataEntities");
            m_tblDataEntities.Name = "m_tblDataEntities";
            //
            // m_txtName
            //
            resources.ApplyResources(m_txtName, "m_txtName");
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.UseDefaultLookAndFeel = true;
            m_txtName.UseSystemPasswordChar = false;
            //
            // m_lblName
            //
            resources.ApplyResources(m_lblName, "m_lblName");
            m_lblName.Name = "m_lblName";
            //
            // m_panBottom
            //
            m_panBottom.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_panBottom.Controls.Add(m_tlpBottom);
            resources.ApplyResources(m_panBottom, "m_panBottom");
            m_panBottom.Name = "m_panBottom";
            m_panBottom.UseCustomScrollBars = true;
            //
            // m_tlpBottom
            //
            resources.ApplyResources(m_tlpBottom, "m_tlpBottom");
            m_tlpBottom.Controls.Add(m_lblDescription, 0, 0);
            m_tlpBottom.Controls.Add(m_txtDescription, 0, 1);
            m_tlpBottom.Name = "m_tlpBottom";
            //
            // m_lblDescription
            //
            resources.ApplyResources(m_lblDescription, "m_lblDescription");
            m_lblDescription.Name = "m_lblDescription";
            //
            // m_txtDescription
            //
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            m_txtDescription.Value = "";
            //
            // m_splMain
            //
            resources.ApplyResources(m_splMain, "m_splMain");
            m_splMain.Name = "m_splMain";
            m_splMain.TabStop = false;
            //
            // m_cbxReadMode
            //
            resources.ApplyResources(m_cbxReadMode, "m_cbxReadMode");
            m_cbxReadMode.DropDownWidth = 0;
            m_cbxReadMode.Editable = false;
            m_cbxReadMode.FieldReadOnly = false;
            m_cbxReadMode.ImageList = null;
            m_cbxReadMode.Name = "m_cbxReadMode";
            m_cbxReadMode.SelectedIndex = -1;
            m_cbxReadMode.SelectedItem = null;
            m_cbxReadMode.SelectedValue = null;
            m_cbxReadMode.Sorted = false;
            m_cbxReadMode.UseAutoDropDownWidth = true;
            m_cbxReadMode.UseAutoFill = true;
            //
            // m_lblReadMode
            //
            resources.ApplyResources(m_lblReadMode, "m_lblReadMode");
            m_lblReadMode.Name = "m_lblReadMode";
            //
            // OpcProcessingBlockPane
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_panTop);
            Controls.Add(m_splMain);
            Controls.Add(m_panBottom);
            MinimumSize = new System.Drawing.Size(500, 445);
            Name = "OpcProcessingBlockPane";
            m_panTop.ResumeLayout(false);
            m_tlpTop.ResumeLayout(false);
            m_tlpTop.PerformLayout();
            m_panBottom.ResumeLayout(false);
            m_tlpBottom.ResumeLayout(false);
            m_tlpBottom.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
