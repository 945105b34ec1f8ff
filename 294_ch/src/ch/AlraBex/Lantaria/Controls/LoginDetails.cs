/*
 * Immutable record of one login attempt: the user name, the password, the source it is validated
 * against, and whether it is a logout. All values are fixed by the constructor and only read back
 * through getters.
 */
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    public class LoginDetails
    {
        private readonly string m_userName;
        private readonly string m_password;
        private readonly string m_validationSource;
        private readonly bool m_logout;

        public LoginDetails(string userName, string password, string source, bool logout)
        {
            m_userName = userName;
            m_password = password;
            // The constructor's source argument is exposed as ValidationSource.
            m_validationSource = source;
            m_logout = logout;
        }

        public string UserName
        {
            get { return m_userName; }
        }

        public string Password
        {
            get { return m_password; }
        }

        public string ValidationSource
        {
            get { return m_validationSource; }
        }

        public bool IsLogOut
        {
            get { return m_logout; }
        }
    }
}
