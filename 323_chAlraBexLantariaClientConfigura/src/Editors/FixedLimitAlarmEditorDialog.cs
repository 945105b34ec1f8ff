/*
 * A modal dialog that edits several fixed limit alarms at once in a grid, with read-only unit and
 * hysteresis fields below it. Setting AlarmCollection passes the array to the grid. The grid's
 * AlarmParametersDetermined event fills the two read-only fields. OK asks the grid to edit the
 * collection and then closes the dialog; Cancel closes it without that step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Editors
{
    public class FixedLimitAlarmEditorDialog : Form
    {
        private object[] m_alarmCollection;
        private IContainer components;
        private NUIPanel m_pnlGrid;
        private NUIPanel m_pnlButtons;
        private XmcMultiEditFixedLimitAlarmGrid m_xmcFixedLimitAlarmGrid;
        private NButton m_btnCancel;
        private NButton m_btnOK;
        private NUIPanel m_pnlReadOnly;
        private TableLayoutPanel m_tlPanel;
        private Label m_lblAlarmUnit;
        private LantariaTextBox m_txtAlarmUnit;
        private LantariaTextBox m_txtAlarmHysteresis;
        private Label m_lblAlarmHysteresis;

        /// <summary>
        /// The setter passes the same array to the grid, and the getter returns the stored array.
        /// </summary>
        public object[] AlarmCollection
        {
            get
            {
                return m_alarmCollection;
            }
            set
            {
                m_alarmCollection = value;
                m_xmcFixedLimitAlarmGrid.AlarmCollection = m_alarmCollection;
            }
        }

        public FixedLimitAlarmEditorDialog()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because the grid is created there.
            m_xmcFixedLimitAlarmGrid.AlarmParametersDetermined += OnAlarmParametersDetermined;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // This runs only on OK, before the dialog closes; Cancel skips it.
            m_xmcFixedLimitAlarmGrid.EditAlarmCollection();
            Close();
        }

        /// <summary>
        /// A null unit shows as empty text, and so does a hysteresis with no value; a hysteresis of
        /// 0.5 is shown through float's ToString in the current culture.
        /// </summary>
        private void OnAlarmParametersDetermined(object sender, EventArgs<Unit, float?> e)
        {
            m_txtAlarmUnit.Text = e.Data?.ToString() ?? string.Empty;
            m_txtAlarmHysteresis.Text = e.Data2.HasValue ? e.Data2.ToString() : string.Empty;
        }

        #region Windows Form Designer generated code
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FixedLimitAlarmEditorDialog));
            this.m_pnlGrid = new NUIPanel();
            this.m_xmcFixedLimitAlarmGrid = new XmcMultiEditFixedLimitAlarmGrid();
            this.m_pnlButtons = new NUIPanel();
            this.m_btnCancel = new NButton();
            this.m_btnOK = new NButton();
            this.m_pnlReadOnly = new NUIPanel();
            this.m_tlPanel = new TableLayoutPanel();
            this.m_lblAlarmUnit = new Label();
            this.m_txtAlarmUnit = new LantariaTextBox();
            this.m_txtAlarmHysteresis = new LantariaTextBox();
            this.m_lblAlarmHysteresis = new Label();
            this.m_pnlGrid.SuspendLayout();
            this.m_pnlButtons.SuspendLayout();
            this.m_pnlReadOnly.SuspendLayout();
            this.m_tlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlGrid
            // 
            this.m_pnlGrid.Controls.Add(this.m_xmcFixedLimitAlarmGrid);
            resources.ApplyResources(this.m_pnlGrid, "m_pnlGrid");
            this.m_pnlGrid.Name = "m_pnlGrid";
            // 
            // m_xmcFixedLimitAlarmGrid
            // 
            this.m_xmcFixedLimitAlarmGrid.AlarmCollection = null;
            resources.ApplyResources(this.m_xmcFixedLimitAlarmGrid, "m_xmcFixedLimitAlarmGrid");
            this.m_xmcFixedLimitAlarmGrid.Name = "m_xmcFixedLimitAlarmGrid";
            // 
            // m_pnlButtons
            // 
            this.m_pnlButtons.Controls.Add(this.m_btnCancel);
            this.m_pnlButtons.Controls.Add(this.m_btnOK);
            resources.ApplyResources(this.m_pnlButtons, "m_pnlButtons");
            this.m_pnlButtons.Name = "m_pnlButtons";
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new EventHandler(this.OnCancelClick);
            // 
            // m_btnOK
            // 
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new EventHandler(this.OnOkClick);
            // 
            // m_pnlReadOnly
            // 
            this.m_pnlReadOnly.Controls.Add(this.m_tlPanel);
            resources.ApplyResources(this.m_pnlReadOnly, "m_pnlReadOnly");
            this.m_pnlReadOnly.Name = "m_pnlReadOnly";
            // 
            // m_tlPanel
            // 
            resources.ApplyResources(this.m_tlPanel, "m_tlPanel");
            this.m_tlPanel.Controls.Add(this.m_lblAlarmUnit, 0, 0);
            this.m_tlPanel.Controls.Add(this.m_txtAlarmUnit, 1, 0);
            this.m_tlPanel.Controls.Add(this.m_txtAlarmHysteresis, 3, 0);
            this.m_tlPanel.Controls.Add(this.m_lblAlarmHysteresis, 2, 0);
            this.m_tlPanel.Name = "m_tlPanel";
            // 
            // m_lblAlarmUnit
            // 
            resources.ApplyResources(this.m_lblAlarmUnit, "m_lblAlarmUnit");
            this.m_lblAlarmUnit.Name = "m_lblAlarmUnit";
            // 
            // m_txtAlarmUnit
            // 
            resources.ApplyResources(this.m_txtAlarmUnit, "m_txtAlarmUnit");
            this.m_txtAlarmUnit.FieldReadOnly = false;
            this.m_txtAlarmUnit.InformationMessage = "";
            this.m_txtAlarmUnit.IsForwardNavigation = false;
            this.m_txtAlarmUnit.Name = "m_txtAlarmUnit";
            this.m_txtAlarmUnit.NavigationName = null;
            this.m_txtAlarmUnit.ReadOnly = true;
            this.m_txtAlarmUnit.ShowNavigation = false;
            this.m_txtAlarmUnit.TabStop = false;
            this.m_txtAlarmUnit.UseSystemPasswordChar = false;
            // 
            // m_txtAlarmHysteresis
            // 
            resources.ApplyResources(this.m_txtAlarmHysteresis, "m_txtAlarmHysteresis");
            this.m_txtAlarmHysteresis.FieldReadOnly = false;
            this.m_txtAlarmHysteresis.InformationMessage = "";
            this.m_txtAlarmHysteresis.IsForwardNavigation = false;
            this.m_txtAlarmHysteresis.Name = "m_txtAlarmHysteresis";
            this.m_txtAlarmHysteresis.NavigationName = null;
            this.m_txtAlarmHysteresis.ReadOnly = true;
            this.m_txtAlarmHysteresis.ShowNavigation = false;
            this.m_txtAlarmHysteresis.TabStop = false;
            this.m_txtAlarmHysteresis.UseSystemPasswordChar = false;
            // 
            // m_lblAlarmHysteresis
            // 
            resources.ApplyResources(this.m_lblAlarmHysteresis, "m_lblAlarmHysteresis");
            this.m_lblAlarmHysteresis.Name = "m_lblAlarmHysteresis";
            // 
            // FixedLimitAlarmEditorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlReadOnly);
            this.Controls.Add(this.m_pnlButtons);
            this.Controls.Add(this.m_pnlGrid);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FixedLimitAlarmEditorDialog";
            this.m_pnlGrid.ResumeLayout(false);
            this.m_pnlButtons.ResumeLayout(false);
            this.m_pnlReadOnly.ResumeLayout(false);
            this.m_tlPanel.ResumeLayout(false);
            this.m_tlPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
