/*
 * Wizard page that collects new master-level and administrator-level passwords, writes each new
 * password into the ChangePasswordsHandler as it is typed, and gates the wizard's Finish button on
 * which boxes are filled. Each text box's TextChanged and Leave events run a check that updates
 * one emptiness flag, then SetControlState pushes the result of AllowFinish into the wizard
 * dialog. Validate is the final check: it compares each new password with its confirmation, but
 * only when both are filled. The constructor must store the handler before Initialize runs,
 * because Initialize reads its login level and resets all four boxes and flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.AccessRights;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.AccessRights.ChangePassword
{
    internal partial class AccessRightsChangePasswordPane : WizardContentPaneBaseOld
    {
        #region Private Data Members

        /// <summary>
        /// Receives the typed new passwords. Its LoginUserLevel string decides which boxes are
        /// enabled and which fill patterns allow Finish.
        /// </summary>
        private readonly ChangePasswordsHandler m_action;

        /// <summary>
        /// Each flag is true while its text box is empty. Initialize sets all four to true, so
        /// Finish stays disabled until the needed boxes are filled.
        /// </summary>
        private bool m_masterNewEmptyError = false;
        private bool m_masterConfirmEmptyError = false;
        private bool m_adminNewEmptyError = false;
        private bool m_adminConfirmEmptyError = false;

        #endregion

        #region Constructors

        public AccessRightsChangePasswordPane(string shortDescription,
                                    string longDescription,
                                    ChangePasswordsHandler action)
            : base(shortDescription, longDescription)
        {
            // Assigned first because Initialize, and the checks that the text box events run,
            // dereference it.
            m_action = action;

            InitializeComponent();

            Initialize();

            // Computes the first Finish state from the all-empty flags that Initialize has just
            // set.
            SetControlState();
        }

        #endregion

        #region Overridden Methods

        public override bool Validate()
        {
            List<string> errorMsgs = new List<string>();

            // Without a handler the page never validates.
            if (m_action != null)
            {   
                // A mismatch is only reported when both boxes hold text, since an empty box is
                // handled by AllowFinish. For example, new "abc" with confirm "abd" adds the
                // master message, while "abc" with an empty confirm adds nothing. The comparison
                // is ordinal and case-sensitive.
                if (!string.IsNullOrEmpty(m_txtMasterNewPassword.Text) && 
                    !string.IsNullOrEmpty(m_txtMasterConfirmPassword.Text) &&
                    !m_txtMasterNewPassword.Text.Equals(m_txtMasterConfirmPassword.Text))
                {
                    errorMsgs.Add(AccessRightsChangePasswordResources.Msg_MasterPasswordsDoNotMatch);
                }

                if (!string.IsNullOrEmpty(m_txtAdminNewPassword.Text) &&
                    !string.IsNullOrEmpty(m_txtAdminConfirmPassword.Text) &&
                    !m_txtAdminNewPassword.Text.Equals(m_txtAdminConfirmPassword.Text))
                {
                    errorMsgs.Add(AccessRightsChangePasswordResources.Msg_AdminPasswordsDoNotMatch);
                }

                if (errorMsgs.Count > 0)
                {
                    // Only two messages can ever be added. A single message therefore matches one
                    // of the first two branches, and the final else always holds exactly two,
                    // which it joins with a line break.
                    if (errorMsgs.Count == 1 && 
                        errorMsgs[0] == AccessRightsChangePasswordResources.Msg_MasterPasswordsDoNotMatch)
                    {
                        LantariaMessageBox.ShowError(this,
                                               AccessRightsChangePasswordResources.PasswordsDoNotMatchErrorTitle,
                                               errorMsgs[0]);

                        // Only the mismatched pair is cleared, and focus goes to its first box so
                        // both values are typed again.
                        m_txtMasterNewPassword.Clear();
                        m_txtMasterConfirmPassword.Clear();

                        m_txtMasterNewPassword.Focus();
                    }
                    else if (errorMsgs.Count == 1 &&
                             errorMsgs[0] == AccessRightsChangePasswordResources.Msg_AdminPasswordsDoNotMatch)
                    {
                        LantariaMessageBox.ShowError(this,
                                               AccessRightsChangePasswordResources.PasswordsDoNotMatchErrorTitle,
                                               errorMsgs[0]);

                        m_txtAdminNewPassword.Clear();
                        m_txtAdminConfirmPassword.Clear();

                        m_txtAdminNewPassword.Focus();
                    }
                    else
                    {
                        LantariaMessageBox.ShowError(this,
                                                AccessRightsChangePasswordResources.PasswordsDoNotMatchErrorTitle,
                                                errorMsgs[0] + Environment.NewLine + errorMsgs[1]);

                        // Both pairs are cleared, and focus starts at the master pair.
                        m_txtMasterNewPassword.Clear();
                        m_txtMasterConfirmPassword.Clear();

                        m_txtAdminNewPassword.Clear();
                        m_txtAdminConfirmPassword.Clear();

                        m_txtMasterNewPassword.Focus();
                    }

                    return false;
                }

                return true;
            }

            return false;
        }

        public override bool AllowFinish()
        {
            // Compares the login level string with the enum member names. Unlike Validate, this
            // method assumes the handler is not null.
            if (m_action.LoginUserLevel.Equals(LantariaAccessRightsDefinitions.LantariaDefaultUser.Master.ToString()))
            {
                // A master-level login needs both master boxes filled; the administrator boxes are
                // ignored.
                if ((!m_masterNewEmptyError) && (!m_masterConfirmEmptyError))
                {
                    return true;
                }

                return false;
            }
            else if (m_action.LoginUserLevel.Equals(LantariaAccessRightsDefinitions.LantariaDefaultUser.Admin.ToString()))
            {
                // An administrator may finish with exactly one pair fully filled and the other
                // fully empty, or with all four filled. A half-filled pair, such as master new set
                // but master confirm empty, returns false, and so do four empty boxes.
                if (m_masterNewEmptyError && m_masterConfirmEmptyError && !m_adminNewEmptyError && !m_adminConfirmEmptyError)
                {
                    return true;
                }
                else if (!m_masterNewEmptyError && !m_masterConfirmEmptyError && m_adminNewEmptyError && m_adminConfirmEmptyError)
                {
                    return true;
                }
                else if (!m_masterNewEmptyError && !m_masterConfirmEmptyError && !m_adminNewEmptyError && !m_adminConfirmEmptyError)
                {
                    return true;
                }

                return false;
            }
            else
            {
                // Any other login level never allows Finish.
                return false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases the designer's component container before the base Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetControlState()
        {
            // Does nothing while no wizard dialog is attached.
            if (WizardDialog != null)
            {
                // The focused control is read before the Finish state changes and is refocused
                // afterwards when Finish is enabled, so input stays in the same box.
                Control focusedControl = ControlHelperOld.GetFocusedControl();

                WizardDialog.IsFinishButtonEnabled = AllowFinish();

                if (WizardDialog.IsFinishButtonEnabled && (focusedControl != null))
                {
                    focusedControl.Focus();
                }
            }
        }

        private void Initialize()
        {
            // Clearing comes before the flags are set, so the flags end up true whatever any
            // text-change handler set during the clears.
            m_txtMasterNewPassword.Clear();
            m_txtMasterConfirmPassword.Clear();
            m_txtAdminNewPassword.Clear();
            m_txtAdminConfirmPassword.Clear();

            m_masterNewEmptyError = true;
            m_masterConfirmEmptyError = true;
            m_adminNewEmptyError = true;
            m_adminConfirmEmptyError = true;

            m_lblCurrenUser.Text = m_action.LoginUserLevel;

            // All four boxes follow this one test. They are editable only for the administrator
            // level and disabled for any other level, master included.
            bool isAdmin = m_action.LoginUserLevel.Equals(LantariaAccessRightsDefinitions.LantariaDefaultUser.Admin.ToString());

            m_txtAdminNewPassword.Enabled = isAdmin;
            m_txtAdminConfirmPassword.Enabled = isAdmin;
            m_txtMasterNewPassword.Enabled = isAdmin;
            m_txtMasterConfirmPassword.Enabled = isAdmin;
        }

        private void CheckMasterNewPasswordEmpty()
        {
            // The handler gets the current text, empty text included, before the flag is set. The
            // confirm checks never write to the handler, so only the new passwords reach it.
            m_action.MasterLevelNewPassword = m_txtMasterNewPassword.Text;

            if (string.IsNullOrEmpty(m_txtMasterNewPassword.Text))
            {
                m_masterNewEmptyError = true;
            }
            else
            {
                m_masterNewEmptyError = false;
            }
        }

        private void CheckMasterConfirmPasswordEmpty()
        {
            if (string.IsNullOrEmpty(m_txtMasterConfirmPassword.Text))
            {
                m_masterConfirmEmptyError = true;
            }
            else
            {
                m_masterConfirmEmptyError = false;
            }
        }

        private void CheckAdminNewPasswordEmpty()
        {
            // Same pattern as the master check: an empty box still overwrites the handler's
            // administrator password with empty text.
            m_action.AdminLevelNewPassword = m_txtAdminNewPassword.Text;

            if (string.IsNullOrEmpty(m_txtAdminNewPassword.Text))
            {
                m_adminNewEmptyError = true;
            }
            else
            {
                m_adminNewEmptyError = false;
            }
        }

        private void CheckAdminConfirmPasswordEmpty()
        {
            if (string.IsNullOrEmpty(m_txtAdminConfirmPassword.Text))
            {
                m_adminConfirmEmptyError = true;
            }
            else
            {
                m_adminConfirmEmptyError = false;
            }
        }

        #endregion

        #region User Event Handlers

        /// <summary>
        /// Every TextChanged and Leave handler follows one pattern: refresh one flag, then
        /// recompute the Finish button.
        /// </summary>
        private void OnMasterNewPasswordTextChanged(object sender, System.EventArgs e)
        {
            CheckMasterNewPasswordEmpty();

            SetControlState();
        }

        private void OnMasterConfirmPasswordTextChanged(object sender, System.EventArgs e)
        {
            CheckMasterConfirmPasswordEmpty();

            SetControlState();
        }

        private void OnAdminNewPasswordTextChanged(object sender, System.EventArgs e)
        {
            CheckAdminNewPasswordEmpty();

            SetControlState();
        }

        private void OnAdminConfirmPasswordTextChanged(object sender, System.EventArgs e)
        {
            CheckAdminConfirmPasswordEmpty();

            SetControlState();
        }

        /// <summary>
        /// Leave repeats the TextChanged check, so the flag and the handler's value match the box
        /// when focus moves away.
        /// </summary>
        private void OnMasterNewPasswordLeave(object sender, System.EventArgs e)
        {
            CheckMasterNewPasswordEmpty();

            SetControlState();
        }

        private void OnMasterConfirmPasswordLeave(object sender, System.EventArgs e)
        {
            CheckMasterConfirmPasswordEmpty();

            SetControlState();
        }

        private void OnAdminNewPasswordLeave(object sender, System.EventArgs e)
        {
            CheckAdminNewPasswordEmpty();

            SetControlState();
        }

        private void OnAdminConfirmPasswordLeave(object sender, System.EventArgs e)
        {
            CheckAdminConfirmPasswordEmpty();

            SetControlState();
        }

        #endregion
    }
}
