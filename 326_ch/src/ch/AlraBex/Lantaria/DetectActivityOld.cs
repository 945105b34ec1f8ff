/*
 * Records when the user last pressed or released a key or mouse button in a WinForms application.
 * The constructor stamps the current time and registers the instance as an application message
 * filter; Dispose unregisters it.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
	/// <summary>
	/// Summary description for DetectActivity.
	/// </summary>
	public class DetectActivityOld : IDisposable, IMessageFilter
	{
		/// <summary>
		/// Starts at construction time, so before any input it reports when tracking began.
		/// </summary>
		private DateTime m_lastActivity;

		public enum Win32Message
		{
			/// <summary>
			/// Several names share one value, such as key-first and key-down.
			/// </summary>
			WmKeyfirst = 0x0100,
			WmKeydown = 0x0100,
			WmKeyup = 0x0101,
			WmChar = 0x0102,
			WmDeadchar = 0x0103,
			WmSyskeydown = 0x0104,
			WmSyskeyup = 0x0105,
			WmSyschar = 0x0106,
			WmSysdeadchar = 0x0107,
			WmMousefirst = 0x0200,
			WmMousemove = 0x0200,
			WmLbuttondown = 0x0201,
			WmLbuttonup = 0x0202,
			WmLbuttondblclk = 0x0203,
			WmRbuttondown = 0x0204,
			WmRbuttonup = 0x0205,
			WmRbuttondblclk = 0x0206,
			WmMbuttondown = 0x0207,
			WmMbuttonup = 0x0208,
			WmMbuttondblclk = 0x0209,
			WmMousewheel = 0x020a
		}

		public DetectActivityOld()
		{
			m_lastActivity = DateTime.Now;
			Application.AddMessageFilter(this);
		}

		public DateTime LastActivity
		{
			get { return m_lastActivity; }
		}

		/// <summary>
		/// Moves, wheel and character messages are ignored; returning false lets every message
		/// reach its window unchanged.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (((Win32Message) m.Msg == Win32Message.WmKeydown) ||
				((Win32Message) m.Msg == Win32Message.WmKeyup) ||
				((Win32Message) m.Msg == Win32Message.WmLbuttondown) ||
				((Win32Message) m.Msg == Win32Message.WmLbuttonup) 	||
				((Win32Message) m.Msg == Win32Message.WmRbuttondown) ||
				((Win32Message) m.Msg == Win32Message.WmRbuttonup) ||
				((Win32Message) m.Msg == Win32Message.WmMbuttondown) ||
				((Win32Message) m.Msg == Win32Message.WmMbuttonup))
			{
				m_lastActivity = DateTime.Now;
			}	
			return false;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Application.RemoveMessageFilter(this);
		}

		#endregion

	}
}
