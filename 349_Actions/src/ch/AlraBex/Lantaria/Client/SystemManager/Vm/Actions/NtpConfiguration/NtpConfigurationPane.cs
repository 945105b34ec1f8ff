/*
 * Wizard pane for editing the NTP servers of an NtpConfigurationAction. Two radio buttons choose
 * between syncing with servers typed into a semicolon-separated text box and turning sync off,
 * which is stored as the single address 0.0.0.0. Each text change checks the server count, parses
 * the addresses, shows or hides an error icon and turns the wizard's Finish button on or off. The
 * icon's tooltip text is kept in the icon label's Tag. Addresses reach the action only when every
 * entry parses, and the choice is hidden when a dev setting disallows working without NTP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Properties;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Xnp;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
	internal class NtpConfigurationPane : WizardContentPaneBaseOld
	{
		private readonly NtpConfigurationAction _action;
		private IContainer components;
		private Label m_lblServerError;
		private Label m_lblServer;
		private NTextBox m_txtServer;
		private NTooltip m_toolTip;
		private TableLayoutPanel m_table;
		private NRadioButton m_nRadioButtonUseNtpServer;
		private NRadioButton m_nRadioButtonDisabled;

		private NtpConfigurationPane()
			: base(NtpConfigurationResources.ShortDescription, NtpConfigurationResources.LongDescription)
		{
			this.InitializeComponent();
		}

		public NtpConfigurationPane(NtpConfigurationAction action)
			: this()
		{
			_action = action;
			// The initial radio choice and text come from the action's current addresses, not from
			// the controls.
			if (!XnpHelper.IsNtpEnabled(action.NtpIPAddresses))
			{
				m_txtServer.Text = string.Empty;
				m_nRadioButtonDisabled.Checked = true;
			}
			else
			{
				m_txtServer.Text = action.NtpIpAddressesString;
				m_nRadioButtonUseNtpServer.Checked = true;
			}
			this.UpdateErrorState(true);
			if (LantariaSingletonSettingsBase<Lantaria.Common.Configuration.DevSettings>.Instance.IsFeatureWorkWithoutNtpEnabled == false)
			{
				HideNtpChoice();
			}
		}

		/// <summary>
		/// Re-checks the action's stored addresses whenever the hosting dialog changes, because the
		/// other checks skip the Finish button while WizardDialog is null.
		/// </summary>
		protected override void OnWizardDialogChanged()
		{
			if (this.WizardDialog != null)
			{
				string text;
				this.WizardDialog.IsFinishButtonEnabled = NtpConfigurationAction.IsNtpConfigurationValid(_action.NtpIPAddresses, out text);
			}
		}
		/// <summary>
		/// Checking the server button before hiding it runs its handler, so the text is validated
		/// and the text box is enabled.
		/// </summary>
		private void HideNtpChoice()
		{
			m_nRadioButtonDisabled.Visible = false;
			m_nRadioButtonUseNtpServer.Checked = true;
			m_nRadioButtonUseNtpServer.Visible = false;
		}
		private void UpdateErrorState(bool areAllIpValid)
		{
			if (!areAllIpValid)
			{
				m_lblServerError.Tag = NtpConfigurationResources.ErrorMsg_InvalidIpAddress;
				m_lblServerError.Visible = true;
				if (this.WizardDialog != null)
				{
					this.WizardDialog.IsFinishButtonEnabled = false;
				}
			}
			else
			{
				if (NtpConfigurationAction.IsNtpConfigurationValid(_action.NtpIPAddresses, out string text))
				{
					m_lblServerError.Tag = null;
					m_lblServerError.Visible = false;
					if (this.WizardDialog != null)
					{
						this.WizardDialog.IsFinishButtonEnabled = true;
					}
				}
				else
				{
					m_lblServerError.Tag = text;
					m_lblServerError.Visible = true;
					if (this.WizardDialog != null)
					{
						this.WizardDialog.IsFinishButtonEnabled = false;
					}
				}
			}
		}

		/// <summary>
		/// For example "a;b;c;d" splits into four parts and is rejected; empty text splits into one
		/// part and passes.
		/// </summary>
		private bool ValidateNtpIpAddressesLength()
		{
			if (m_txtServer.Text.Split(';').Length > 3)
			{
				m_lblServerError.Tag = "Maximal three ip adresses are allowed.";
				m_lblServerError.Visible = true;
				if (this.WizardDialog != null)
				{
					this.WizardDialog.IsFinishButtonEnabled = false;
				}
				return false;
			}
			m_lblServerError.Tag = null;
			m_lblServerError.Visible = false;
			if (this.WizardDialog != null)
			{
				this.WizardDialog.IsFinishButtonEnabled = true;
			}
			return true;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			ValidateAndUpdateIpAddresses();
		}

		/// <summary>
		/// When any entry fails to parse, the action keeps its previous addresses and only the
		/// error state changes.
		/// </summary>
		private void ValidateAndUpdateIpAddresses()
		{
			if (ValidateNtpIpAddressesLength() )
			{
				bool areAllIpValid;
				IEnumerable<IPAddress> ips = XnpHelper.ParseNtpIpAddresses(m_txtServer.Text, out areAllIpValid);
				UpdateErrorState(areAllIpValid);
				m_txtServer.Focus();
				if (areAllIpValid)
				{
					_action.SetNtpIpAddresses(ips);
				}
			}
		}
		/// <summary>
		/// The message shown is whatever string the last validation stored in the label's Tag; a
		/// null Tag shows no tooltip.
		/// </summary>
		private void OnErrorLabelMouseEnter(object sender, EventArgs e)
		{
			if (sender is Control errorLabel)
			{
				if (errorLabel.Tag is string errorMsg)
				{
					m_toolTip.Content.Text = errorMsg;
					m_toolTip.SetTooltip(errorLabel);
					// Waits HideDelay (100 ms as set in InitializeComponent) and then removes the
					// tooltip through Invoke so the removal runs on the control's UI thread.
					errorLabel.MouseLeave += async (ctrl, args) =>
					{
						Control control = ctrl as Control;
						if (control == null || !m_toolTip.Visible)
						{
							return;
						}

						await Task.Delay(m_toolTip.HideDelay);
						control.Invoke(new Action(m_toolTip.RemoveTooltip));
					};
				}
			}
		}

		private void OnNRadioButtonUseNtpServerCheckedChanged(object sender, EventArgs e)
		{
			ValidateAndUpdateIpAddresses();
			m_lblServer.Enabled = true;
			m_txtServer.Enabled = true;
		}

		private void OnNRadioButtonDisabledCheckedChanged(object sender, EventArgs e)
		{
			IPAddress[] ntpIpAddresses = new[] { IPAddress.Parse("0.0.0.0") };
			this._action.SetNtpIpAddresses(ntpIpAddresses);
			this.UpdateErrorState(true);

			m_lblServer.Enabled = false;
			m_txtServer.Enabled = false;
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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NtpConfigurationPane));
			this.m_lblServerError = new Label();
			this.m_lblServer = new Label();
			this.m_txtServer = new NTextBox();
			this.m_toolTip = new NTooltip();
			this.m_table = new TableLayoutPanel();
			this.m_nRadioButtonDisabled = new NRadioButton();
			this.m_nRadioButtonUseNtpServer = new NRadioButton();
			this.m_table.SuspendLayout();
			base.SuspendLayout();
			this.m_lblServerError.Dock = DockStyle.Fill;
			this.m_lblServerError.Image = (System.Drawing.Image)componentResourceManager.GetObject("error_image");
			this.m_lblServerError.ImeMode = ImeMode.NoControl;
			this.m_lblServerError.Location = new System.Drawing.Point(126, 74);
			this.m_lblServerError.Name = "m_lblServerError";
			this.m_lblServerError.Size = new System.Drawing.Size(18, 24);
			this.m_lblServerError.TabIndex = 12;
			this.m_lblServerError.Visible = false;
			this.m_lblServerError.MouseEnter += new EventHandler(this.OnErrorLabelMouseEnter);
			this.m_lblServer.AutoSize = true;
			this.m_lblServer.Dock = DockStyle.Fill;
			this.m_lblServer.ImeMode = ImeMode.NoControl;
			this.m_lblServer.Location = new System.Drawing.Point(53, 74);
			this.m_lblServer.Name = "m_lblServer";
			this.m_lblServer.Size = new System.Drawing.Size(67, 24);
			this.m_lblServer.TabIndex = 10;
			this.m_lblServer.Text = "Server :";
			this.m_lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_txtServer.Dock = DockStyle.Fill;
			this.m_txtServer.ErrorMessage = "";
			this.m_txtServer.Location = new System.Drawing.Point(150, 77);
			this.m_txtServer.Name = "m_txtServer";
			this.m_txtServer.Size = new System.Drawing.Size(353, 18);
			this.m_txtServer.TabIndex = 11;
			this.m_txtServer.TextChanged += new EventHandler(this.OnTextChanged);
			this.m_toolTip.Content.AutoSizeMask = Nevron.UI.AutoSizeMask.Width | Nevron.UI.AutoSizeMask.Height;
			this.m_toolTip.Content.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_toolTip.Content.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_toolTip.Content.TreatAsOneEntity = false;
			this.m_toolTip.Heading.AutoSizeMask = Nevron.UI.AutoSizeMask.Width | Nevron.UI.AutoSizeMask.Height;
			this.m_toolTip.Heading.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_toolTip.Heading.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.m_toolTip.Heading.TreatAsOneEntity = false;
			this.m_toolTip.HideDelay = 100;
			this.m_toolTip.ShowDelay = 700;
			this.m_table.ColumnCount = 3;
			this.m_table.ColumnStyles.Add(new ColumnStyle());
			this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24f));
			this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.m_table.Controls.Add(this.m_nRadioButtonDisabled, 0, 2);
			this.m_table.Controls.Add(this.m_nRadioButtonUseNtpServer, 0, 0);
			this.m_table.Controls.Add(this.m_lblServer, 0, 1);
			this.m_table.Controls.Add(this.m_txtServer, 2, 1);
			this.m_table.Controls.Add(this.m_lblServerError, 1, 1);
			this.m_table.Dock = DockStyle.Fill;
			this.m_table.Location = new System.Drawing.Point(0, 0);
			this.m_table.Name = "m_table";
			this.m_table.Padding = new Padding(50);
			this.m_table.RowCount = 4;
			this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
			this.m_table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.m_table.Size = new System.Drawing.Size(556, 194);
			this.m_table.TabIndex = 13;
			this.m_nRadioButtonDisabled.ButtonProperties.BorderOffset = 2;
			this.m_table.SetColumnSpan(this.m_nRadioButtonDisabled, 3);
			this.m_nRadioButtonDisabled.Dock = DockStyle.Fill;
			this.m_nRadioButtonDisabled.ImeMode = ImeMode.NoControl;
			this.m_nRadioButtonDisabled.Location = new System.Drawing.Point(53, 101);
			this.m_nRadioButtonDisabled.Name = "m_nRadioButtonDisabled";
			this.m_nRadioButtonDisabled.Padding = new Padding(3);
			this.m_nRadioButtonDisabled.Size = new System.Drawing.Size(450, 18);
			this.m_nRadioButtonDisabled.TabIndex = 14;
			this.m_nRadioButtonDisabled.Text = "Time synchronization disabled";
			this.m_nRadioButtonDisabled.CheckedChanged += new EventHandler(this.OnNRadioButtonDisabledCheckedChanged);
			this.m_nRadioButtonUseNtpServer.ButtonProperties.BorderOffset = 2;
			this.m_table.SetColumnSpan(this.m_nRadioButtonUseNtpServer, 3);
			this.m_nRadioButtonUseNtpServer.Dock = DockStyle.Fill;
			this.m_nRadioButtonUseNtpServer.ImeMode = ImeMode.NoControl;
			this.m_nRadioButtonUseNtpServer.Location = new System.Drawing.Point(53, 53);
			this.m_nRadioButtonUseNtpServer.Name = "m_nRadioButtonUseNtpServer";
			this.m_nRadioButtonUseNtpServer.Padding = new Padding(3);
			this.m_nRadioButtonUseNtpServer.Size = new System.Drawing.Size(450, 18);
			this.m_nRadioButtonUseNtpServer.TabIndex = 13;
			this.m_nRadioButtonUseNtpServer.Text = "Synchronize time with an external NTP server";
			this.m_nRadioButtonUseNtpServer.CheckedChanged += new EventHandler(this.OnNRadioButtonUseNtpServerCheckedChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.m_table);
			base.Name = "NtpConfigurationPane";
			base.Size = new System.Drawing.Size(556, 194);
			this.m_table.ResumeLayout(false);
			this.m_table.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
