/*
 * A fixed-size modal form that asks whether to cancel, showing a question icon, a message label
 * and an optional clean-up check box. The Yes and No buttons carry DialogResult values, so
 * ShowDialog returns Yes or No; Enter maps to Yes and Escape to No. Callers set Message and
 * CleanUpVisible before showing the form and read CleanUp afterwards.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria;

public class DxCancelProgressDialog : XtraForm
{
    private IContainer components;

    private TableLayoutPanel m_tableLayoutPanel;

    private SimpleButton m_simpleButtonNo;

    private SimpleButton m_simpleButtonYes;

    private Panel m_panelImage;

    private CheckEdit m_checkEditCleanUp;

    private LabelControl m_labelControl;

    public string Message
    {
        set
        {
            m_labelControl.Text = value;
        }
    }

    public bool CleanUpVisible
    {
        set
        {
            m_checkEditCleanUp.Visible = value;
        }
    }

    public bool CleanUp => m_checkEditCleanUp.Checked;

    public DxCancelProgressDialog()
    {
        InitializeComponent();
    }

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
        m_tableLayoutPanel = new TableLayoutPanel();
        m_simpleButtonYes = new SimpleButton();
        m_simpleButtonNo = new SimpleButton();
        m_panelImage = new Panel();
        m_checkEditCleanUp = new CheckEdit();
        m_labelControl = new LabelControl();
        m_tableLayoutPanel.SuspendLayout();
        ((ISupportInitialize)m_checkEditCleanUp.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tableLayoutPanel
        // 
        m_tableLayoutPanel.ColumnCount = 4;
        m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        m_tableLayoutPanel.Controls.Add(m_simpleButtonYes, 2, 2);
        m_tableLayoutPanel.Controls.Add(m_simpleButtonNo, 3, 2);
        m_tableLayoutPanel.Controls.Add(m_panelImage, 0, 0);
        m_tableLayoutPanel.Controls.Add(m_checkEditCleanUp, 1, 1);
        m_tableLayoutPanel.Controls.Add(m_labelControl, 1, 0);
        m_tableLayoutPanel.Dock = DockStyle.Fill;
        m_tableLayoutPanel.Location = new Point(10, 10);
        m_tableLayoutPanel.Name = "m_tableLayoutPanel";
        m_tableLayoutPanel.RowCount = 3;
        m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        m_tableLayoutPanel.RowStyles.Add(new RowStyle());
        m_tableLayoutPanel.RowStyles.Add(new RowStyle());
        m_tableLayoutPanel.Size = new Size(310, 86);
        m_tableLayoutPanel.TabIndex = 0;
        // 
        // m_simpleButtonYes
        // 
        m_simpleButtonYes.DialogResult = DialogResult.Yes;
        m_simpleButtonYes.Location = new Point(151, 60);
        m_simpleButtonYes.Name = "m_simpleButtonYes";
        m_simpleButtonYes.Size = new Size(75, 23);
        m_simpleButtonYes.TabIndex = 0;
        m_simpleButtonYes.Text = "Yes";
        // 
        // m_simpleButtonNo
        // 
        m_simpleButtonNo.DialogResult = DialogResult.No;
        m_simpleButtonNo.Location = new Point(232, 60);
        m_simpleButtonNo.Name = "m_simpleButtonNo";
        m_simpleButtonNo.Size = new Size(75, 23);
        m_simpleButtonNo.TabIndex = 1;
        m_simpleButtonNo.Text = "No";
        // 
        // m_panelImage
        // 
        m_panelImage.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        m_panelImage.BackgroundImage = Winform.Properties.Resources.question;
        m_panelImage.Location = new Point(3, 3);
        m_panelImage.Name = "m_panelImage";
        m_panelImage.Size = new Size(32, 26);
        m_panelImage.TabIndex = 2;
        // 
        // m_checkEditCleanUp
        // 
        m_checkEditCleanUp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        m_tableLayoutPanel.SetColumnSpan(m_checkEditCleanUp, 3);
        m_checkEditCleanUp.Location = new Point(41, 35);
        m_checkEditCleanUp.Name = "m_checkEditCleanUp";
        m_checkEditCleanUp.Properties.Caption = "Clean up";
        m_checkEditCleanUp.Size = new Size(266, 19);
        m_checkEditCleanUp.TabIndex = 3;
        // 
        // m_labelControl
        // 
        m_labelControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        m_labelControl.AutoSizeMode = LabelAutoSizeMode.Vertical;
        m_tableLayoutPanel.SetColumnSpan(m_labelControl, 3);
        m_labelControl.Location = new Point(41, 9);
        m_labelControl.Name = "m_labelControl";
        m_labelControl.Size = new Size(266, 13);
        m_labelControl.TabIndex = 4;
        m_labelControl.Text = "Do you want to cancel?";
        // 
        // DxCancelProgressDialog
        // 
        AcceptButton = m_simpleButtonYes;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = m_simpleButtonNo;
        ClientSize = new Size(330, 106);
        Controls.Add(m_tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "DxCancelProgressDialog";
        Padding = new Padding(10);
        StartPosition = FormStartPosition.CenterParent;
        Text = "Cancel";
        m_tableLayoutPanel.ResumeLayout(false);
        ((ISupportInitialize)m_checkEditCleanUp.Properties).EndInit();
        ResumeLayout(false);
    }
}
