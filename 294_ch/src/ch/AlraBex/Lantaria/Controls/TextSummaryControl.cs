using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

/// <summary>
/// Text summary control.
/// 
/// This custom control has been create to circumvent a problem in the original
/// Events.NET base - Text summary control (derives from native RichTextBox) - 
/// where a "free-floating" RichTextView instance does not properly scroll according
/// to the content, most notably when selecting some parts of the text.
/// 
/// Solution:
/// RichTextView has been removed and the actual control fully replaced
/// with a native WinForms RichTextView wrapped inside a DevExpress PanelControl.
/// </summary>
public class TextSummaryControl : XtraUserControl
{
    #region Constructors

    /// <summary>
    /// Read-only rich text summary inside a panel; focus is sent to a hidden text box so the rich
    /// text never keeps focus itself.
    /// </summary>
    public TextSummaryControl()
    {
        InitializeComponent();

        // Finalize initialization
        Initialize();

        // Events
        m_richTextBox.Enter += OnSelected;
        // Both Enter and GotFocus are handled so focus is redirected whether it arrives by tab
        // order or by a direct click.
        m_richTextBox.GotFocus += OnSelected;
        // The menu item is wired here because the designer code does not attach a handler.
        m_copyToolStripMenuItem.Click += OnContextMenuCopy;
    }

    #endregion Constructors

    #region Public methods

    public void Clear()
    {
        m_richTextBox.Text = string.Empty;
    }

    public void WriteTabs(int tabs)
    {
        m_richTextBox.AppendText(new string('\t', tabs));
    }

    public void Write(string text)
    {
        m_richTextBox.AppendText(text);
    }

    public void WriteLine(string text = "")
    {
        m_richTextBox.AppendText(text + Environment.NewLine);
    }

    public void WriteBold(string text)
    {
        // The bold font is applied to the empty selection at the end, so text appended next takes
        // that style.
        m_richTextBox.SelectionFont = new Font(m_richTextBox.SelectionFont, FontStyle.Bold);

        m_richTextBox.AppendText(text);

        // Regular style is restored after appending so later Write calls are not bold; the same
        // order matters in WriteBoldLine.
        m_richTextBox.SelectionFont = new Font(m_richTextBox.SelectionFont, FontStyle.Regular);
    }

    public void WriteBoldLine(string text)
    {
        m_richTextBox.SelectionFont = new Font(m_richTextBox.SelectionFont, FontStyle.Bold);

        m_richTextBox.AppendText(text + Environment.NewLine);

        m_richTextBox.SelectionFont = new Font(m_richTextBox.SelectionFont, FontStyle.Regular);
    }

    #endregion

    #region Private methods

    private void Initialize()
    {
        // Skin colours are only read at run time, so the designer shows the system window colours.
        if (!this.IsInDesignMode())
        {
            // Retrieve current skin and assign skin colors accordingly
            var skin = CommonSkins.GetSkin(UserLookAndFeel.Default);

            var foreColor  = skin.Colors.GetColor(CommonColors.WindowText);
            var backColor  = skin.Colors.GetColor(CommonColors.Window);

            // Assign colors
            m_richTextBox.ForeColor = foreColor;
            m_richTextBox.BackColor = backColor;
        }

        // Setup tab stop relative positions into tab array
        m_richTextBox.SelectionTabs = new[]
        {
            20,
            40,
            60,
            80,
            100,
            120,
            140,
            160,
            180,
            200
        };
    }

    #endregion Private methods

    #region Event members

    /// <summary>
    /// Redirects focus to the hidden text box so the user cannot place a caret or edit through the
    /// rich text box.
    /// </summary>
    private void OnSelected(object sender, EventArgs e)
    {
        // Immediately method focus to hidden text box to avoid direct user interactions with text content.
        // Yes it is a bit of a hack but it is necessary to get behaviour right and avoid code replication
        // (coming from original Lantaria.Check.Winform TextSupplyControl).
        // Set before filling with content is important as focus changes on control initialization,
        // which may cause unexpected scrolling and focusing on parent control.
        m_textBoxHidden.Focus();
    }

    /// <summary>
    /// Copies the whole content, including formatting, then collapses the selection so no highlight
    /// stays visible.
    /// </summary>
    private void OnContextMenuCopy(object sender, EventArgs e)
    {
        // Select everything and copy to clipboard
        m_richTextBox.SelectAll();
        m_richTextBox.Copy();

        // Immediately unselect all
        m_richTextBox.Select(0, 0);
    }

    #endregion Event members

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private TextBox         m_textBoxHidden;
    private RichTextBox     m_richTextBox;

    /// <summary>
    /// Dispose of unmanaged ressources.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private PanelControl m_panelControl;
    private ContextMenuStrip m_contextMenuStrip;
    private ToolStripMenuItem m_copyToolStripMenuItem;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            m_textBoxHidden = new System.Windows.Forms.TextBox();
            m_richTextBox = new System.Windows.Forms.RichTextBox();
            m_panelControl = new DevExpress.XtraEditors.PanelControl();
            m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            m_copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(m_panelControl)).BeginInit();
            m_panelControl.SuspendLayout();
            m_contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // m_textBoxHidden
            // 
            m_textBoxHidden.Location = new System.Drawing.Point(3, 3);
            m_textBoxHidden.Name = "m_textBoxHidden";
            m_textBoxHidden.Size = new System.Drawing.Size(100, 21);
            m_textBoxHidden.TabIndex = 1;
            // 
            // m_richTextBox
            // 
            m_richTextBox.BackColor = System.Drawing.SystemColors.Window;
            m_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            m_richTextBox.Location = new System.Drawing.Point(2, 2);
            m_richTextBox.Name = "m_richTextBox";
            m_richTextBox.ReadOnly = true;
            m_richTextBox.Size = new System.Drawing.Size(939, 560);
            m_richTextBox.TabIndex = 0;
            m_richTextBox.Text = "";
            m_richTextBox.ContextMenuStrip = m_contextMenuStrip;
            // 
            // m_panelControl
            // 
            m_panelControl.Controls.Add(m_richTextBox);
            m_panelControl.Controls.Add(m_textBoxHidden);
            m_panelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_panelControl.Location = new System.Drawing.Point(0, 0);
            m_panelControl.Name = "m_panelControl";
            m_panelControl.Size = new System.Drawing.Size(943, 564);
            m_panelControl.TabIndex = 2;
            // 
            // m_contextMenuStrip
            // 
            m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_copyToolStripMenuItem });
            m_contextMenuStrip.Name = "m_contextMenuStrip";
            m_contextMenuStrip.Size = new System.Drawing.Size(103, 26);
            // 
            // m_copyToolStripMenuItem
            // 
            m_copyToolStripMenuItem.Image = Resources.copy;
            m_copyToolStripMenuItem.Name = "m_copyToolStripMenuItem";
            m_copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            m_copyToolStripMenuItem.Text = "Copy";
            // 
            // TextSummaryControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_panelControl);
            Name = "TextSummaryControl";
            Size = new System.Drawing.Size(943, 564);
            ((System.ComponentModel.ISupportInitialize)(m_panelControl)).EndInit();
            m_panelControl.ResumeLayout(false);
            m_panelControl.PerformLayout();
            m_contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
    }

    #endregion
}
