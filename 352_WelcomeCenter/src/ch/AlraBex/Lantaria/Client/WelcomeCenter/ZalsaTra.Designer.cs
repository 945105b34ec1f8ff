namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class ZalsaTra
    {
        private System.ComponentModel.IContainer components = null;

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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZalsaTra));
            this.m_webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();

            this.m_webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.m_webBrowser.Location = new System.Drawing.Point(0, 0);
            this.m_webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.m_webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_webBrowser.Name = "m_webBrowser";
            this.m_webBrowser.ScrollBarsEnabled = false;
            this.m_webBrowser.Size = new System.Drawing.Size(845, 645);
            this.m_webBrowser.TabIndex = 0;
            this.m_webBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.m_webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(845, 645);
            this.Controls.Add(this.m_webBrowser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ZalsaTra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZalsaTra";

            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser m_webBrowser;
    }
}
