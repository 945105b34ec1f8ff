/*
 * Disposable scope that shows a wait cursor. Without a control, it swaps Cursor.Current and
 * restores the previous cursor on Dispose. With a control, it toggles UseWaitCursor and pumps
 * messages so the change shows at once.
 */
namespace ch.AlraBex.Lantaria.Forms
{
	#region Using

	using System;
	using System.Windows.Forms;

	using ch.AlraBex.Lantaria.Configuration;

	#endregion

	/// <summary>
	/// Represents a wait cursor.
	/// </summary>
	public sealed class WaitCursor : IDisposable
	{
		private readonly Control m_control;
		private readonly Cursor m_oldCursor;

		public WaitCursor()
		{
			m_control = null;
			m_oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public WaitCursor(Control control)
		{
			if (control == null)
			{
				// A null control is rejected immediately.
				throw new ArgumentException("control");
			}

			m_control = control;
			m_oldCursor = null;
			m_control.UseWaitCursor = true;
			Application.DoEvents();
		}

		public void Dispose()
		{
			if (m_control != null)
			{
				m_control.UseWaitCursor = false;
				Application.DoEvents();
			}

			// Only the parameterless constructor stores a previous cursor to restore.
			if (m_oldCursor != null)
			{
				Cursor.Current = m_oldCursor;
			}
		}
	}
}
