/*
 * Shows a wizard page whose only content is a progress control for a list of operations, filling
 * the page. It hands two wizard events on to callbacks given by its creator, and skips either
 * callback when it is null. An activation change reaches the callback after the base handler has
 * run. A cancel reaches the callback before the base handler. Going back is turned off when the
 * page is built.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.DeviceConfigurationReader
{
	public class DevicesConfigurationReaderProgressPane : WizardUserControl
	{
		public delegate void OnCancelClick(WizardDialog sender, CancelEventArgs args);

		public delegate void OnDeviceConfigurationReaderWizardUserControlChanged(WizardDialog sender, WizardUserControlChangedEventArgs args);

		private readonly OnDeviceConfigurationReaderWizardUserControlChanged m_onDeviceConfigurationReaderWizardUserControlChanged;
		private readonly OnCancelClick m_onCancelClick;
		private IContainer components;
		private MultipleOperationProgressControl m_mopcProgress;

		/// <summary>
		/// Reads and writes straight through to the progress control; nothing is kept on the page
		/// itself.
		/// </summary>
		public OperationInfo[] Operations
		{
			get
			{
				return m_mopcProgress.Operations;
			}
			set
			{
				m_mopcProgress.Operations = value;
			}
		}

		public DevicesConfigurationReaderProgressPane(OnCancelClick onCancelClick, OnDeviceConfigurationReaderWizardUserControlChanged onDeviceConfigurationReaderWizardUserControlChanged, params OperationInfo[] operations)
		{
			m_onCancelClick = onCancelClick;
			m_onDeviceConfigurationReaderWizardUserControlChanged = onDeviceConfigurationReaderWizardUserControlChanged;
			InitializeComponent();
			// Must follow InitializeComponent, which creates m_mopcProgress and gives it an empty
			// operation array.
			m_mopcProgress.Operations = operations;
			AllowBack = false;
		}
		
		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			base.OnActivatedChanged(e);
			if (m_onDeviceConfigurationReaderWizardUserControlChanged != null)
			{
				m_onDeviceConfigurationReaderWizardUserControlChanged(base.Dialog, e);
			}
		}
		
		public override void OnWizardCanceled(CancelEventArgs e)
		{
			// The callback runs before the base handler, so anything it sets on e is already in
			// place when the base sees the event.
			if (m_onCancelClick != null)
			{
				m_onCancelClick(base.Dialog, e);
			}
			base.OnWizardCanceled(e);
		}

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
			this.m_mopcProgress = new MultipleOperationProgressControl();
			base.SuspendLayout();
			this.m_mopcProgress.AutoSize = true;
			this.m_mopcProgress.Dock = DockStyle.Fill;
			this.m_mopcProgress.Location = new Point(0, 0);
			this.m_mopcProgress.Name = "m_mopcProgress";
			this.m_mopcProgress.Operations = new OperationInfo[0];
			this.m_mopcProgress.Size = new Size(540, 300);
			this.m_mopcProgress.TabIndex = 2;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.m_mopcProgress);
			base.LongDescriptionText = string.Empty;
			base.Name = "DevicesConfigurationReaderProgressPane";
			base.ShortDescriptionText = string.Empty;
			base.Size = new Size(540, 300);
			base.Title = string.Empty;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
