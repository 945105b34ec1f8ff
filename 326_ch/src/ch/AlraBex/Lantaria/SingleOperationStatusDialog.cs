/*
 * Shows a message and a status line for one operation, with a spinner beside the status that a
 * background thread drives. Message and Status can be set from any thread because their setters go
 * through InvokeIfRequired. StartAnimation launches the spinner loop, which runs while
 * m_animationRunning is set, and StopAnimation clears that flag and blanks the spinner label.
 */
using ch.AlraBex.Services.ResourceManager;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Threading;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
	public partial class SingleOperationStatusDialog : LantariaDialogFormBase
	{
		/// <summary>
		/// Static, so StartAnimation and StopAnimation calls on every instance of this dialog
		/// serialize on the same lock.
		/// </summary>
		private static readonly object m_animationLock = new object();
		private bool m_animationRunning;
		private MonitoredThread m_animationThread;
		private static readonly char[] m_animationChars = { '|', '/', '-', '\\' };

		#region Properties

		public string Message
		{
			get => m_txtMessage.Text;
			set => m_txtMessage.InvokeIfRequired(() => m_txtMessage.Text = value);
		}

		public string Status
		{
			get => m_lblStatus.Text;
			set => m_lblStatus.InvokeIfRequired(() => m_lblStatus.Text = value);
		}


		#endregion


		#region Construction and Destruction

		private SingleOperationStatusDialog()
		{
			InitializeComponent();
		}


		public SingleOperationStatusDialog(string dialogTitle)
		  : this()
		{
			Text = dialogTitle;
		}

		#endregion


		#region Public Methods

		public void StartAnimation()
		{
			lock (m_animationLock)
			{
				// A second call while the spinner runs does nothing, so at most one animation
				// thread exists per dialog.
				if (!m_animationRunning)
				{
					m_animationRunning = true;
					m_animationThread = new MonitoredThread(Animate, StringLiterals.MenuLoggingEngineeringAnimationThreadLoggerName, true);
					m_animationThread.Thread.Start();
				}
			}
		}

		public void StopAnimation()
		{
			lock (m_animationLock)
			{
				if (m_animationRunning)
				{
					m_animationRunning = false;
					// Off the UI thread, blocks until the animation loop sees the cleared flag, up to
					// one 300 ms sleep; on the UI thread a pending glyph update is skipped instead.
					if (m_lblAnimation.InvokeRequired)
						m_animationThread.Thread.Join();

					UpdateAnimation("");
				}
			}
		}

		#endregion


		#region Private Methods


		private void Animate()
		{
			var i = 0;
			while (m_animationRunning)
			{
				var glyph = m_animationChars[i].ToString();
				// The flag is checked again inside the callback, so a glyph update that runs after
				// StopAnimation cleared it does not overwrite the blanked label.
				m_lblAnimation.InvokeIfRequired(() => { if (m_animationRunning) m_lblAnimation.Text = glyph; });
				// i cycles 0, 1, 2, 3, 0 through the four glyphs; for example, at i = 3 the next
				// index is (3 + 1) % 4 = 0.
				i = (i + 1) % m_animationChars.Length;
				Thread.Sleep(300);
			}
		}

		private void UpdateAnimation(string text)
		{
			m_lblAnimation.InvokeIfRequired(() => m_lblAnimation.Text = text);
		}

		#endregion


		#region Event Handlers

		private void OnBtnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
		#endregion
	}
}
