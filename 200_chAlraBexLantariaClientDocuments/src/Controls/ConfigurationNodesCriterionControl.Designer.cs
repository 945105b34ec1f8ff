namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
	partial class ConfigurationNodesCriterionControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList m_entityTree;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_entityTree = new ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList();
			this.SuspendLayout();
			// 
			// m_entityTree
			// 
			this.m_entityTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_entityTree.Location = new System.Drawing.Point(0, 0);
			this.m_entityTree.Name = "m_entityTree";
			this.m_entityTree.Size = new System.Drawing.Size(640, 459);
			this.m_entityTree.StatusBarVisible = false;
			this.m_entityTree.TabIndex = 5;
			// 
			// ConfigurationNodesCriterionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_entityTree);
			this.Name = "ConfigurationNodesCriterionControl";
			this.Size = new System.Drawing.Size(640, 459);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
