using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
    partial class MimicGeometricalShape
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MimicGeometricalShape
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MimicGeometricalShape";
            this.Size = new System.Drawing.Size(228, 250);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
