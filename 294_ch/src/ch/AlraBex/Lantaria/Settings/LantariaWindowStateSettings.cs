using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Settings
{
    public class LantariaWindowStateSettings : LantariaSingletonSettingsBase<LantariaWindowStateSettings>
    {
        [LantariaSetting("WindowState.Left", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.CurrentApplication, "0")]
        public int Left { get; set; }

        [LantariaSetting("WindowState.Top", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.CurrentApplication, "0")]
        public int Top { get; set; }

        [LantariaSetting("WindowState.Width", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.CurrentApplication, "0")]
        public int Width { get; set; }

        [LantariaSetting("WindowState.Height", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.CurrentApplication, "0")]
        public int Height { get; set; }

        [LantariaSetting("WindowState.Maximized", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.CurrentApplication, "false")]
        public bool Maximized { get; set; }

        public void Load(Form form)
        {
            Reload();
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            Rectangle bounds = new Rectangle(Left, Top, Width, Height);
            // Bounds that lie on no screen any more are dropped, so the form stays visible.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(bounds))
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Bounds = bounds;
                    break;
                }
            }
            if (Maximized)
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        public void Save(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            Left = bounds.Left;
            Top = bounds.Top;
            Width = bounds.Width;
            Height = bounds.Height;
            Maximized = form.WindowState == FormWindowState.Maximized;
            Save();
        }

        public override LantariaWindowStateSettings Clone()
        {
            var clone = new LantariaWindowStateSettings();
            clone.Left = Left;
            clone.Top = Top;
            clone.Width = Width;
            clone.Height = Height;
            clone.Maximized = Maximized;
            return clone;
        }
    }
}
