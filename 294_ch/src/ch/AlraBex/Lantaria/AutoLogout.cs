/*
 * Raises an inactivity logout event from a single shared instance that owns a Windows Forms timer.
 * Setting Enabled to true starts the timer with AutoLogoutTime as its interval, and each tick
 * notifies the InActivityLogout subscribers.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
    public class AutoLogout
    {
        private static AutoLogout _instance;
        public static AutoLogout Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AutoLogout();
                }

                return _instance;
            }
        }

        private readonly Timer _autoLogoutTimer;

        public bool Enabled
        {
            get { return _autoLogoutTimer.Enabled; }
            set
            {
                // Only a switch from off to on reads AutoLogoutTime. Setting true while running
                // keeps the old interval, so a new time applies only after disabling and
                // re-enabling.
                if (!_autoLogoutTimer.Enabled & value)
                {
                    int autoLogoutms = (int)AutoLogoutTime.TotalMilliseconds;
                    // A zero or negative time, such as the default TimeSpan, falls back to
                    // 3,600,000 ms (one hour).
                    if (autoLogoutms <= 0)
                    {
                        autoLogoutms = (int)TimeSpan.FromHours(1).TotalMilliseconds;
                    }

                    _autoLogoutTimer.Interval = autoLogoutms;
                    _autoLogoutTimer.Enabled = true;
                }
                else if (_autoLogoutTimer.Enabled && !value)
                {
                    _autoLogoutTimer.Enabled = false;
                }
            }
        }

        public TimeSpan AutoLogoutTime { get; set; }

        public event LogoutHandler InActivityLogout;

        public delegate void LogoutHandler();

        /// <summary>
        /// Runs on every tick, so subscribers are notified again each interval until Enabled is set
        /// false.
        /// </summary>
        private void Logout(object sender, EventArgs e)
        {
            if (InActivityLogout != null)
            {
                InActivityLogout.Invoke();
            }
        }

        private AutoLogout()
        {
            _autoLogoutTimer = new System.Windows.Forms.Timer();
            _autoLogoutTimer.Tick += new EventHandler(Logout);
        }
    }
}
