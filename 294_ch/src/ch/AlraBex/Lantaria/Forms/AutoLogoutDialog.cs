/*
 * Tells the user the session was ended for inactivity. The dialog stacks three equal-height rows:
 * a fixed short message, a longer text the caller supplies, and an OK button that closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
#nullable enable
namespace ch.AlraBex.Lantaria.Forms
{
    /// <summary>
    /// A dialog box that displays auto logout message.
    /// </summary>
    public class AutoLogoutDialog : LantariaDialogBox
    {
        /// <summary>
        /// Reads and writes the middle label's text directly, with no separate backing field.
        /// </summary>
        public string LongDescription
        {
            get => m_labelControlLongDescription.Text;
            set => m_labelControlLongDescription.Text = value;
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoLogoutDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the form without setting a DialogResult here.
        /// </summary>
        private void OnOkClick(object? sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            m_labelControlShortDescription = new DevExpress.XtraEditors.LabelControl();
            simpleButton1 = new SimpleButton();
            m_labelControlLongDescription = new LabelControl();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(m_labelControlShortDescription, 0, 0);
            tableLayoutPanel1.Controls.Add(simpleButton1, 0, 2);
            tableLayoutPanel1.Controls.Add(m_labelControlLongDescription, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Size = new System.Drawing.Size(394, 112);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // m_labelControlShortDescription
            // 
            m_labelControlShortDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_labelControlShortDescription.Location = new System.Drawing.Point(3, 3);
            m_labelControlShortDescription.Name = "m_labelControlShortDescription";
            m_labelControlShortDescription.Padding = new System.Windows.Forms.Padding(10);
            m_labelControlShortDescription.Size = new System.Drawing.Size(228, 33);
            m_labelControlShortDescription.TabIndex = 0;
            m_labelControlShortDescription.Text = "You were logged out due to inactivity";
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.None;
            simpleButton1.Location = new System.Drawing.Point(159, 81);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(75, 23);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "Ok";
            simpleButton1.Click += OnOkClick;
            // 
            // m_labelControlLongDescription
            // 
            m_labelControlLongDescription.Location = new System.Drawing.Point(3, 40);
            m_labelControlLongDescription.Name = "m_labelControlLongDescription";
            m_labelControlLongDescription.Padding = new System.Windows.Forms.Padding(10);
            m_labelControlLongDescription.Size = new System.Drawing.Size(20, 33);
            m_labelControlLongDescription.TabIndex = 2;
            // 
            // AutoLogoutDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(394, 112);
            Controls.Add(tableLayoutPanel1);
            Name = "AutoLogoutDialog";
            Text = "Session timeout";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #region Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl m_labelControlShortDescription;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;

        private DevExpress.XtraEditors.LabelControl m_labelControlLongDescription;

        #endregion
    }
}
