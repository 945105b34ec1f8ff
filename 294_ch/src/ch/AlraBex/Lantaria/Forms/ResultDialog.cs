/*
 * Shows a ResultControl above a single OK button, and its Description and Items properties pass
 * straight through to that control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Forms
{
    public class ResultDialog : LantariaDialogBox 
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fills the upper row, which takes all the height left over by the 26-pixel button row.
        /// </summary>
        private ResultControl m_resultControl;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOK;

        public String Description
        {
            get
            {
                return this.m_resultControl.Description;
            }
            set
            {
                this.m_resultControl.Description = value;
            }
        }

        /// <summary>
        /// The dialog keeps no copy of the items, so reads and writes reach the inner control.
        /// </summary>
        public IEnumerable<ResultInfo> Items
        {
            get
            {
                return this.m_resultControl.Items;
            }
            set
            {
                this.m_resultControl.Items = value;
            }
           
        }

        public ResultDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When shown modally, the button's DialogResult of OK already ends the dialog. When shown
        /// with Show, setting DialogResult does not close the form, so it is closed here.
        /// </summary>
        private void OnSimpleButtonOkClick(object sender, EventArgs e)
        {
            if (!this.Modal)
            {
                this.Close();
            }
        }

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
            this.m_resultControl = new ResultControl();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_resultControl
            // 
            this.m_resultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_resultControl.Location = new System.Drawing.Point(3, 3);
            this.m_resultControl.Size = new System.Drawing.Size(778, 530);
            this.m_resultControl.TabIndex = 0;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_resultControl, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_simpleButtonOK, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(784, 562);
            this.m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // m_simpleButtonOK
            // 
            this.m_simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_simpleButtonOK.Location = new System.Drawing.Point(706, 539);
            this.m_simpleButtonOK.Size = new System.Drawing.Size(75, 20);
            this.m_simpleButtonOK.TabIndex = 1;
            this.m_simpleButtonOK.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
            // 
            // ResultDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
