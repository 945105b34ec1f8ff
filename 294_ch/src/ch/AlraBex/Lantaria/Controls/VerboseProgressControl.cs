/*
 * Runs a progress panel with three parts: a header holding a status icon and a sub-task label, an
 * overall progress bar, and a read-only log with a copy button. Callers drive it through
 * properties and methods. Reset clears the icon, the label and the log, and hides the bar.
 * SetCompleted and SetErrorMessage end a run by setting the label, hiding the bar and usually
 * showing an icon. The log methods change the memo text and then move the caret to the end through
 * InvokeIfRequired, so the newest line stays in view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors;
using Size = System.Drawing.Size;

namespace ch.AlraBex.Lantaria.Controls;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

public class VerboseProgressControl : XtraUserControl
{
    #region Fields and Constants

    /// <summary>
    /// Status images are scaled to 32x32 so they fit the 34x34 picture edit set up in
    /// InitializeComponent.
    /// </summary>
    private const int ICON_SIZE = 32;

    private bool m_isProgressBarDeterminate;

    #endregion

    #region Constructors

    public VerboseProgressControl()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Properties

    public bool IsProgressBarDeterminate
    {
        get => m_isProgressBarDeterminate;
        set
        {
            m_isProgressBarDeterminate = value;
            // Continuous style shows the value set through ProgressBarPercentage, while Marquee
            // animates without reflecting any value.
            m_progressBarOverall.Style = m_isProgressBarDeterminate ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
        }
    }

    public int ProgressBarPercentage
    {
        get => m_progressBarOverall.Value;
        // The value goes straight to the ProgressBar, which throws ArgumentOutOfRangeException
        // outside Minimum..Maximum; those are left at the 0..100 defaults here.
        set => m_progressBarOverall.Value = value;
    }

    public string SubTaskText
    {
        get => m_labelControlSubTask.Text;
        set => m_labelControlSubTask.Text = value;
    }

    #endregion

    #region Methods

    public void Reset()
    {
        m_pictureEditErrorIcon.Image = null;
        m_pictureEditErrorIcon.Visible = false;

        SubTaskText = string.Empty;
        m_progressBarOverall.Visible = false;

        m_memoEditDetailsOutput.Lines = Array.Empty<string>();
    }

    public void SetCompleted(bool cancelled = false)
    {
        // A cancelled run leaves the icon as it was and only changes the label text.
        if (!cancelled)
        {
            m_pictureEditErrorIcon.Image = Resources.Status_Finished.Resize(ICON_SIZE, ICON_SIZE);
            m_pictureEditErrorIcon.Visible = true;
        }

        SubTaskText = cancelled ? Resources.VerboseProgressControl_CancelledTaskName : Resources.VerboseProgressControl_CompletedTaskName;
        m_progressBarOverall.Visible = false;
    }

    public void SetErrorMessage(string message)
    {
        m_pictureEditErrorIcon.Image = SystemIcons.Error.ToBitmap().Resize(ICON_SIZE, ICON_SIZE);
        m_pictureEditErrorIcon.Visible = true;

        SubTaskText = message;
        m_progressBarOverall.Visible = false;
    }

    public void AddVerboseMessage(string message)
    {
        // The separator is added only when lines exist, so the first message does not start with a
        // blank line.
        if (m_memoEditDetailsOutput.Lines.Any())
        {
            m_memoEditDetailsOutput.Text += Environment.NewLine;
        }

        m_memoEditDetailsOutput.Text += message;

        this.InvokeIfRequired(() =>
        {
            m_memoEditDetailsOutput.SelectionStart = m_memoEditDetailsOutput.Text.Length;
            m_memoEditDetailsOutput.ScrollToCaret();
        });
    }

    public void UpdateLastVerboseMessage(string message)
    {
        if (m_memoEditDetailsOutput.Lines.Any())
        {
            // Drops the last line before the replacement is appended. For example, lines "a","b"
            // become "a", then appending gives "a","c". On an empty log the text starts with a
            // newline, so the first line is blank.
            m_memoEditDetailsOutput.Lines = m_memoEditDetailsOutput.Lines.Take(m_memoEditDetailsOutput.Lines.Length - 1).ToArray();
        }

        m_memoEditDetailsOutput.Text += Environment.NewLine + message;

        this.InvokeIfRequired(() =>
        {
            m_memoEditDetailsOutput.SelectionStart = m_memoEditDetailsOutput.Text.Length;
            m_memoEditDetailsOutput.ScrollToCaret();
        });
    }

    private void OnSimpleButtonCopyToClipboardClick(object sender, EventArgs e)
    {
        // Clipboard.SetText rejects an empty string, so copying is skipped when the log is empty.
        if (!string.IsNullOrEmpty(m_memoEditDetailsOutput.Text))
        {
            Clipboard.SetText(m_memoEditDetailsOutput.Text);
        }
    }

    #endregion Methods

    #region Designer Generated Code

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelHeader;
    private System.Windows.Forms.ProgressBar m_progressBarOverall;
    private DevExpress.XtraEditors.MemoEdit m_memoEditDetailsOutput;
    private DevExpress.XtraEditors.SimpleButton m_simpleButtonCopyToClipboard;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSubTask;
    private DevExpress.XtraEditors.LabelControl m_labelControlSubTask;
    private DevExpress.XtraEditors.PictureEdit m_pictureEditErrorIcon;

    private void InitializeComponent()
    {
            m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            m_tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            m_progressBarOverall = new System.Windows.Forms.ProgressBar();
            m_memoEditDetailsOutput = new DevExpress.XtraEditors.MemoEdit();
            m_simpleButtonCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
            m_tableLayoutPanelSubTask = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlSubTask = new DevExpress.XtraEditors.LabelControl();
            m_pictureEditErrorIcon = new DevExpress.XtraEditors.PictureEdit();
            m_tableLayoutPanelMain.SuspendLayout();
            m_tableLayoutPanelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_memoEditDetailsOutput.Properties).BeginInit();
            m_tableLayoutPanelSubTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_pictureEditErrorIcon.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelHeader, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_memoEditDetailsOutput, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonCopyToClipboard, 0, 2);
            m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 3;
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 73F));
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            m_tableLayoutPanelMain.Size = new System.Drawing.Size(636, 487);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelHeader
            // 
            m_tableLayoutPanelHeader.ColumnCount = 1;
            m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelHeader.Controls.Add(m_progressBarOverall, 0, 1);
            m_tableLayoutPanelHeader.Controls.Add(m_tableLayoutPanelSubTask, 0, 0);
            m_tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelHeader.Location = new System.Drawing.Point(3, 3);
            m_tableLayoutPanelHeader.Name = "m_tableLayoutPanelHeader";
            m_tableLayoutPanelHeader.RowCount = 2;
            m_tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            m_tableLayoutPanelHeader.Size = new System.Drawing.Size(630, 67);
            m_tableLayoutPanelHeader.TabIndex = 0;
            // 
            // m_progressBarOverall
            // 
            m_progressBarOverall.Dock = System.Windows.Forms.DockStyle.Fill;
            m_progressBarOverall.Location = new System.Drawing.Point(3, 49);
            m_progressBarOverall.Name = "m_progressBarOverall";
            m_progressBarOverall.Size = new System.Drawing.Size(624, 15);
            m_progressBarOverall.TabIndex = 1;
            // 
            // m_memoEditDetailsOutput
            // 
            m_memoEditDetailsOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            m_memoEditDetailsOutput.Location = new System.Drawing.Point(3, 76);
            m_memoEditDetailsOutput.Name = "m_memoEditDetailsOutput";
            m_memoEditDetailsOutput.Properties.ReadOnly = true;
            m_memoEditDetailsOutput.Size = new System.Drawing.Size(630, 378);
            m_memoEditDetailsOutput.TabIndex = 1;
            m_memoEditDetailsOutput.UseOptimizedRendering = true;
            // 
            // m_simpleButtonCopyToClipboard
            // 
            m_simpleButtonCopyToClipboard.Location = new System.Drawing.Point(3, 460);
            m_simpleButtonCopyToClipboard.Name = "m_simpleButtonCopyToClipboard";
            m_simpleButtonCopyToClipboard.Size = new System.Drawing.Size(109, 23);
            m_simpleButtonCopyToClipboard.TabIndex = 2;
            m_simpleButtonCopyToClipboard.Text = "Copy To Clipboard";
            m_simpleButtonCopyToClipboard.Click += OnSimpleButtonCopyToClipboardClick;
            // 
            // m_tableLayoutPanelSubTask
            // 
            m_tableLayoutPanelSubTask.ColumnCount = 2;
            m_tableLayoutPanelSubTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelSubTask.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelSubTask.Controls.Add(m_labelControlSubTask, 1, 0);
            m_tableLayoutPanelSubTask.Controls.Add(m_pictureEditErrorIcon, 0, 0);
            m_tableLayoutPanelSubTask.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelSubTask.Location = new System.Drawing.Point(3, 3);
            m_tableLayoutPanelSubTask.Name = "m_tableLayoutPanelSubTask";
            m_tableLayoutPanelSubTask.RowCount = 1;
            m_tableLayoutPanelSubTask.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelSubTask.Size = new System.Drawing.Size(624, 40);
            m_tableLayoutPanelSubTask.TabIndex = 2;
            // 
            // m_labelControlSubTask
            // 
            m_labelControlSubTask.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_labelControlSubTask.Location = new System.Drawing.Point(43, 13);
            m_labelControlSubTask.Name = "m_labelControlSubTask";
            m_labelControlSubTask.Size = new System.Drawing.Size(0, 13);
            m_labelControlSubTask.TabIndex = 1;
            // 
            // m_pictureEditErrorIcon
            // 
            m_pictureEditErrorIcon.Location = new System.Drawing.Point(3, 3);
            m_pictureEditErrorIcon.Name = "m_pictureEditErrorIcon";
            m_pictureEditErrorIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            m_pictureEditErrorIcon.Properties.Appearance.Options.UseBackColor = true;
            m_pictureEditErrorIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_pictureEditErrorIcon.Size = new System.Drawing.Size(34, 34);
            m_pictureEditErrorIcon.TabIndex = 2;
            m_pictureEditErrorIcon.Visible = false;
            // 
            // VerboseProgressControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "VerboseProgressControl";
            Size = new System.Drawing.Size(636, 487);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_memoEditDetailsOutput.Properties).EndInit();
            m_tableLayoutPanelSubTask.ResumeLayout(false);
            m_tableLayoutPanelSubTask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_pictureEditErrorIcon.Properties).EndInit();
            ResumeLayout(false);
    }

    #endregion
}
