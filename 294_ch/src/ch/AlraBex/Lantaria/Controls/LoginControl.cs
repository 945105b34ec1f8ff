/*
 * Lets the user pick a login identity and domain, type a password, and see the current user level.
 * The user combo box always starts with the default Read user, and selecting that user disables
 * the password box and marks the entry as a logout. Every change to the user or password
 * recomputes DataState, so callers can read UserName, Password, IsLogout and DataState at any
 * time. Callers set DomainMode and DataInterfaceValidationSource before calling Initialize, which
 * fills the domain list and shows the user level. The inactivity logout event also refreshes that
 * level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Utilities;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Controls
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public partial class LoginControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Fixed to Read by the constructor; it is always the first user entry and the identity
        /// treated as a logout that needs no password.
        /// </summary>
        private readonly LantariaAccessRightsDefinitions.LantariaDefaultUser m_defaultUser;
        private ControlDataState m_dataState;
        /// <summary>
        /// Set only by Initialize in LocalHostAndDataInterface mode; once true,
        /// UpdateCurrentUserLevel shows both levels and no longer looks at DomainMode.
        /// </summary>
        private bool m_showBothDomain;

        public LoginControl()
        {
            InitializeComponent();
            m_defaultUser = LantariaAccessRightsDefinitions.LantariaDefaultUser.Read;
            // Subscribes to the AutoLogout singleton so the level label refreshes after an
            // inactivity logout.
            AutoLogout.Instance.InActivityLogout += OnInActivityLogout;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so m_defaultUser is set before the user
        /// list is built around it.
        /// </summary>
        public LoginControl(IEnumerable<LantariaAccessRightsDefinitions.LantariaDefaultUser> users) : this()
        {
            InitializeUserComboBox(users);
        }

        /// <summary>
        /// Raised when Enter is pressed in the password box; the event argument passed to handlers
        /// is null.
        /// </summary>
        public event EventHandler PasswordEnterKeyPressed;

        /// <summary>
        /// Empty when nothing is selected or the selected item holds no LantariaDefaultUser.
        /// </summary>
        [Browsable(false)]
        public string UserName
        {
            get
            {
                if (m_imageComboBoxEditUser.SelectedItem is ImageComboBoxItem item &&
                    item.Value is LantariaAccessRightsDefinitions.LantariaDefaultUser user)
                {
                    // The value is the enum's ToString text, which UpdateDataState compares with
                    // m_defaultUser.ToString().
                    return user.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Updated from the password box on every edit, not only on submit.
        /// </summary>
        [Browsable(false)]
        public string Password { get; private set; }

        /// <summary>
        /// True while the default user is selected, false after any other user is picked.
        /// </summary>
        [Browsable(false)]
        public bool IsLogout { get; private set; }

        [Browsable(false)]
        public ControlDataState DataState
        {
            get { return m_dataState; }
        }

        [Browsable(false)]
        public DomainMode DomainMode { get; set; }

        [Browsable(false)]
        public string DataInterfaceValidationSource { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_textEditPassword.Select();
        }

        public void FillUserList(IEnumerable<LantariaAccessRightsDefinitions.LantariaDefaultUser> users)
        {
            InitializeUserComboBox(users);
        }

        public void ResetPassword()
        {
            // DataState is recomputed right away so callers see the cleared password reflected.
            m_textEditPassword.ResetText();
            UpdateDataState();
        }

        internal void Initialize()
        {
            UpdateDataState();
            // Items are cleared first so repeated calls do not accumulate domain entries.
            m_imageComboBoxEditDomain.Properties.Items.Clear();

            switch (DomainMode)
            {
                case DomainMode.LocalHost:
                {
                    m_imageComboBoxEditDomain.Properties.Items.Add(new ImageComboBoxItem(Resources.LoginControl_DomainModeLocalHost, DomainMode.LocalHost));
                    m_imageComboBoxEditDomain.SelectedItem = m_imageComboBoxEditDomain.Properties.Items.GetItem(DomainMode.LocalHost);
                    break;
                }
                case DomainMode.DataInterface:
                {
                    m_imageComboBoxEditDomain.Properties.Items.Add(new ImageComboBoxItem(Resources.LoginControl_DomainModeServer, DomainMode.DataInterface));
                    m_imageComboBoxEditDomain.SelectedItem = m_imageComboBoxEditDomain.Properties.Items.GetItem(DomainMode.DataInterface);
                    break;
                }
                case DomainMode.LocalHostAndDataInterface:
                {
                    // Only the combined mode lets the user switch domains, so only here is the
                    // change handler attached and all three entries offered, with the combined
                    // entry selected at start.
                    m_showBothDomain = true;
                    m_imageComboBoxEditDomain.SelectedIndexChanged += OnDomainSelectedIndexChanged;
                    m_imageComboBoxEditDomain.Properties.Items.Add(new ImageComboBoxItem(Resources.LoginControl_DomainModeLocalHost, DomainMode.LocalHost));
                    m_imageComboBoxEditDomain.Properties.Items.Add(new ImageComboBoxItem(Resources.LoginControl_DomainModeServer, DomainMode.DataInterface));
                    m_imageComboBoxEditDomain.Properties.Items.Add(new ImageComboBoxItem(Resources.LoginControl_DomainModeLocalHostAndServer, DomainMode.LocalHostAndDataInterface));
                    m_imageComboBoxEditDomain.SelectedItem = m_imageComboBoxEditDomain.SelectedItem = m_imageComboBoxEditDomain.Properties.Items.GetItem(DomainMode.LocalHostAndDataInterface);
                    break;
                }
                default:
                    // Any DomainMode value other than the three handled ones is rejected.
                    throw new ArgumentOutOfRangeException();
            }

            UpdateCurrentUserLevel();
        }

        private void OnDomainSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_imageComboBoxEditDomain.SelectedItem is ImageComboBoxItem item &&
                item.Value is Controls.DomainMode)
            {
                // Copies the picked domain into DomainMode before the label is refreshed.
                DomainMode = (Controls.DomainMode)item.Value;
                UpdateCurrentUserLevel();
            }
        }

        private void InitializeUserComboBox(IEnumerable<LantariaAccessRightsDefinitions.LantariaDefaultUser> users)
        {
            // The list is rebuilt from scratch each time, with m_defaultUser always first, ahead
            // of the supplied users.
            m_imageComboBoxEditUser.Properties.Items.Clear();
            m_imageComboBoxEditUser.Properties.Items.Add(new ImageComboBoxItem(m_defaultUser));

            foreach (var user in users)
            {
                m_imageComboBoxEditUser.Properties.Items.Add(new ImageComboBoxItem(user));
            }

            // Admin becomes the initial selection when it is present among the supplied users.
            m_imageComboBoxEditUser.SelectedItem = m_imageComboBoxEditUser.Properties.Items.GetItem(LantariaAccessRightsDefinitions.LantariaDefaultUser.Admin);

        }

        private void OnUserSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_imageComboBoxEditUser.SelectedItem is ImageComboBoxItem item &&
                item.Value is LantariaAccessRightsDefinitions.LantariaDefaultUser user)
            {
                // Any typed password is cleared whenever the user changes, so a password is never
                // carried over to another user.
                m_textEditPassword.ResetText();
                // Example: picking Read disables the password box and sets IsLogout; picking Admin
                // or Master enables it and clears IsLogout.
                if (user == m_defaultUser)
                {
                    m_textEditPassword.Enabled = false;
                    IsLogout = true;
                }
                else
                {
                    m_textEditPassword.Enabled = true;
                    IsLogout = false;
                }
                UpdateDataState();
            }
        }

        private void OnUserKeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard shortcuts: A, M and R jump to Admin, Master and Read; any other key leaves
            // item null and changes nothing.
            ImageComboBoxItem item = null;
            switch (e.KeyCode)
            {
                case Keys.A:
                {
                    item = m_imageComboBoxEditUser.Properties.Items.GetItem(LantariaAccessRightsDefinitions.LantariaDefaultUser.Admin);
                    break;
                }
                case Keys.M:
                {
                    item = m_imageComboBoxEditUser.Properties.Items.GetItem(LantariaAccessRightsDefinitions.LantariaDefaultUser.Master);
                    break;
                }
                case Keys.R:
                {
                    item = m_imageComboBoxEditUser.Properties.Items.GetItem(LantariaAccessRightsDefinitions.LantariaDefaultUser.Read);
                    break;
                }
            }

            // The selection only changes when a shortcut matched an item in the list.
            if (item != null)
            {
                m_imageComboBoxEditUser.SelectedItem = item;
            }
        }

        private void OnPasswordTextChanged(object sender, EventArgs e)
        {
            Password = m_textEditPassword.Text;
            UpdateDataState();
        }

        private void OnPasswordKeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character KeyPress reports for the Enter key.
            if (e.KeyChar == '\r')
            {
                NotifyKeyEnterPressed();
            }
        }

        private void NotifyKeyEnterPressed()
        {
            if (PasswordEnterKeyPressed != null)
            {
                // Null is passed as EventArgs, so handlers must not rely on e.
                PasswordEnterKeyPressed(this, null);
            }
        }

        private void OnInActivityLogout()
        {
            // Routes the label refresh through InvokeIfRequired, because this handler is called by
            // AutoLogout rather than by the control's own events.
            this.InvokeIfRequired(UpdateCurrentUserLevel);
        }

        /// <summary>
        /// Derives DataState from UserName and the password text, checked in order: both empty
        /// gives Empty; the default user gives Full whatever the password; exactly one filled gives
        /// Partial; both filled gives Full. Example: Master with no password is Partial, while Read
        /// with no password is Full.
        /// </summary>
        private void UpdateDataState()
        {
            var user = UserName;
            if (string.IsNullOrEmpty(user) &&
                string.IsNullOrEmpty(m_textEditPassword.Text))
            {
                m_dataState = ControlDataState.Empty;
                return;
            }

            if (!string.IsNullOrEmpty(user))
            {
                // The default user needs no password, so it counts as complete.
                if (user.Equals(m_defaultUser.ToString()))
                {
                    m_dataState = ControlDataState.Full;
                    return;
                }
            }

            if (string.IsNullOrEmpty(user) &&
                !string.IsNullOrEmpty(m_textEditPassword.Text))
            {
                m_dataState = ControlDataState.Partial;
                return;
            }

            if (!string.IsNullOrEmpty(user) &&
                string.IsNullOrEmpty(m_textEditPassword.Text))
            {
                m_dataState = ControlDataState.Partial;
                return;
            }

            if (!string.IsNullOrEmpty(user) &&
                !string.IsNullOrEmpty(m_textEditPassword.Text))
            {
                m_dataState = ControlDataState.Full;
                return;
            }
        }

        private void UpdateCurrentUserLevel()
        {
            // Both levels are read on every refresh, though the single-domain modes show only one
            // of them.
            var localHostUserLevel = AccessRightsUtility.GetUserLevel(EnvironmentUtility.MachineName);
            var dataInterfaceUserLevel = AccessRightsUtility.GetUserLevel(DataInterfaceValidationSource);
            if (m_showBothDomain)
            {
                // Combined mode formats both levels into one label through the resource format
                // string.
                m_labelCurrentUserLevelValue.Text = string.Format(Resources.LoginControl_UserLevel, localHostUserLevel, dataInterfaceUserLevel);
            }
            else
            {
                // Any other DomainMode value leaves the label text unchanged.
                switch (DomainMode)
                {
                    case DomainMode.LocalHost:
                    {
                        m_labelCurrentUserLevelValue.Text = localHostUserLevel;
                        break;
                    }
                    case DomainMode.DataInterface:
                    {
                        m_labelCurrentUserLevelValue.Text = dataInterfaceUserLevel;
                        break;
                    }
                }
            }
        }
    }
}
