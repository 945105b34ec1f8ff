namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
	partial class BoundEventListControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BoundEventListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BoundEventListControl";
			this.Size = new System.Drawing.Size(699, 426);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
