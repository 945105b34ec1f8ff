using System.ComponentModel;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    partial class ToolboxControl
    {
        private IContainer components = null;
        private Lormenix.FormDesigner.ToolboxControlEx m_lormenixToolbox;
        private System.Windows.Forms.Label m_lblNoTools;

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
            this.m_lormenixToolbox = new Lormenix.FormDesigner.ToolboxControlEx();
            this.m_lblNoTools = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lormenixToolbox
            // 
            this.m_lormenixToolbox.Designer = null;
            this.m_lormenixToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lormenixToolbox.FrameColor = System.Drawing.Color.Black;
            this.m_lormenixToolbox.GroupColor = System.Drawing.SystemColors.ControlDark;
            this.m_lormenixToolbox.ItemUnderMouseColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.m_lormenixToolbox.Location = new System.Drawing.Point(0, 0);
            this.m_lormenixToolbox.Name = "m_lormenixToolbox";
            this.m_lormenixToolbox.SelectedCategory = null;
            this.m_lormenixToolbox.SelectedItem = null;
            this.m_lormenixToolbox.SelectedItemColor = System.Drawing.Color.AliceBlue;
            this.m_lormenixToolbox.SelectedItemUnderMouseColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_lormenixToolbox.Size = new System.Drawing.Size(150, 150);
            this.m_lormenixToolbox.TabIndex = 0;
            this.m_lormenixToolbox.Visible = false;
            // 
            // m_lblNoTools
            // 
            this.m_lblNoTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblNoTools.Location = new System.Drawing.Point(0, 0);
            this.m_lblNoTools.Name = "m_lblNoTools";
            this.m_lblNoTools.Size = new System.Drawing.Size(150, 150);
            this.m_lblNoTools.TabIndex = 1;
            this.m_lblNoTools.Text = "No tools available.";
            // 
            // ToolboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblNoTools);
            this.Controls.Add(this.m_lormenixToolbox);
            this.Name = "ToolboxControl";
            this.ResumeLayout(false);
        }
    }
}
