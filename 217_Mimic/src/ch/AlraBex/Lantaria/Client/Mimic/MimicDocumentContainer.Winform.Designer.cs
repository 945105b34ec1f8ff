namespace ch.AlraBex.Lantaria.Client.Mimic
{
   partial class MimicDocumentContainer
   {
      private System.ComponentModel.IContainer components;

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
         this.DocumentArea = new ch.AlraBex.Lantaria.Client.Mimic.MimicDocumentArea(); 
         this.SuspendLayout();
         // 
         // MimicDocumentArea
         // 
         this.DocumentArea.AutoScroll = true;
         this.DocumentArea.BackgroundColor = System.Drawing.Color.FromArgb(235, 236, 239);
         this.DocumentArea.Dock = System.Windows.Forms.DockStyle.Fill;
         this.DocumentArea.FillColor = System.Drawing.Color.FromArgb(235, 236, 239);
         this.DocumentArea.Id = -1806675081;
         this.DocumentArea.Location = new System.Drawing.Point(0, 0);
         this.DocumentArea.Model = null;
         this.DocumentArea.Name = "MimicDocumentArea";
         this.DocumentArea.OutlineColor = System.Drawing.Color.FromArgb(32, 31, 53);
         this.DocumentArea.Size = new System.Drawing.Size(150, 143);
         this.DocumentArea.TabIndex = 0;
         this.DocumentArea.ComponentSelectionChanged += new System.EventHandler<ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<System.ComponentModel.IComponent>>>(this.OnMimicDocumentAreaComponentSelectionChanged);
         // 
         // MimicDocumentContainer
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.DocumentArea as System.Windows.Forms.Control);
         this.Name = "MimicDocumentContainer";
         this.Size = new System.Drawing.Size(150, 143);
         this.ResumeLayout(false);
      }
   }
}
