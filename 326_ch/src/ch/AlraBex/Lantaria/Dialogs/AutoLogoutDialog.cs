/*
 * A fixed-size, topmost dialog with no system menu that shows a caption, a short and a long
 * description, and closes when OK is clicked. Each property setter stores its string and at once
 * copies it onto the matching label or the form caption, so a change made while the dialog is open
 * shows right away. The constructor builds the controls before any setter can run, and the setters
 * rely on that.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Dialogs
{
    public class AutoLogoutDialog : LantariaDialogFormBase
    {
        private string m_shortDescription;
        private string m_longDescription;
        private string m_titleText;

        public string ShortDescription
        {
            get
            {
                return m_shortDescription;
            }
            set
            {
                m_shortDescription = value;
                // The label is updated on every assignment, so the text shown always matches the
                // stored value without a separate refresh step.
                m_lblShortDescription.Text = m_shortDescription;
            }
        }

        public string LongDescription
        {
            get
            {
                return m_longDescription;
            }
            set
            {
                m_longDescription = value;
                m_lblLongDescription.Text = m_longDescription;
            }
        }

        public string TitleText
        {
            get
            {
                return m_titleText;
            }
            set
            {
                m_titleText = value;
                // Text is the form's caption, so the title shows in the dialog's frame rather than
                // in a label.
                Text = m_titleText;
            }
        }

        public AutoLogoutDialog()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Close is the only action on OK, and no DialogResult is set here.
            Close();
        }


        #region VS Code generated part

        private IContainer components = null;
        private TableLayoutPanel m_tlpPanel;
        private Label m_lblLongDescription;
        private Label m_lblShortDescription;
        private NButton m_btnOK;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The setup code shown never assigns components, so it stays null and only the base
            // class disposes anything.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoLogoutDialog));
            this.m_tlpPanel = new TableLayoutPanel();
            this.m_lblLongDescription = new Label();
            this.m_lblShortDescription = new Label();
            this.m_btnOK = new NButton();
            this.m_tlpPanel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.m_tlpPanel, "m_tlpPanel");
            this.m_tlpPanel.Controls.Add(this.m_lblLongDescription, 0, 1);
            this.m_tlpPanel.Controls.Add(this.m_lblShortDescription, 0, 0);
            this.m_tlpPanel.Name = "m_tlpPanel";
            resources.ApplyResources(this.m_lblLongDescription, "m_lblLongDescription");
            this.m_lblLongDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLongDescription.Name = "m_lblLongDescription";
            resources.ApplyResources(this.m_lblShortDescription, "m_lblShortDescription");
            this.m_lblShortDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lblShortDescription.Name = "m_lblShortDescription";
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new EventHandler(this.OnOkClick);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_tlpPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "AutoLogoutDialog";
            this.Sizable = false;
            this.SystemMenu = false;
            this.TopMost = true;
            this.m_tlpPanel.ResumeLayout(false);
            this.m_tlpPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
