using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

partial class FixedLimitsAlarmEditorDialog
{
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(FixedLimitsAlarmEditorDialog));
        m_pnlGrid = new Nevron.UI.WinForm.Controls.NUIPanel();
        m_fixedLimitsAlarmGrid = new FixedLimitsAlarmGrid();
        m_pnlButtons = new Nevron.UI.WinForm.Controls.NUIPanel();
        m_btnCancel = new Nevron.UI.WinForm.Controls.NButton();
        m_btnOK = new Nevron.UI.WinForm.Controls.NButton();
        m_pnlReadOnly = new Nevron.UI.WinForm.Controls.NUIPanel();
        m_tlPanel = new TableLayoutPanel();
        m_pnlGrid.SuspendLayout();
        m_pnlButtons.SuspendLayout();
        m_pnlReadOnly.SuspendLayout();
        m_tlPanel.SuspendLayout();
        SuspendLayout();
        //
        // m_pnlGrid
        //
        m_pnlGrid.Controls.Add(m_fixedLimitsAlarmGrid);
        resources.ApplyResources(m_pnlGrid, "m_pnlGrid");
        m_pnlGrid.Name = "m_pnlGrid";
        //
        // m_fixedLimitsAlarmGrid
        //
        m_fixedLimitsAlarmGrid.Alarm = null;
        resources.ApplyResources(m_fixedLimitsAlarmGrid, "m_fixedLimitsAlarmGrid");
        m_fixedLimitsAlarmGrid.Name = "m_fixedLimitsAlarmGrid";
        //
        // m_pnlButtons
        //
        m_pnlButtons.Controls.Add(m_btnCancel);
        m_pnlButtons.Controls.Add(m_btnOK);
        resources.ApplyResources(m_pnlButtons, "m_pnlButtons");
        m_pnlButtons.Name = "m_pnlButtons";
        //
        // m_btnCancel
        //
        resources.ApplyResources(m_btnCancel, "m_btnCancel");
        m_btnCancel.Name = "m_btnCancel";
        m_btnCancel.UseVisualStyleBackColor = false;
        m_btnCancel.Click += OnCancelClick;
        //
        // m_btnOK
        //
        resources.ApplyResources(m_btnOK, "m_btnOK");
        m_btnOK.Name = "m_btnOK";
        m_btnOK.UseVisualStyleBackColor = false;
        m_btnOK.Click += OnOkClick;
        //
        // m_pnlReadOnly
        //
        m_pnlReadOnly.Controls.Add(m_tlPanel);
        resources.ApplyResources(m_pnlReadOnly, "m_pnlReadOnly");
        m_pnlReadOnly.Name = "m_pnlReadOnly";
        //
        // m_tlPanel
        //
        resources.ApplyResources(m_tlPanel, "m_tlPanel");
        m_tlPanel.Name = "m_tlPanel";
        //
        // FixedLimitsAlarmEditorDialog
        //
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_pnlReadOnly);
        Controls.Add(m_pnlButtons);
        Controls.Add(m_pnlGrid);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Name = "FixedLimitsAlarmEditorDialog";
        m_pnlGrid.ResumeLayout(false);
        m_pnlButtons.ResumeLayout(false);
        m_pnlReadOnly.ResumeLayout(false);
        m_tlPanel.ResumeLayout(false);
        m_tlPanel.PerformLayout();
        ResumeLayout(false);
    }

    private Nevron.UI.WinForm.Controls.NUIPanel m_pnlGrid;
    private Nevron.UI.WinForm.Controls.NUIPanel m_pnlButtons;
    private FixedLimitsAlarmGrid m_fixedLimitsAlarmGrid;
    private Nevron.UI.WinForm.Controls.NButton m_btnCancel;
    private Nevron.UI.WinForm.Controls.NButton m_btnOK;
    private Nevron.UI.WinForm.Controls.NUIPanel m_pnlReadOnly;
    private TableLayoutPanel m_tlPanel;
}
