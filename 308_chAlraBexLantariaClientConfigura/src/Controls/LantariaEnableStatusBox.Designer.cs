using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using System.ComponentModel;
using System.Drawing;
using Nevron.UI;
using ch.AlraBex.Lantaria.Common.Configuration;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
	partial class LantariaEnableStatusBox
	{
		private IContainer components;
		private NGroupBox m_grpMain;
		private TableLayoutPanel m_tableMain;
		private NRadioButton m_rdoEnabled;
		private NRadioButton m_rdoDiabled;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LantariaEnableStatusBox));
			this.m_grpMain = new NGroupBox();
			this.m_tableMain = new TableLayoutPanel();
			this.m_rdoEnabled = new NRadioButton();
			this.m_rdoDiabled = new NRadioButton();
			this.m_grpMain.SuspendLayout();
			this.m_tableMain.SuspendLayout();
			base.SuspendLayout();
			this.m_grpMain.Controls.Add(this.m_tableMain);
			componentResourceManager.ApplyResources(this.m_grpMain, "m_grpMain");
			this.m_grpMain.Name = "m_grpMain";
			this.m_grpMain.TabStop = false;
			componentResourceManager.ApplyResources(this.m_tableMain, "m_tableMain");
			this.m_tableMain.Controls.Add(this.m_rdoEnabled, 0, 0);
			this.m_tableMain.Controls.Add(this.m_rdoDiabled, 1, 0);
			this.m_tableMain.Name = "m_tableMain";
			componentResourceManager.ApplyResources(this.m_rdoEnabled, "m_rdoEnabled");
			this.m_rdoEnabled.ButtonProperties.BorderOffset = 2;
			this.m_rdoEnabled.Name = "m_rdoEnabled";
			this.m_rdoEnabled.CheckedChanged += OnCheckedChanged;
			componentResourceManager.ApplyResources(this.m_rdoDiabled, "m_rdoDiabled");
			this.m_rdoDiabled.ButtonProperties.BorderOffset = 2;
			this.m_rdoDiabled.Name = "m_rdoDiabled";
			this.m_rdoDiabled.CheckedChanged += OnCheckedChanged;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.m_grpMain);
			base.MinimumSize = new System.Drawing.Size(137, 39);
			base.Name = "LantariaEnableStatusBox";
			this.m_grpMain.ResumeLayout(false);
			this.m_tableMain.ResumeLayout(false);
			this.m_tableMain.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
