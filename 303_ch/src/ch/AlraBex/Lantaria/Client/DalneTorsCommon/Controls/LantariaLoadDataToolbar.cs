/*
 * Toolbar with start, stop and autorun commands for loading data, where a timer makes the stop
 * command's icon blink. While the timer runs, each tick swaps the stop image between the red and
 * blinking frames, but only while that command is enabled. StopTimer halts the swapping and leaves
 * the icon red. The autorun check button can be taken off the toolbar through
 * AllowChangeAutorunSetting; while it is off, Autorun and EnableAutorunButton read false and
 * ignore writes. A click on autorun flips its check state and label, then raises
 * AutorunSettingChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	using Resources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties.Resources;

	/// <summary>
	/// The toolbar containing the commands related to loading measurement data
	/// of the current measurement
	/// </summary>
	public class LantariaLoadDataToolbar : NDockingToolbar
	{
		#region constants

		/// <summary>
		/// Indexes into m_imageList: 1 and 2 are the slots keyed "Stop_red_16.png" and
		/// "Stop_blink_16.png" in InitializeComponent.
		/// </summary>
		public static readonly int StopRed = 1;
		public static readonly int StopBlinking = 2;
		#endregion constants

		#region events
		/// <summary>
		/// Raised only after a click on the autorun button has flipped its state; setting Autorun
		/// in code does not raise it.
		/// </summary>
		public event EventHandler AutorunSettingChanged;
		#endregion events

		#region fields

		private IContainer components;

		private ImageList m_imageList;

		private NCommand m_cmdStopLoading;
		private NCommand m_cmdStartLoading;
		private NCommand m_cmdAutorun;

		/// <summary>
		/// Windows Forms timer, so Tick runs on the UI thread; the interval starts at 500 ms.
		/// </summary>
		private Timer m_timer;


		#endregion fields


		/// <summary>
		/// Initialize components methods as required by the Windows Designer
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LantariaLoadDataToolbar));
			this.m_imageList = new ImageList(this.components);
			this.m_cmdStartLoading = new NCommand();
			this.m_cmdStopLoading = new NCommand();
			this.m_timer = new Timer(this.components);
			this.m_cmdAutorun = new NCommand();
			this.SuspendLayout();
			// 
			// m_imageList
			// 
			this.m_imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0, "Start_16.png");
			this.m_imageList.Images.SetKeyName(1, "Stop_red_16.png");
			this.m_imageList.Images.SetKeyName(2, "Stop_blink_16.png");
			// 
			// m_cmdStartLoading
			// 
			this.m_cmdStartLoading.Properties.ImageIndex = 0;
			this.m_cmdStartLoading.Properties.Style = CommandStyle.Image;
			resources.ApplyResources(this.m_cmdStartLoading.Properties, "m_cmdStartLoading.Properties");
			this.m_cmdStartLoading.Properties.TooltipImage = false;
			// 
			// m_cmdStopLoading
			// 
			this.m_cmdStopLoading.Enabled = false;
			this.m_cmdStopLoading.Properties.ImageIndex = 1;
			resources.ApplyResources(this.m_cmdStopLoading.Properties, "m_cmdStopLoading.Properties");
			this.m_cmdStopLoading.Properties.TooltipImage = false;
			// 
			// m_timer
			// 
			this.m_timer.Interval = 500;
			this.m_timer.Tick += new EventHandler(OnTimerTick);
			// 
			// m_cmdAutorun
			// 
			this.m_cmdAutorun.Properties.BeginGroup = true;
			this.m_cmdAutorun.Properties.Style = CommandStyle.CheckButton;
			this.m_cmdAutorun.Properties.TooltipImage = false;
			resources.ApplyResources(this.m_cmdAutorun.Properties, "m_cmdAutorun.Properties");
			this.m_cmdAutorun.Click += new CommandEventHandler(OnAutorunSettingChanged);
			// 
			// LantariaLoadDataToolbar
			// 
			this.Commands.AddRange(new NCommand[] {
																							 this.m_cmdStartLoading,
																							 this.m_cmdStopLoading,
																							 this.m_cmdAutorun});
			this.ImageList = m_imageList;
			resources.ApplyResources(this, "$this");

			this.ResumeLayout(false);
		}

		#region construction

		/// <summary>
		/// Standard constructor
		/// </summary>
		public LantariaLoadDataToolbar()
		{
			InitializeComponent();
		}

		#endregion construction

		#region properties

		public NCommand CmdStopLoading
		{
			get
			{
				return this.m_cmdStopLoading;
			}
		}

		public NCommand CmdStartLoading
		{
			get
			{
				return this.m_cmdStartLoading;
			}
		}

		[Browsable(false)]
		public bool Autorun
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads false whenever the autorun command is not in Commands, whatever its
				// checked state.
				return this.AllowChangeAutorunSetting && this.m_cmdAutorun.Checked;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Ignored when the command is off the toolbar or the value is unchanged; the label
				// is updated together with the check, and no event is raised.
				if (this.AllowChangeAutorunSetting &&
					this.m_cmdAutorun.Checked != value)
				{
					this.m_cmdAutorun.Checked = value;
					this.m_cmdAutorun.Properties.Text = this.m_cmdAutorun.Checked
																								? Resources.LoadDataToolbar_AutorunOn
																								: Resources.LoadDataToolbar_AutorunOff;
				}
			}
		}

		public bool EnableAutorunButton
		{
			get
			{
				return AllowChangeAutorunSetting && this.m_cmdAutorun.Enabled;
			}
			set
			{
				if (this.AllowChangeAutorunSetting &&
					this.m_cmdAutorun.Enabled != value)
				{
					this.m_cmdAutorun.Enabled = value;
				}
			}
		}

		public bool AllowChangeAutorunSetting
		{
			get
			{
				// Whether the command is in Commands is the only state behind this flag;
				// InitializeComponent adds it, so it starts as true.
				return this.Commands.Contains(this.m_cmdAutorun);
			}
			set
			{
				// The Click handler is attached only while the command is on the toolbar, and the
				// Contains checks keep it from being attached twice.
				if (value == false &&
					this.Commands.Contains(this.m_cmdAutorun))
				{
					this.m_cmdAutorun.Click -= OnAutorunSettingChanged;
					this.Commands.Remove(this.m_cmdAutorun);
				}
				else if (value == true &&
					!this.Commands.Contains(this.m_cmdAutorun))
				{
					this.m_cmdAutorun.Click += OnAutorunSettingChanged;
					this.Commands.Add(this.m_cmdAutorun);
				}
			}
		}

		#endregion properties

		#region methods

		private void ToggleIcon()
		{
			// While stop is disabled, ticks leave the image at whatever frame it last showed.
			if (this.m_cmdStopLoading.Enabled == false)
			{
				return;
			}
			// Alternates frames: at index 1 (red) it passes false and gets 2; at any other index
			// it gets 1. Successive ticks give 1, 2, 1, 2.
			this.UpdateStopCommandImage(this.m_cmdStopLoading.Properties.ImageIndex != StopRed);
		}

		protected override void Dispose(bool disposing)
		{
			// The timer is stopped and unhooked whatever the value of disposing.
			if (this.m_timer != null)
			{
				this.m_timer.Stop();
				this.m_timer.Tick -= OnTimerTick;
			}

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		public void StartTimer()
		{
			this.m_timer.Enabled = true;
			this.m_timer.Start();
		}

		public void StopTimer()
		{
			this.m_timer.Stop();
			this.m_timer.Enabled = false;
			// Resets the icon to red so it does not stay on the blinking frame.
			UpdateStopCommandImage(true);
		}

		public void UpdateTimerInterval (int interval)
		{
			// Value is in milliseconds; a Windows Forms timer throws ArgumentOutOfRangeException
			// for values below 1.
			this.m_timer.Interval = interval;
		}

		public void UpdateStopCommandImage(bool isRed)
		{
			// From another thread it hops to the UI thread through a synchronous Invoke, so the
			// caller waits until the image is set.
			if (InvokeRequired)
			{
				this.Invoke(new UpdateStopCommandImageCallback(UpdateStopCommandImage), new object[] {isRed});
				return;
			}

			this.m_cmdStopLoading.Properties.ImageIndex = isRed ? StopRed : StopBlinking;
		}

		#endregion methods

		public delegate void UpdateStopCommandImageCallback(bool isRed);

		#region event handling

		private void OnTimerTick(object sender, EventArgs e)
		{
			ToggleIcon();
		}

		private void OnAutorunSettingChanged(object sender, CommandEventArgs e)
		{
			// Sets the label to match the new state: a checked button becomes unchecked and shows
			// the off text.
			if (m_cmdAutorun.Checked)
			{
				m_cmdAutorun.Properties.Text = Resources.LoadDataToolbar_AutorunOff;
				m_cmdAutorun.Checked = false;
			}
			else
			{
				m_cmdAutorun.Properties.Text = Resources.LoadDataToolbar_AutorunOn;
				m_cmdAutorun.Checked = true;
			}

			// Raised after the flip, so subscribers reading Autorun see the new value.
			if (AutorunSettingChanged != null)
			{
				AutorunSettingChanged(this, EventArgs.Empty);
			}
		}

		#endregion event handling
	}
}
