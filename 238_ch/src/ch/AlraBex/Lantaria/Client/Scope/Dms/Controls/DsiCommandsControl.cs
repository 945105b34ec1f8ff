/*
 * Shows a panel of labelled enable/disable buttons, and each click sends one command through the
 * assigned document controller. Each click handler passes a delegate to ExecuteDsiCommand, which
 * runs it on the UI thread and turns any failure into a logged message box. Two gates decide what
 * can be pressed. The whole control is enabled only when a controller with command support is
 * assigned and the authorization check passes; this is rechecked when the controller or the
 * current principal changes. Every row except alarm reset also needs the lock status last reported
 * by the controller to be Unlocked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Commands;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls
{
	using Resources = ch.AlraBex.Lantaria.Client.Scope.Dms.Properties.Resources;
	public class DsiCommandsControl : XtraUserControl
	{
		private const int CONTROL_HEIGHT = 250;

		private static readonly Logger _logger = LoggerProvider.GetLogger("");

		private IDsiCommandsDocumentController _dsiCommandsDocumentController;

		/// <summary>
		/// Starts as Locked, so the lock-gated rows stay disabled until the controller reports
		/// Unlocked.
		/// </summary>
		private ILantariaStateValue _lockedStatus = DmsStatesDefinitionProvider.LockedStatus.Locked;

		private IContainer components;

		private TableLayoutPanel _tlpMainLayout;

		private LabelControl _lblTripMultiply;

		private LabelControl _lblAlarmBypass;

		private LabelControl _lblSensorBypassCh1;

		private LabelControl _lblSensorBypassCh2;

		private LabelControl _lblSensorBypassAux;

		private SimpleButton _btnTripMultiplyEnable;

		private SimpleButton _btnAlarmBypassEnable;

		private SimpleButton _btnSensorBypassChannel1Enable;

		private SimpleButton _btnSensorBypassChannel2Enable;

		private SimpleButton _btnSensorBypassAuxEnable;

		private SimpleButton _btnAlarmBypassDisable;

		private SimpleButton _btnTripMultiplyDisable;

		private SimpleButton _btnSensorBypassChannel1Disable;

		private SimpleButton _btnSensorBypassChannel2Disable;

		private SimpleButton _btnSensorBypassAuxDisable;

		private SimpleButton _btnAlarmReset;

		private LabelControl _lblAlarmReset;

		/// <summary>
		/// Always 250, whether or not the sensor bypass rows are visible.
		/// </summary>
		public int CalculatedHeight => 250;

		public IDsiCommandsDocumentController ModuleController
		{
			get
			{
				return _dsiCommandsDocumentController;
			}
			// The old controller is unsubscribed before the swap, so its lock events no longer
			// reach this control. Setting null disables the whole control. The last received lock
			// status is kept across the swap.
			set
			{
				if (_dsiCommandsDocumentController != null)
				{
					_dsiCommandsDocumentController.LockStatusChanged -= OnLockStatusChanged;
				}
				_dsiCommandsDocumentController = value;
				UpdateAllCommandsEnabled();
				if (_dsiCommandsDocumentController != null)
				{
					_dsiCommandsDocumentController.LockStatusChanged += OnLockStatusChanged;
				}
			}
		}

		public DsiCommandsControl(bool channelsVisible)
		{
			// Must run first, because the calls below use the controls it creates.
			InitializeComponent();
			SetVisibleCommands(channelsVisible);
			UpdateLockedCommandsEnabled();
			// This is a static event, so it holds a reference to this instance until Dispose
			// removes the handler.
			LantariaPrincipal.CurrentChanged += OnPrincipalChanged;
		}

		protected override void Dispose(bool disposing)
		{
			// Detached whether or not disposing is true, so the static event cannot keep a
			// discarded control alive.
			LantariaPrincipal.CurrentChanged -= OnPrincipalChanged;
			if (_dsiCommandsDocumentController != null)
			{
				_dsiCommandsDocumentController.LockStatusChanged -= OnLockStatusChanged;
			}
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnLockStatusChanged(IDsiStatusDocumentController sender, EventArgs<ILantariaStateValue> args)
		{
			// The event may be raised off the UI thread, so both the field write and the control
			// updates are queued onto the main thread.
			this.BeginInvokeInMainThread(delegate
			{
				_lockedStatus = args.Data;
				UpdateLockedCommandsEnabled();
			});
		}

		private void UpdateAllCommandsEnabled()
		{
			bool flag = RoleBasedAuthorizer.IsAuthorized(true, false, false, false);
			// False if the controller or its DataInterface is null, if commands are unsupported,
			// or if authorization fails. Setting Enabled on the user control disables every child,
			// including alarm reset.
			Enabled = ((IDocumentController)_dsiCommandsDocumentController)?.DataInterface != null && _dsiCommandsDocumentController.DataInterface.IsCommandSupported && flag;
		}

		private void UpdateLockedCommandsEnabled()
		{
			// Only an exact Unlocked value enables the rows, and any other state disables them.
			// Alarm reset is not touched here and depends only on the overall Enabled.
			bool flag = DmsStatesDefinitionProvider.LockedStatus.Unlocked.Equals(_lockedStatus);
			_lblTripMultiply.Enabled = flag;
			_btnTripMultiplyEnable.Enabled = flag;
			_btnTripMultiplyDisable.Enabled = flag;
			_lblAlarmBypass.Enabled = flag;
			_btnAlarmBypassEnable.Enabled = flag;
			_btnAlarmBypassDisable.Enabled = flag;
			_lblSensorBypassCh1.Enabled = flag;
			_btnSensorBypassChannel1Enable.Enabled = flag;
			_btnSensorBypassChannel1Disable.Enabled = flag;
			_lblSensorBypassCh2.Enabled = flag;
			_btnSensorBypassChannel2Enable.Enabled = flag;
			_btnSensorBypassChannel2Disable.Enabled = flag;
			_lblSensorBypassAux.Enabled = flag;
			_btnSensorBypassAuxEnable.Enabled = flag;
			_btnSensorBypassAuxDisable.Enabled = flag;
		}

		/// <summary>
		/// With false, the channel 1, channel 2 and aux sensor bypass rows are hidden, leaving trip
		/// multiply, alarm bypass and alarm reset.
		/// </summary>
		private void SetVisibleCommands(bool channelsVisible)
		{
			_lblSensorBypassCh1.Visible = channelsVisible;
			_btnSensorBypassChannel1Enable.Visible = channelsVisible;
			_btnSensorBypassChannel1Disable.Visible = channelsVisible;
			_lblSensorBypassCh2.Visible = channelsVisible;
			_btnSensorBypassChannel2Enable.Visible = channelsVisible;
			_btnSensorBypassChannel2Disable.Visible = channelsVisible;
			_lblSensorBypassAux.Visible = channelsVisible;
			_btnSensorBypassAuxEnable.Visible = channelsVisible;
			_btnSensorBypassAuxDisable.Visible = channelsVisible;
		}

		private void OnTripMultiplyEnableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.EnableTripMultiply();
			});
		}

		private void OnTripMultiplyDisableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.DisableTripMultiply();
			});
		}

		private void OnAlarmBypassEnableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.EnableAlarmBypass();
			});
		}

		private void OnAlarmBypassDisableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.DisableAlarmBypass();
			});
		}

		private void OnSensorBypassChannel1DisableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				// Sensor indices are 0 for channel 1, 1 for channel 2 and 2 for aux, the same in
				// the enable handlers below.
				ModuleController.DisableSensorBypass(0);
			});
		}

		private void OnSensorBypassChannel2DisableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.DisableSensorBypass(1);
			});
		}

		private void OnSensorBypassAuxDisableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.DisableSensorBypass(2);
			});
		}

		private void OnSensorBypassChannel1EnableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.EnableSensorBypass(0);
			});
		}

		private void OnSensorBypassChannel2EnableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.EnableSensorBypass(1);
			});
		}

		private void OnSensorBypassAuxEnableClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.EnableSensorBypass(2);
			});
		}

		private void OnAlarmResetMouseClick(object sender, EventArgs e)
		{
			ExecuteDsiCommand(delegate
			{
				ModuleController.AlarmReset();
			});
		}

		private void OnPrincipalChanged(object sender, EventArgs args)
		{
			UpdateAllCommandsEnabled();
		}

		/// <summary>
		/// Runs the command synchronously on the UI thread, so the wait cursor shows until the
		/// controller call returns. A CommandExecutionException is logged as a warning and shows
		/// its localized text. Any other exception is logged as an error and shown as unhandled.
		/// Nothing is rethrown, and the previous cursor is restored in every case.
		/// </summary>
		private void ExecuteDsiCommand(ThreadStart handler)
		{
			Cursor current = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				handler();
			}
			catch (CommandExecutionException ex)
			{
				_logger.Warning(ex);
				LantariaMessageBox.ShowWarning(this, Resources.Warning, ex.LocalizedMessage);
			}
			catch (Exception exceptionObject)
			{
				_logger.Error(exceptionObject);
				LantariaMessageBox.ShowUnhandledError(this, exceptionObject);
			}
			finally
			{
				Cursor.Current = current;
			}
		}

		/// <summary>
		/// Three columns hold the label (stretching at 100%), the Enable button and the Disable
		/// button. Rows 0 to 5 are trip multiply, alarm bypass, channel 1, channel 2, aux and alarm
		/// reset, whose single button sits in column 2. Layout is suspended while controls are
		/// added and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			_tlpMainLayout = new TableLayoutPanel();
			_btnAlarmReset = new SimpleButton();
			_btnAlarmBypassDisable = new SimpleButton();
			_btnAlarmBypassEnable = new SimpleButton();
			_btnTripMultiplyDisable = new SimpleButton();
			_lblAlarmReset = new LabelControl();
			_btnTripMultiplyEnable = new SimpleButton();
			_lblTripMultiply = new LabelControl();
			_lblAlarmBypass = new LabelControl();
			_lblSensorBypassCh1 = new LabelControl();
			_lblSensorBypassCh2 = new LabelControl();
			_lblSensorBypassAux = new LabelControl();
			_btnSensorBypassChannel1Enable = new SimpleButton();
			_btnSensorBypassChannel2Enable = new SimpleButton();
			_btnSensorBypassAuxEnable = new SimpleButton();
			_btnSensorBypassChannel1Disable = new SimpleButton();
			_btnSensorBypassChannel2Disable = new SimpleButton();
			_btnSensorBypassAuxDisable = new SimpleButton();
			_tlpMainLayout.SuspendLayout();
			SuspendLayout();
			_tlpMainLayout.AutoSize = true;
			_tlpMainLayout.ColumnCount = 3;
			_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			_tlpMainLayout.ColumnStyles.Add(new ColumnStyle());
			_tlpMainLayout.ColumnStyles.Add(new ColumnStyle());
			_tlpMainLayout.Controls.Add(_btnAlarmReset, 2, 5);
			_tlpMainLayout.Controls.Add(_btnAlarmBypassDisable, 2, 1);
			_tlpMainLayout.Controls.Add(_btnAlarmBypassEnable, 1, 1);
			_tlpMainLayout.Controls.Add(_btnTripMultiplyDisable, 2, 0);
			_tlpMainLayout.Controls.Add(_lblAlarmReset, 0, 5);
			_tlpMainLayout.Controls.Add(_btnTripMultiplyEnable, 1, 0);
			_tlpMainLayout.Controls.Add(_lblTripMultiply, 0, 0);
			_tlpMainLayout.Controls.Add(_lblAlarmBypass, 0, 1);
			_tlpMainLayout.Controls.Add(_lblSensorBypassCh1, 0, 2);
			_tlpMainLayout.Controls.Add(_lblSensorBypassCh2, 0, 3);
			_tlpMainLayout.Controls.Add(_lblSensorBypassAux, 0, 4);
			_tlpMainLayout.Controls.Add(_btnSensorBypassChannel1Enable, 1, 2);
			_tlpMainLayout.Controls.Add(_btnSensorBypassChannel2Enable, 1, 3);
			_tlpMainLayout.Controls.Add(_btnSensorBypassAuxEnable, 1, 4);
			_tlpMainLayout.Controls.Add(_btnSensorBypassChannel1Disable, 2, 2);
			_tlpMainLayout.Controls.Add(_btnSensorBypassChannel2Disable, 2, 3);
			_tlpMainLayout.Controls.Add(_btnSensorBypassAuxDisable, 2, 4);
			_tlpMainLayout.Location = new Point(0, 0);
			_tlpMainLayout.MinimumSize = new Size(CONTROL_HEIGHT, 180);
			_tlpMainLayout.Name = "";
			_tlpMainLayout.RowCount = 7;
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle());
			_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			_tlpMainLayout.Size = new Size(288, 200);
			_tlpMainLayout.TabIndex = 0;
			_btnAlarmReset.Anchor = AnchorStyles.Right;
			_btnAlarmReset.Location = new Point(216, 123);
			_btnAlarmReset.Name = "";
			_btnAlarmReset.Size = new Size(69, 18);
			_btnAlarmReset.TabIndex = 9;
			_btnAlarmReset.Text = "";
			_btnAlarmReset.Click += OnAlarmResetMouseClick;
			_btnAlarmBypassDisable.Anchor = AnchorStyles.Right;
			_btnAlarmBypassDisable.Location = new Point(216, 27);
			_btnAlarmBypassDisable.Name = "";
			_btnAlarmBypassDisable.Size = new Size(69, 18);
			_btnAlarmBypassDisable.TabIndex = 8;
			_btnAlarmBypassDisable.Text = "";
			_btnAlarmBypassDisable.Click += OnAlarmBypassDisableClick;
			_btnAlarmBypassEnable.Anchor = AnchorStyles.Right;
			_btnAlarmBypassEnable.Location = new Point(141, 27);
			_btnAlarmBypassEnable.Name = "";
			_btnAlarmBypassEnable.Size = new Size(69, 18);
			_btnAlarmBypassEnable.TabIndex = 7;
			_btnAlarmBypassEnable.Text = "";
			_btnAlarmBypassEnable.Click += OnAlarmBypassEnableClick;
			_btnTripMultiplyDisable.Anchor = AnchorStyles.Right;
			_btnTripMultiplyDisable.Location = new Point(216, 3);
			_btnTripMultiplyDisable.Name = "";
			_btnTripMultiplyDisable.Size = new Size(69, 18);
			_btnTripMultiplyDisable.TabIndex = 6;
			_btnTripMultiplyDisable.Text = "";
			_btnTripMultiplyDisable.Click += OnTripMultiplyDisableClick;
			_lblAlarmReset.Anchor = AnchorStyles.Left;
			_lblAlarmReset.Location = new Point(3, 125);
			_lblAlarmReset.Name = "";
			_lblAlarmReset.Size = new Size(55, 13);
			_lblAlarmReset.TabIndex = 3;
			_lblAlarmReset.Text = "";
			_btnTripMultiplyEnable.Anchor = AnchorStyles.Right;
			_btnTripMultiplyEnable.Location = new Point(141, 3);
			_btnTripMultiplyEnable.Name = "";
			_btnTripMultiplyEnable.Size = new Size(69, 18);
			_btnTripMultiplyEnable.TabIndex = 0;
			_btnTripMultiplyEnable.Text = "";
			_btnTripMultiplyEnable.Click += OnTripMultiplyEnableClick;
			_lblTripMultiply.Anchor = AnchorStyles.Left;
			_lblTripMultiply.Location = new Point(3, 5);
			_lblTripMultiply.Name = "";
			_lblTripMultiply.Size = new Size(57, 13);
			_lblTripMultiply.TabIndex = 1;
			_lblTripMultiply.Text = "";
			_lblAlarmBypass.Anchor = AnchorStyles.Left;
			_lblAlarmBypass.Location = new Point(3, 29);
			_lblAlarmBypass.Name = "";
			_lblAlarmBypass.Size = new Size(64, 13);
			_lblAlarmBypass.TabIndex = 2;
			_lblAlarmBypass.Text = "";
			_lblSensorBypassCh1.Anchor = AnchorStyles.Left;
			_lblSensorBypassCh1.Location = new Point(3, 53);
			_lblSensorBypassCh1.Name = "";
			_lblSensorBypassCh1.Size = new Size(87, 13);
			_lblSensorBypassCh1.TabIndex = 10;
			_lblSensorBypassCh1.Text = "";
			_lblSensorBypassCh2.Anchor = AnchorStyles.Left;
			_lblSensorBypassCh2.Location = new Point(3, 77);
			_lblSensorBypassCh2.Name = "";
			_lblSensorBypassCh2.Size = new Size(87, 13);
			_lblSensorBypassCh2.TabIndex = 11;
			_lblSensorBypassCh2.Text = "";
			_lblSensorBypassAux.Anchor = AnchorStyles.Left;
			_lblSensorBypassAux.Location = new Point(3, 101);
			_lblSensorBypassAux.Name = "";
			_lblSensorBypassAux.Size = new Size(86, 13);
			_lblSensorBypassAux.TabIndex = 16;
			_lblSensorBypassAux.Text = "";
			_btnSensorBypassChannel1Enable.Anchor = AnchorStyles.Right;
			_btnSensorBypassChannel1Enable.Location = new Point(141, 51);
			_btnSensorBypassChannel1Enable.Name = "";
			_btnSensorBypassChannel1Enable.Size = new Size(69, 18);
			_btnSensorBypassChannel1Enable.TabIndex = 12;
			_btnSensorBypassChannel1Enable.Text = "";
			_btnSensorBypassChannel1Enable.Click += OnSensorBypassChannel1EnableClick;
			_btnSensorBypassChannel2Enable.Anchor = AnchorStyles.Right;
			_btnSensorBypassChannel2Enable.Location = new Point(141, 75);
			_btnSensorBypassChannel2Enable.Name = "";
			_btnSensorBypassChannel2Enable.Size = new Size(69, 18);
			_btnSensorBypassChannel2Enable.TabIndex = 13;
			_btnSensorBypassChannel2Enable.Text = "";
			_btnSensorBypassChannel2Enable.Click += OnSensorBypassChannel2EnableClick;
			_btnSensorBypassAuxEnable.Anchor = AnchorStyles.Right;
			_btnSensorBypassAuxEnable.Location = new Point(141, 99);
			_btnSensorBypassAuxEnable.Name = "";
			_btnSensorBypassAuxEnable.Size = new Size(69, 18);
			_btnSensorBypassAuxEnable.TabIndex = 17;
			_btnSensorBypassAuxEnable.Text = "";
			_btnSensorBypassAuxEnable.Click += OnSensorBypassAuxEnableClick;
			_btnSensorBypassChannel1Disable.Anchor = AnchorStyles.Right;
			_btnSensorBypassChannel1Disable.Location = new Point(216, 51);
			_btnSensorBypassChannel1Disable.Name = "";
			_btnSensorBypassChannel1Disable.Size = new Size(69, 18);
			_btnSensorBypassChannel1Disable.TabIndex = 14;
			_btnSensorBypassChannel1Disable.Text = "";
			_btnSensorBypassChannel1Disable.Click += OnSensorBypassChannel1DisableClick;
			_btnSensorBypassChannel2Disable.Anchor = AnchorStyles.Right;
			_btnSensorBypassChannel2Disable.Location = new Point(216, 75);
			_btnSensorBypassChannel2Disable.Name = "";
			_btnSensorBypassChannel2Disable.Size = new Size(69, 18);
			_btnSensorBypassChannel2Disable.TabIndex = 15;
			_btnSensorBypassChannel2Disable.Text = "";
			_btnSensorBypassChannel2Disable.Click += OnSensorBypassChannel2DisableClick;
			_btnSensorBypassAuxDisable.Anchor = AnchorStyles.Right;
			_btnSensorBypassAuxDisable.Location = new Point(216, 99);
			_btnSensorBypassAuxDisable.Name = "";
			_btnSensorBypassAuxDisable.Size = new Size(69, 18);
			_btnSensorBypassAuxDisable.TabIndex = 15;
			_btnSensorBypassAuxDisable.Text = "";
			_btnSensorBypassAuxDisable.Click += OnSensorBypassAuxDisableClick;
			Appearance.BackColor = Color.Transparent;
			Appearance.Options.UseBackColor = true;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_tlpMainLayout);
			MinimumSize = new Size(256, 200);
			Name = "";
			Size = new Size(291, 200);
			_tlpMainLayout.ResumeLayout(false);
			_tlpMainLayout.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
