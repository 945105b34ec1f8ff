using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public partial class LantariaDualTreeView
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer m_splitContainer;
		private Nevron.UI.WinForm.Controls.NComboBox m_cmbSplitLevel;

		#region Designer generated code

		private void InitializeComponent()
		{
			this.m_splitContainer = new System.Windows.Forms.SplitContainer();
			this.m_cmbSplitLevel = new Nevron.UI.WinForm.Controls.NComboBox();
			this.m_splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_splitContainer.Location = new System.Drawing.Point(0, 22);
			this.m_splitContainer.Name = "m_splitContainer";
			this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.m_splitContainer.Size = new System.Drawing.Size(280, 400);
			this.m_splitContainer.SplitterDistance = 200;
			this.m_splitContainer.TabIndex = 0;
			// 
			// m_cmbSplitLevel
			// 
			this.m_cmbSplitLevel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_cmbSplitLevel.Location = new System.Drawing.Point(0, 0);
			this.m_cmbSplitLevel.Name = "m_cmbSplitLevel";
			this.m_cmbSplitLevel.Size = new System.Drawing.Size(280, 22);
			this.m_cmbSplitLevel.TabIndex = 2;
			this.m_cmbSplitLevel.Text = "m_cmbSplitLevel";
			this.m_cmbSplitLevel.SelectedIndexChanged += OnSplitLevelSelectionChanged;
			// 
			// UserControl1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_splitContainer);
			this.Controls.Add(this.m_cmbSplitLevel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(280, 422);
			this.m_splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
