using System.ComponentModel;
using System.Drawing;

using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    partial class PropertiesControl
    {
        private IContainer components = null;
        private PropertyGridEditBox m_propertyGridEditBox;
        private System.Windows.Forms.PropertyGrid m_propertyGrid;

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
            this.m_propertyGridEditBox = new ch.AlraBex.Lantaria.Client.Mimic.PropertyGridEditBox();
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // m_propertyGridEditBox
            // 
            this.m_propertyGridEditBox.AutoSize = true;
            this.m_propertyGridEditBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_propertyGridEditBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_propertyGridEditBox.Location = new System.Drawing.Point(0, 0);
            this.m_propertyGridEditBox.Name = "m_propertyGridEditBox";
            this.m_propertyGridEditBox.PropertyGrid = this.m_propertyGrid;
            this.m_propertyGridEditBox.Size = new System.Drawing.Size(244, 17);
            this.m_propertyGridEditBox.TabIndex = 1;
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_propertyGrid.LineColor = System.Drawing.SystemColors.Control;
            this.m_propertyGrid.Location = new System.Drawing.Point(0, 17);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(244, 311);
            this.m_propertyGrid.TabIndex = 2;
            this.m_propertyGrid.ViewBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(246)))));
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_propertyGrid);
            this.Controls.Add(this.m_propertyGridEditBox);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(244, 328);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
   }
}
