/*
 * Builds a wizard page where the user picks a time synchronization mode (PTP, Redbox, NTP or
 * Disabled) and edits that mode's settings, writing each change straight into the
 * TimeSynchronizationConfigurationAction passed in. The public constructor first hides or fills
 * the PTP and Redbox rows according to what the action supports and loads the NTP server text. It
 * then checks the radio button for the action's current mode; that check fires the matching
 * CheckedChanged handler, which writes the mode back and enables only that mode's inputs. Each
 * edit handler copies its control's value into the action. UpdateErrorState validates the NTP
 * server name and toggles an error icon and the wizard's Finish button; a single tooltip serves
 * both the error icon and the Redbox help icon.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.TimeSynchronizationConfiguration
{
	#region Using

	using System;
	using System.ComponentModel;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using ch.AlraBex.Lantaria.Utility;
	using ch.AlraBex.Lantaria.Xnp;

	using Nevron.UI;
	using Nevron.UI.WinForm.Controls;

	#endregion



	/// <summary>
	/// Holds no settings of its own: the action field is the only model, and control values are
	/// mirrored into it by the change handlers, so the action reflects the controls after every
	/// change event.
	/// </summary>
	internal class TimeSynchronizationConfigurationPane : WizardContentPaneBaseOld
	{
		#region Private construction

		/// <summary>
		/// Passes the short and long descriptions from resources to the base pane and builds the
		/// controls; the public constructor chains here so every control exists before it touches
		/// one.
		/// </summary>
		private TimeSynchronizationConfigurationPane ()
			: base (TimeSynchronizationConfigurationResources.ShortDescription, TimeSynchronizationConfigurationResources.LongDescription)
		{
			this.InitializeComponent ();
		}

		#endregion

		#region Public construction

		public TimeSynchronizationConfigurationPane (TimeSynchronizationConfigurationAction action)
			: this ()
		{
			// Stored before the Initialize calls because each of them, and every event handler
			// their assignments trigger, reads or writes the action.
			this._action = action;

			// Must run before the radio button switch: checking the PTP radio fires a handler that
			// reads the transport and delay mechanism combo selections, which exist only after
			// this method fills and selects them. Setting the spin edits and combos here also
			// fires their change handlers, which write the same values back into the action.
			this.InitializePtpParameters ();
			// Assigning the text fires OnServerNameTextChanged, which copies it back into
			// ServerName, validates it and focuses the text box.
			this.InitializeNtpParameters ();
			this.InitializeRedboxParameters ();
			// Checking a radio button fires its CheckedChanged handler, which records the mode,
			// enables that mode's fields and disables the others; a mode outside these four throws
			// instead of leaving all buttons unchecked.
			switch (action.ServerType)
			{
			case TimeSynchronizationMode.Ntp:
				this._nRadioButtonUseNtpServer.Checked = true;
				break;
			case TimeSynchronizationMode.Ptp:
				this._nRadioButtonUsePtpServer.Checked = true;
				break;
			case TimeSynchronizationMode.Disabled:
				this._nRadioButtonDisabled.Checked = true;
				break;
			case TimeSynchronizationMode.Redbox:
				this._nRadioButtonRedbox.Checked = true;
				break;
			default:
				throw new ArgumentOutOfRangeException ();
			}

			// Final validation once all control values are in the action; while no wizard dialog
			// is attached yet only the error icon is updated, and OnWizardDialogChanged applies
			// the Finish button state later.
			this.UpdateErrorState ();
		}

		#endregion

		#region Overrides

		/// <summary>
		/// The wizard dialog can be attached after construction, when UpdateErrorState had to skip
		/// the Finish button because WizardDialog was null; rerunning it here applies the current
		/// enabled state to the new dialog.
		/// </summary>
		protected override void OnWizardDialogChanged ()
		{
			this.UpdateErrorState ();
		}

		#endregion

		#region Methods

		/// <summary>
		/// This capability decides both whether the PTP rows are shown at all and whether
		/// SetPtpParametersState touches their controls.
		/// </summary>
		private Boolean IsPtpSynchronizationSupported ()
		{
			return this._action.IsPtpSynchronizationSupported;
		}

		/// <summary>
		/// When this returns false, InitializeRedboxParameters collapses and hides the Redbox row.
		/// </summary>
		private Boolean IsRedboxSynchronizationSupported ()
		{
			return this._action.IsRedboxSynchronizationSupported;
		}

		/// <summary>
		/// Only NTP mode is validated: in PTP, Redbox or Disabled mode the error is cleared and
		/// Finish enabled, so an invalid leftover server name does not block finishing once another
		/// mode is chosen. On failure the validator's message goes into the error label's Tag,
		/// where OnErrorLabelMouseEnter picks it up as tooltip text.
		/// </summary>
		private void UpdateErrorState ()
		{
			String errorMessage;
			if (this._action.ServerType == TimeSynchronizationMode.Ntp && !TimeSynchronizationConfigurationAction.IsValidServerName (this._action.ServerName, out errorMessage))
			{
				this._lblServerError.Tag = errorMessage;
				this._lblServerError.Visible = true;
				// WizardDialog is null until the pane is attached to a dialog, for example during
				// the constructor.
				if (this.WizardDialog != null)
				{
					this.WizardDialog.IsFinishButtonEnabled = false;
				}
			}
			else
			{
				this._lblServerError.Tag = null;
				this._lblServerError.Visible = false;
				if (this.WizardDialog != null)
				{
					this.WizardDialog.IsFinishButtonEnabled = true;
				}
			}
		}

		/// <summary>
		/// Fires on every keystroke, so ServerName always matches the box's current text and
		/// validation follows each character.
		/// </summary>
		private void OnServerNameTextChanged (object sender, EventArgs e)
		{
			this._action.ServerName = this._txtServer.Text;
			this.UpdateErrorState ();

			//handle the case when user presses a keyboard shortcut that makes the "Finish" button focused.
			this._txtServer.Focus ();
		}

		/// <summary>
		/// Domain goes straight into the action; the designer caps the spin edit at 127 and allows
		/// whole numbers only.
		/// </summary>
		private void OnSpinEditDomainValueChanged (object sender, EventArgs e)
		{
			this._action.Domain = this._seDomain.Value;
		}

		/// <summary>
		/// Each item's Tag holds the enum value added in InitializePtpParameters, so the cast
		/// recovers it whatever the localized display text is.
		/// </summary>
		private void OnComboBoxTransportSelectedValueChanged (object sender, EventArgs e)
		{
			this._action.Transport = (TimeSynchronizationTransport)((ComboBoxItem)this._cbeTransport.SelectedItem).Tag;
		}

		private void OnComboBoxDelayMechanismSelectedValueChanged (object sender, EventArgs e)
		{
			this._action.DelayMechanism = (TimeSynchronizationDelayMechanism)((ComboBoxItem)this._cbeDelayMechanism.SelectedItem).Tag;
		}

		/// <summary>
		/// Designer settings limit this value to the range -10000 to 10000 in whole numbers.
		/// </summary>
		private void OnSpinEditOffsetCompensationValueChanged (object sender, EventArgs e)
		{
			this._action.OffsetCompensation = this._seOffsetCompensation.Value;
		}

		/// <summary>
		/// Shows the text stored in the error label's Tag as a tooltip; while the server name is
		/// valid UpdateErrorState leaves Tag null and nothing is shown.
		/// </summary>
		private void OnErrorLabelMouseEnter (object sender, EventArgs e)
		{
			var ctrl = sender as Control;
			if (ctrl != null)
			{
				var tooltipText = ctrl.Tag as String;
				if (tooltipText != null)
				{
					this._toolTip.Content.Text = tooltipText;
					this._toolTip.SetTooltip (ctrl);

					// On leave, the tooltip is removed only if it is visible, after waiting its
					// HideDelay (set to 100 in InitializeComponent, which Task.Delay takes as
					// milliseconds); Invoke runs RemoveTooltip on the control's UI thread.
					ctrl.MouseLeave += async (s, args) =>
					{
						if (! (s is Control ctrlForLeaveEvent) || ! this._toolTip.Visible)
						{
							return;
						}

						await Task.Delay (this._toolTip.HideDelay);
						ctrlForLeaveEvent.Invoke (this._toolTip.RemoveTooltip);
					};
				}
			}
		}

		/// <summary>
		/// Uses the same shared tooltip as the error label, but with fixed help text from resources
		/// instead of a Tag value, so it shows whenever the pointer enters the Redbox help icon.
		/// </summary>
		private void OnRedboxHelpLabelMouseEnter (Object sender, EventArgs e)
		{
			var ctrl = sender as Control;
			if (ctrl != null)
			{
				this._toolTip.Content.Text = TimeSynchronizationConfigurationResources.RedboxHelpLabel_Text;
				this._toolTip.SetTooltip (ctrl);

				ctrl.MouseLeave += async (s, args) =>
				{
					if (! (s is Control ctrlForLeaveEvent) || ! this._toolTip.Visible)
					{
						return;
					}

					await Task.Delay (this._toolTip.HideDelay);
					ctrlForLeaveEvent.Invoke (this._toolTip.RemoveTooltip);
				};
			}
		}

		/// <summary>
		/// CheckedChanged fires both when a button becomes checked and when it is cleared; the
		/// guard acts only on the newly checked one. The box text is copied into ServerName before
		/// the mode switch so UpdateErrorState validates exactly what the text box shows.
		/// </summary>
		private void OnNRadioButtonUseNtpServerCheckedChanged (Object sender, EventArgs e)
		{
			if (this._nRadioButtonUseNtpServer.Checked)
			{
				this._action.ServerName = this._txtServer.Text;
				this._action.ServerType = TimeSynchronizationMode.Ntp;
				this.SetNtpParametersState (true);
				this.SetPtpParametersState (false);
				this.UpdateErrorState ();
			}
		}

		private void OnNRadioButtonUsePtpServerCheckedChanged (Object sender, EventArgs e)
		{
			if (this._nRadioButtonUsePtpServer.Checked)
			{
				// Re-reads every PTP control so the action holds the displayed PTP values at the
				// moment this mode is chosen; the casts rely on both combos having a selected
				// item, which InitializePtpParameters provides.
				this._action.ServerType = TimeSynchronizationMode.Ptp;
				this._action.Domain = this._seDomain.Value;
				this._action.Transport = (TimeSynchronizationTransport)((ComboBoxItem)this._cbeTransport.SelectedItem).Tag;
				this._action.DelayMechanism = (TimeSynchronizationDelayMechanism)((ComboBoxItem)this._cbeDelayMechanism.SelectedItem).Tag;
				this._action.OffsetCompensation = this._seOffsetCompensation.Value;
				this.SetNtpParametersState (false);
				this.SetPtpParametersState (true);
				this.UpdateErrorState ();
			}
		}

		private void OnNRadioButtonDisabledCheckedChanged (Object sender, EventArgs e)
		{
			if (this._nRadioButtonDisabled.Checked)
			{
				// Disabled has no inputs of its own, so both the NTP and PTP groups are greyed
				// out.
				this._action.ServerType = TimeSynchronizationMode.Disabled;
				this.SetNtpParametersState (false);
				this.SetPtpParametersState (false);
				this.UpdateErrorState ();
			}
		}

		private void OnNRadioButtonRedboxCheckedChanged (Object sender, EventArgs e)
		{
			if (this._nRadioButtonRedbox.Checked)
			{
				// Same as Disabled apart from the recorded mode; the Redbox help icon is not
				// touched and stays enabled.
				this._action.ServerType = TimeSynchronizationMode.Redbox;
				this.SetNtpParametersState (false);
				this.SetPtpParametersState (false);
				this.UpdateErrorState ();
			}
		}

		/// <summary>
		/// Enables or greys out the server label and text box; the text keeps its value, so
		/// switching back to NTP restores the previous name.
		/// </summary>
		private void SetNtpParametersState (Boolean state)
		{
			this._lblServer.Enabled = state;
			this._txtServer.Enabled = state;
		}

		/// <summary>
		/// When PTP is unsupported, InitializePtpParameters already hid these controls, and they
		/// are left untouched here.
		/// </summary>
		private void SetPtpParametersState (Boolean state)
		{
			if (this.IsPtpSynchronizationSupported ())
			{
				this._lblDomain.Enabled = state;
				this._lblTransport.Enabled = state;
				this._lblDelayMechanism.Enabled = state;
				this._lblOffsetCompensation.Enabled = state;
				this._seDomain.Enabled = state;
				this._cbeTransport.Enabled = state;
				this._cbeDelayMechanism.Enabled = state;
				this._seOffsetCompensation.Enabled = state;
			}
		}

		/// <summary>
		/// Row 5 holds the Redbox radio button and help icon; setting its absolute height to 0
		/// collapses it so the NTP rows move up, and hiding the controls keeps them from being
		/// drawn or focused.
		/// </summary>
		private void InitializeRedboxParameters ()
		{
			if (! this.IsRedboxSynchronizationSupported ())
			{
				this._table.RowStyles [5].Height = 0F;
				this._nRadioButtonRedbox.Visible = false;
				this._lblRedboxHelp.Visible = false;
			}
		}

		/// <summary>
		/// Rows 0 to 4 hold the PTP radio button and its domain, transport, delay mechanism and
		/// offset rows; when PTP is unsupported they are collapsed to zero height and hidden, and
		/// the return skips filling the combos, so they stay empty.
		/// </summary>
		private void InitializePtpParameters ()
		{
			if (! this.IsPtpSynchronizationSupported ())
			{
				this._table.RowStyles [0].Height = 0F;
				this._table.RowStyles [1].Height = 0F;
				this._table.RowStyles [2].Height = 0F;
				this._table.RowStyles [3].Height = 0F;
				this._table.RowStyles [4].Height = 0F;
				this._nRadioButtonUsePtpServer.Visible = false;
				this._lblDomain.Visible = false;
				this._lblTransport.Visible = false;
				this._lblDelayMechanism.Visible = false;
				this._lblOffsetCompensation.Visible = false;
				this._seDomain.Visible = false;
				this._cbeTransport.Visible = false;
				this._cbeDelayMechanism.Visible = false;
				this._seOffsetCompensation.Visible = false;

				return;
			}

			// Adds one item per enum value in declaration order; the display text comes from
			// ToLocalizedString and the Tag keeps the value for the selection handlers.
			foreach (TimeSynchronizationTransport transport in Enum.GetValues (typeof (TimeSynchronizationTransport)))
			{
				this._cbeTransport.Properties.Items.Add (new ComboBoxItem (transport.ToLocalizedString (), transport));
			}

			foreach (TimeSynchronizationDelayMechanism delayMechanism in Enum.GetValues (typeof (TimeSynchronizationDelayMechanism)))
			{
				this._cbeDelayMechanism.Properties.Items.Add (new ComboBoxItem (delayMechanism.ToLocalizedString (), delayMechanism));
			}

			// Control values are set from the action only after the combos are filled, because the
			// Update methods search the item lists; each assignment also fires its change handler.
			this._seDomain.Value = this._action.Domain;
			this.UpdateSelectedTransport ();
			this.UpdateSelectedDelayMechanism ();
			this._seOffsetCompensation.Value = this._action.OffsetCompensation;
		}

		private void InitializeNtpParameters ()
		{
			this._txtServer.Text = this._action.ServerName;
		}

		/// <summary>
		/// Linear search by Tag for the action's transport; the list holds every enum value, so the
		/// throw is reached only when the action holds a value outside the enum, such as an integer
		/// cast to it.
		/// </summary>
		private void UpdateSelectedTransport ()
		{
			foreach (ComboBoxItem item in this._cbeTransport.Properties.Items)
			{
				if ((TimeSynchronizationTransport) item.Tag == this._action.Transport)
				{
					this._cbeTransport.SelectedItem = item;
					return;
				}
			}

			throw new InvalidOperationException (
				"Transport not in control"
			);
		}

		/// <summary>
		/// Same search as UpdateSelectedTransport, applied to the delay mechanism list and the
		/// action's DelayMechanism.
		/// </summary>
		private void UpdateSelectedDelayMechanism ()
		{
			foreach (ComboBoxItem item in this._cbeDelayMechanism.Properties.Items)
			{
				if ((TimeSynchronizationDelayMechanism) item.Tag == this._action.DelayMechanism)
				{
					this._cbeDelayMechanism.SelectedItem = item;
					return;
				}
			}

			throw new InvalidOperationException (
				"Delay mechanism not in control"
			);
		}
		#endregion

		#region Override

		/// <summary>
		/// Disposes the designer container when one exists, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose (Boolean disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			// Supplies the two icon images for the Redbox help and server error labels from this
			// type's resources.
			var resources = new ComponentResourceManager (typeof (TimeSynchronizationConfigurationPane));
			this._lblRedboxHelp = new System.Windows.Forms.Label ();
			this._lblServerError = new System.Windows.Forms.Label ();
			this._lblServer = new System.Windows.Forms.Label ();
			this._txtServer = new Nevron.UI.WinForm.Controls.NTextBox ();
			this._toolTip = new Nevron.UI.WinForm.Controls.NTooltip ();
			this._table = new System.Windows.Forms.TableLayoutPanel ();
			this._nRadioButtonUsePtpServer = new Nevron.UI.WinForm.Controls.NRadioButton ();
			this._lblDomain = new System.Windows.Forms.Label ();
			this._lblTransport = new System.Windows.Forms.Label ();
			this._lblDelayMechanism = new System.Windows.Forms.Label ();
			this._lblOffsetCompensation = new System.Windows.Forms.Label ();
			this._seDomain = new DevExpress.XtraEditors.SpinEdit ();
			this._cbeTransport = new DevExpress.XtraEditors.ComboBoxEdit ();
			this._cbeDelayMechanism = new DevExpress.XtraEditors.ComboBoxEdit ();
			this._seOffsetCompensation = new DevExpress.XtraEditors.SpinEdit ();
			this._nRadioButtonRedbox = new Nevron.UI.WinForm.Controls.NRadioButton ();
			this._nRadioButtonUseNtpServer = new Nevron.UI.WinForm.Controls.NRadioButton ();
			this._nRadioButtonDisabled = new Nevron.UI.WinForm.Controls.NRadioButton ();
			// Layout and the DevExpress property initialization stay suspended while all
			// properties are set, then resume at the end so the table lays out once.
			this._table.SuspendLayout ();
			((System.ComponentModel.ISupportInitialize)(this._seDomain.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this._cbeTransport.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this._cbeDelayMechanism.Properties)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this._seOffsetCompensation.Properties)).BeginInit ();
			this.SuspendLayout ();
			// 
			// _lblRedboxHelp
			// 
			this._lblRedboxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblRedboxHelp.Image = ((System.Drawing.Image)(resources.GetObject ("_lblRedboxHelp.Image")));
			this._lblRedboxHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblRedboxHelp.Location = new System.Drawing.Point (186, 133);
			this._lblRedboxHelp.Name = "_lblRedboxHelp";
			this._lblRedboxHelp.Size = new System.Drawing.Size (18, 24);
			this._lblRedboxHelp.TabIndex = 12;
			this._lblRedboxHelp.MouseEnter += new System.EventHandler (this.OnRedboxHelpLabelMouseEnter);
			// 
			// _lblServerError
			// 
			this._lblServerError.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblServerError.Image = ((System.Drawing.Image)(resources.GetObject ("_lblServerError.Image")));
			this._lblServerError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblServerError.Location = new System.Drawing.Point (186, 181);
			this._lblServerError.Name = "_lblServerError";
			this._lblServerError.Size = new System.Drawing.Size (18, 24);
			this._lblServerError.TabIndex = 12;
			// Hidden until UpdateErrorState finds an invalid NTP server name.
			this._lblServerError.Visible = false;
			this._lblServerError.MouseEnter += new System.EventHandler (this.OnErrorLabelMouseEnter);
			// 
			// _lblServer
			// 
			this._lblServer.AutoSize = true;
			this._lblServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblServer.Location = new System.Drawing.Point (53, 181);
			this._lblServer.Name = "_lblServer";
			this._lblServer.Size = new System.Drawing.Size (127, 24);
			this._lblServer.TabIndex = 10;
			// The ampersand makes N the access key; pressing it moves focus to the next control in
			// tab order, the server text box with TabIndex 11.
			this._lblServer.Text = "&NTP server:";
			this._lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _txtServer
			// 
			this._txtServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtServer.ErrorMessage = String.Empty;
            this._txtServer.Location = new System.Drawing.Point (210, 184);
			this._txtServer.Name = "_txtServer";
			this._txtServer.Size = new System.Drawing.Size (293, 18);
			this._txtServer.TabIndex = 11;
			this._txtServer.TextChanged += new System.EventHandler (this.OnServerNameTextChanged);
			// 
			// _toolTip
			// 
			this._toolTip.Content.AutoSizeMask = (Nevron.UI.AutoSizeMask.Height | Nevron.UI.AutoSizeMask.Width);
			this._toolTip.Content.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this._toolTip.Content.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._toolTip.Content.TreatAsOneEntity = false;
			this._toolTip.Heading.AutoSizeMask = (Nevron.UI.AutoSizeMask.Height | Nevron.UI.AutoSizeMask.Width);
			this._toolTip.Heading.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this._toolTip.Heading.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this._toolTip.Heading.TreatAsOneEntity = false;
			// HideDelay also sets how long the MouseLeave handlers wait before removing the
			// tooltip.
			this._toolTip.HideDelay = 100;
			this._toolTip.ShowDelay = 700;
			// 
			// _table
			// 
			this._table.ColumnCount = 3;
			this._table.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
			this._table.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
			// The Initialize methods depend on this row layout by index: rows 0 to 4 are PTP, row
			// 5 Redbox, row 6 the NTP radio, row 7 the server label, error icon and text box, row
			// 8 Disabled. Reordering rows here requires changing the RowStyles indices in
			// InitializeRedboxParameters and InitializePtpParameters.
			this._table.Controls.Add (this._nRadioButtonUsePtpServer, 0, 0);
			this._table.Controls.Add (this._lblDomain, 0, 1);
			this._table.Controls.Add (this._lblTransport, 0, 2);
			this._table.Controls.Add (this._lblDelayMechanism, 0, 3);
			this._table.Controls.Add (this._lblOffsetCompensation, 0, 4);
			this._table.Controls.Add (this._seDomain, 2, 1);
			this._table.Controls.Add (this._cbeTransport, 2, 2);
			this._table.Controls.Add (this._cbeDelayMechanism, 2, 3);
			this._table.Controls.Add (this._seOffsetCompensation, 2, 4);
			this._table.Controls.Add (this._nRadioButtonRedbox, 0, 5);
			this._table.Controls.Add (this._lblRedboxHelp, 1, 5);
			this._table.Controls.Add (this._nRadioButtonUseNtpServer, 0, 6);
			this._table.Controls.Add (this._lblServer, 0, 7);
			this._table.Controls.Add (this._lblServerError, 1, 7);
			this._table.Controls.Add (this._txtServer, 2, 7);
			this._table.Controls.Add (this._nRadioButtonDisabled, 0, 8);
			this._table.Dock = System.Windows.Forms.DockStyle.Fill;
			this._table.Location = new System.Drawing.Point (0, 0);
			this._table.Name = "_table";
			this._table.Padding = new System.Windows.Forms.Padding (50, 13, 50, 13);
			// Ten fixed 24-pixel rows, one style each; row 9 has no controls. Collapsing a row
			// means setting its absolute height to 0.
			this._table.RowCount = 10;
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 24F));
			this._table.Size = new System.Drawing.Size (556, 239);
			this._table.TabIndex = 13;
			// 
			// _nRadioButtonUsePtpServer
			// 
			this._nRadioButtonUsePtpServer.ButtonProperties.BorderOffset = 2;
			// Spans all three columns, unlike the Redbox button, whose row also holds the help
			// icon in column 1.
			this._table.SetColumnSpan (this._nRadioButtonUsePtpServer, 3);
			this._nRadioButtonUsePtpServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._nRadioButtonUsePtpServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._nRadioButtonUsePtpServer.Location = new System.Drawing.Point (53, 16);
			this._nRadioButtonUsePtpServer.Name = "_nRadioButtonUsePtpServer";
			this._nRadioButtonUsePtpServer.Padding = new System.Windows.Forms.Padding (3);
			this._nRadioButtonUsePtpServer.Size = new System.Drawing.Size (450, 18);
			this._nRadioButtonUsePtpServer.TabIndex = 15;
			this._nRadioButtonUsePtpServer.Text = "&PTPv2 server:";
			this._nRadioButtonUsePtpServer.CheckedChanged += new System.EventHandler (this.OnNRadioButtonUsePtpServerCheckedChanged);
			// 
			// _lblDomain
			// 
			this._lblDomain.AutoSize = true;
			this._lblDomain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblDomain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblDomain.Location = new System.Drawing.Point (53, 37);
			this._lblDomain.Name = "_lblDomain";
			this._lblDomain.Size = new System.Drawing.Size (127, 24);
			this._lblDomain.TabIndex = 16;
			this._lblDomain.Text = "Domain:";
			this._lblDomain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblTransport
			// 
			this._lblTransport.AutoSize = true;
			this._lblTransport.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblTransport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblTransport.Location = new System.Drawing.Point (53, 61);
			this._lblTransport.Name = "_lblTransport";
			this._lblTransport.Size = new System.Drawing.Size (127, 24);
			this._lblTransport.TabIndex = 16;
			this._lblTransport.Text = "Transport:";
			this._lblTransport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblDelayMechanism
			// 
			this._lblDelayMechanism.AutoSize = true;
			this._lblDelayMechanism.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblDelayMechanism.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblDelayMechanism.Location = new System.Drawing.Point (53, 85);
			this._lblDelayMechanism.Name = "_lblDelayMechanism";
			this._lblDelayMechanism.Size = new System.Drawing.Size (127, 24);
			this._lblDelayMechanism.TabIndex = 17;
			this._lblDelayMechanism.Text = "Delay mechanism:";
			this._lblDelayMechanism.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblOffsetCompensation
			// 
			this._lblOffsetCompensation.AutoSize = true;
			this._lblOffsetCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblOffsetCompensation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._lblOffsetCompensation.Location = new System.Drawing.Point (53, 109);
			this._lblOffsetCompensation.Name = "_lblOffsetCompensation";
			this._lblOffsetCompensation.Size = new System.Drawing.Size (127, 24);
			this._lblOffsetCompensation.TabIndex = 17;
			this._lblOffsetCompensation.Text = "Offset Compensation:";
			this._lblOffsetCompensation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _seDomain
			// 
			this._seDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            // decimal(int[]) takes the low, middle and high 32-bit words plus a flags word, so
            // this initial value is 0.
            this._seDomain.EditValue = new decimal (new int[] {
            0,
            0,
            0,
            0});
			this._seDomain.Location = new System.Drawing.Point (210, 40);
			this._seDomain.Name = "_seDomain";
			this._seDomain.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._seDomain.Properties.IsFloatValue = false;
			this._seDomain.Properties.Mask.EditMask = "N00";
			// Maximum domain is 127; with IsFloatValue false only whole numbers are accepted.
			this._seDomain.Properties.MaxValue = new decimal (new int[] {
            127,
            0,
            0,
            0});
			this._seDomain.Size = new System.Drawing.Size (293, 20);
			this._seDomain.TabIndex = 18;
			this._seDomain.ValueChanged += new System.EventHandler (this.OnSpinEditDomainValueChanged);
			// 
			// _cbeTransport
			// 
			this._cbeTransport.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cbeTransport.Location = new System.Drawing.Point (210, 64);
			this._cbeTransport.Name = "_cbeTransport";
			this._cbeTransport.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// Text editing is disabled so only listed items can be chosen, which keeps
			// SelectedItem a ComboBoxItem for the handlers' casts.
			this._cbeTransport.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._cbeTransport.Size = new System.Drawing.Size (293, 20);
			this._cbeTransport.TabIndex = 19;
			this._cbeTransport.SelectedValueChanged += new System.EventHandler (this.OnComboBoxTransportSelectedValueChanged);
			// 
			// _cbeDelayMechanism
			// 
			this._cbeDelayMechanism.Dock = System.Windows.Forms.DockStyle.Fill;
			this._cbeDelayMechanism.Location = new System.Drawing.Point (210, 88);
			this._cbeDelayMechanism.Name = "_cbeDelayMechanism";
			this._cbeDelayMechanism.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._cbeDelayMechanism.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._cbeDelayMechanism.Size = new System.Drawing.Size (293, 20);
			this._cbeDelayMechanism.TabIndex = 19;
			this._cbeDelayMechanism.SelectedValueChanged += new System.EventHandler (this.OnComboBoxDelayMechanismSelectedValueChanged);
			// 
			// _seOffsetCompensation
			// 
			this._seOffsetCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._seOffsetCompensation.EditValue = new decimal (new int[] {
            0,
            0,
            0,
            0});
			this._seOffsetCompensation.Location = new System.Drawing.Point (210, 112);
			this._seOffsetCompensation.Name = "_seOffsetCompensation";
			this._seOffsetCompensation.Properties.Buttons.AddRange (new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton (DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._seOffsetCompensation.Properties.IsFloatValue = false;
			this._seOffsetCompensation.Properties.MaskSettings.Set ("MaskManagerSignature", "N00");
			// Range is -10000 to 10000: both bounds carry 10000 in the low word, and the minimum's
			// flags word -2147483648 sets only the sign bit.
			this._seOffsetCompensation.Properties.MaxValue = new decimal (new int[] {
            10000,
            0,
            0,
            0});
			this._seOffsetCompensation.Properties.MinValue = new decimal (new int[] {
            10000,
            0,
            0,
            -2147483648});
			this._seOffsetCompensation.Size = new System.Drawing.Size (293, 20);
			this._seOffsetCompensation.TabIndex = 18;
			this._seOffsetCompensation.ValueChanged += new System.EventHandler (this.OnSpinEditOffsetCompensationValueChanged);
			// 
			// _nRadioButtonRedbox
			// 
			this._nRadioButtonRedbox.ButtonProperties.BorderOffset = 2;
			this._nRadioButtonRedbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._nRadioButtonRedbox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._nRadioButtonRedbox.Location = new System.Drawing.Point (53, 136);
			this._nRadioButtonRedbox.Name = "_nRadioButtonRedbox";
			this._nRadioButtonRedbox.Padding = new System.Windows.Forms.Padding (3);
			this._nRadioButtonRedbox.Size = new System.Drawing.Size (127, 18);
			this._nRadioButtonRedbox.TabIndex = 14;
			this._nRadioButtonRedbox.Text = "Re&dbox:";
			this._nRadioButtonRedbox.CheckedChanged += new System.EventHandler (this.OnNRadioButtonRedboxCheckedChanged);
			// 
			// _nRadioButtonUseNtpServer
			// 
			this._nRadioButtonUseNtpServer.ButtonProperties.BorderOffset = 2;
			this._table.SetColumnSpan (this._nRadioButtonUseNtpServer, 3);
			this._nRadioButtonUseNtpServer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._nRadioButtonUseNtpServer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._nRadioButtonUseNtpServer.Location = new System.Drawing.Point (53, 160);
			this._nRadioButtonUseNtpServer.Name = "_nRadioButtonUseNtpServer";
			this._nRadioButtonUseNtpServer.Padding = new System.Windows.Forms.Padding (3);
			this._nRadioButtonUseNtpServer.Size = new System.Drawing.Size (450, 18);
			this._nRadioButtonUseNtpServer.TabIndex = 13;
			this._nRadioButtonUseNtpServer.Text = "N&TP server:";
			this._nRadioButtonUseNtpServer.CheckedChanged += new System.EventHandler (this.OnNRadioButtonUseNtpServerCheckedChanged);
			// 
			// _nRadioButtonDisabled
			// 
			this._nRadioButtonDisabled.ButtonProperties.BorderOffset = 2;
			this._table.SetColumnSpan (this._nRadioButtonDisabled, 3);
			this._nRadioButtonDisabled.Dock = System.Windows.Forms.DockStyle.Fill;
			this._nRadioButtonDisabled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this._nRadioButtonDisabled.Location = new System.Drawing.Point (53, 208);
			this._nRadioButtonDisabled.Name = "_nRadioButtonDisabled";
			this._nRadioButtonDisabled.Padding = new System.Windows.Forms.Padding (3);
			this._nRadioButtonDisabled.Size = new System.Drawing.Size (450, 18);
			this._nRadioButtonDisabled.TabIndex = 14;
			this._nRadioButtonDisabled.Text = "&Disabled:";
			this._nRadioButtonDisabled.CheckedChanged += new System.EventHandler (this.OnNRadioButtonDisabledCheckedChanged);
			// 
			// TimeSynchronizationConfigurationPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add (this._table);
			this.Name = "TimeSynchronizationConfigurationPane";
			this.Size = new System.Drawing.Size (556, 239);
			this._table.ResumeLayout (false);
			this._table.PerformLayout ();
			((System.ComponentModel.ISupportInitialize)(this._seDomain.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this._cbeTransport.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this._cbeDelayMechanism.Properties)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this._seOffsetCompensation.Properties)).EndInit ();
			this.ResumeLayout (false);

		}

		#endregion

		#region Private fields

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private System.Windows.Forms.Label _lblRedboxHelp;
		private System.Windows.Forms.Label _lblServerError;
		private System.Windows.Forms.Label _lblServer;
		private Nevron.UI.WinForm.Controls.NTextBox _txtServer;
		/// <summary>
		/// One tooltip reused by the error icon and the Redbox help icon; each MouseEnter replaces
		/// its text and target control.
		/// </summary>
		private NTooltip _toolTip;
		/// <summary>
		/// Model shared by every handler; set once in the public constructor.
		/// </summary>
		private readonly TimeSynchronizationConfigurationAction _action;
		/// <summary>
		/// Its row indices are fixed in InitializeComponent and used by the Initialize methods to
		/// collapse unsupported rows.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel _table;
		private Nevron.UI.WinForm.Controls.NRadioButton _nRadioButtonUseNtpServer;
		private Nevron.UI.WinForm.Controls.NRadioButton _nRadioButtonDisabled;
		private Nevron.UI.WinForm.Controls.NRadioButton _nRadioButtonUsePtpServer;
		private Nevron.UI.WinForm.Controls.NRadioButton _nRadioButtonRedbox;
		private System.Windows.Forms.Label _lblDomain;
		private System.Windows.Forms.Label _lblTransport;
		private System.Windows.Forms.Label _lblDelayMechanism;
		private System.Windows.Forms.Label _lblOffsetCompensation;
		private DevExpress.XtraEditors.SpinEdit _seDomain;
		private DevExpress.XtraEditors.ComboBoxEdit _cbeTransport;
		private DevExpress.XtraEditors.ComboBoxEdit _cbeDelayMechanism;
		private DevExpress.XtraEditors.SpinEdit _seOffsetCompensation;
		#endregion
	}
}
