using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    partial class PropertyGridEditBox
    {
        private PropertyGrid m_propertyGrid;
        private IContainer components;
        private System.Windows.Forms.Label m_label;
        private TextBox m_textBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.m_label = new System.Windows.Forms.Label();
            this.m_textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.AutoSize = true;
            this.m_label.Location = new System.Drawing.Point(0, 0);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(38, 13);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "Object:";
            // 
            // m_textBox
            // 
            this.m_textBox.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left)
                                                     | AnchorStyles.Right));
            this.m_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_textBox.Location = new System.Drawing.Point(38, 0);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.ReadOnly = true;
            this.m_textBox.Size = new System.Drawing.Size(100, 14);
            this.m_textBox.TabIndex = 1;
            this.m_textBox.Text = "Document(15.01.2001 16:30)";
            // 
            // PropertyGridEditBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_textBox);
            this.Controls.Add(this.m_label);
            this.Name = "PropertyGridEditBox";
            this.Size = new System.Drawing.Size(141, 17);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
