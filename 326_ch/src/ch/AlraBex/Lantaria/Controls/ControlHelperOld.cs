using System.Collections.Generic;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Focus requests are queued and applied together on the next Application.Idle.
    /// </summary>
    public sealed class ControlHelperOld
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern System.IntPtr GetFocus();

        /// <summary>
        /// Sets the focus to the specified control delayed until there are no more messages to be processed
        /// </summary>
        public static void SetFocusDelayed(Control control)
        {
            lock (m_lock)
            {
                // The same control may be queued more than once; each entry gets its own Focus
                // call.
                m_controlsToFocus.Add(control);

                // Subscribe to the idle event for the first control to be focused
                if (m_controlsToFocus.Count == 1)
                    Application.Idle += OnApplicationIdle;
            }
        }

        /// <summary>
        /// Gets the focused control.
        /// </summary>
        public static Control GetFocusedControl()
        {
            Control focusedControl = null;
            System.IntPtr handle = GetFocus();
            if (handle != System.IntPtr.Zero)
                focusedControl = Control.FromHandle(handle);
            return focusedControl;
        }

        private static void OnApplicationIdle(object sender, System.EventArgs e)
        {
            // The handler is detached first so it runs once per batch, and the next
            // SetFocusDelayed call attaches it again.
            Application.Idle -= OnApplicationIdle;

            lock (m_lock)
            {
                // The queue is copied and cleared under the lock before focusing, so a request
                // made during this loop lands in the emptied queue and attaches a fresh handler.
                var controlsToFocus = m_controlsToFocus.ToArray();
                m_controlsToFocus.Clear();

                foreach (var control in controlsToFocus)
                {
                    control.Focus();

                    if (control is TextBoxBase)
                        (control as TextBoxBase).SelectionStart = (control as TextBoxBase).Text.Length + 1;
                }
            }
        }

        private static readonly object m_lock = new object();
        private static readonly List<Control> m_controlsToFocus = new List<Control>();
    }
}
