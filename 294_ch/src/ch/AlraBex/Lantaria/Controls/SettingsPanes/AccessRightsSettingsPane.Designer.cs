using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

partial class AccessRightsSettingsPane
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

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


	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessRightsSettingsPane));
		m_gbxRevert = new DevExpress.XtraEditors.GroupControl();
		m_tableLayoutPanelRevert = new System.Windows.Forms.TableLayoutPanel();
		m_lblRevertToRead = new DevExpress.XtraEditors.LabelControl();
		m_timeEditControl = new LantariaTimeSpanBox();
		m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		((System.ComponentModel.ISupportInitialize)(m_gbxRevert)).BeginInit();
		m_gbxRevert.SuspendLayout();
		m_tableLayoutPanelRevert.SuspendLayout();
		m_tableLayoutPanel.SuspendLayout();
		SuspendLayout();
		// 
		// m_gbxRevert
		// 
		resources.ApplyResources(m_gbxRevert, "m_gbxRevert");
		m_gbxRevert.Controls.Add(m_tableLayoutPanelRevert);
		m_gbxRevert.Name = "m_gbxRevert";
		// 
		// m_tableLayoutPanelRevert
		// 
		resources.ApplyResources(m_tableLayoutPanelRevert, "m_tableLayoutPanelRevert");
		m_tableLayoutPanelRevert.Controls.Add(m_lblRevertToRead, 0, 0);
		m_tableLayoutPanelRevert.Controls.Add(m_timeEditControl, 1, 0);
		m_tableLayoutPanelRevert.Name = "m_tableLayoutPanelRevert";
		// 
		// m_lblRevertToRead
		// 
		resources.ApplyResources(m_lblRevertToRead, "m_lblRevertToRead");
		m_lblRevertToRead.Name = "m_lblRevertToRead";
		// 
		// m_timeEditControl
		// 
		resources.ApplyResources(m_timeEditControl, "m_timeEditControl");
		m_timeEditControl.MaxValue = System.TimeSpan.Parse("24.00:00:00");
		m_timeEditControl.MinValue = System.TimeSpan.Parse("0.01:00:00");
		m_timeEditControl.Name = "m_timeEditControl";
		m_timeEditControl.UseDays = true;
		m_timeEditControl.UseHours = true;
		m_timeEditControl.UseMilliseconds = false;
		m_timeEditControl.UseMinutes = true;
		m_timeEditControl.UseSeconds = true;
		m_timeEditControl.Value = System.TimeSpan.Parse("0.00:00:00");
		// 
		// m_tableLayoutPanel
		// 
		resources.ApplyResources(m_tableLayoutPanel, "m_tableLayoutPanel");
		m_tableLayoutPanel.Controls.Add(m_gbxRevert, 0, 0);
		m_tableLayoutPanel.Name = "m_tableLayoutPanel";
		// 
		// AccessSettingsPage
		// 
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(m_tableLayoutPanel);
		GroupName = Resources.AccessControlSettingsPane_GroupName;
		Name = "AccessSettingsPage";
		SettingsItemName = Resources.AccessControlSettingsPane_GroupName;
		((System.ComponentModel.ISupportInitialize)(m_gbxRevert)).EndInit();
		m_gbxRevert.ResumeLayout(false);
		m_gbxRevert.PerformLayout();
		m_tableLayoutPanelRevert.ResumeLayout(false);
		m_tableLayoutPanelRevert.PerformLayout();
		m_tableLayoutPanel.ResumeLayout(false);
		m_tableLayoutPanel.PerformLayout();
		ResumeLayout(false);
	}

	#endregion

	private DevExpress.XtraEditors.GroupControl m_gbxRevert;
	private DevExpress.XtraEditors.LabelControl m_lblRevertToRead;
	private LantariaTimeSpanBox m_timeEditControl;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRevert;
}
