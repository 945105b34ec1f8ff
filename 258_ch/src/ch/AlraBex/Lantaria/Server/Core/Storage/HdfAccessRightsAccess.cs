using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    /// <summary>
    /// Implementation of the <see cref="IAccessRightsAccess"/> interface.
    /// </summary>
    internal class HdfAccessRightsAccess : IAccessRightsAccess
    {
        private readonly HdfDataRepository m_dataRepository;

        /// <summary>
        /// This is the whole in-memory user set. Every lookup reads it, and every save writes all
        /// of it back to the file.
        /// </summary>
        private AccessRightsData m_accessRights;

        /// <summary>
        /// Initializes a new instance of the <see cref="HdfAccessRightsAccess"/> class.
        /// </summary>
        /// <param name="dataRepository">The data repository.</param>
        public HdfAccessRightsAccess(HdfDataRepository dataRepository)
        {
            m_dataRepository = dataRepository;

            // After construction m_accessRights is never null. It is either loaded from the file
            // or created with defaults.
            InitializeAccessRights();
        }

        /// <summary>
        /// Determines whether the User name is known in the repository.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns><c>true</c> if the User name is known in the repository; otherwise, <c>false</c>.</returns>
        public bool ContainsUser(string userName)
        {
            return GetApplicationUser(userName) != null;
        }

        /// <summary>
        /// Gets the password hash of the specified user.
        /// </summary>
        /// <remarks>
        /// It is guaranteed that calls to <see cref="ContainsUser"/> will
        /// return <c>true</c> for the given user name if an exception was not thrown.
        /// </remarks>
        /// <param name="userName">Name of the user.</param>
        /// <returns>Hash of the password.</returns>
        /// <exception cref="System.InvalidOperationException">User " + userName +  " is not known in the repository</exception>
        public string GetPasswordHash(string userName)
        {
            var user = GetApplicationUser(userName);
            if (user == null)
            {
                throw new InvalidOperationException("User " + userName + " is not known in the repository");
            }

            return user.PasswordHash;
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <remarks>
        /// It is guaranteed that calls to <see cref="ContainsUser"/> will
        /// return <c>true</c> for the given user name if an exception was not thrown.
        /// </remarks>
        /// <param name="userName">Name of the user.</param>
        /// <param name="newPassword">The new password.</param>
        /// <exception cref="System.InvalidOperationException">User " + userName +  " is not known in the repository</exception>
        public void ChangePassword(string userName, string newPassword)
        {
            var user = GetApplicationUser(userName);
            if (user == null)
            {
                throw new InvalidOperationException("User " + userName + " is not known in the repository");
            }

            // The string is stored in PasswordHash exactly as given, because nothing is
            // transformed here. The caller must pass the form that is meant to be stored.
            user.PasswordHash = newPassword;

            // Saved at once, so the change survives even if Dispose is never reached.
            SaveAccessRights();
        }

        /// <summary>
        /// Gets a list of roles for the specified user.
        /// </summary>
        /// <remarks>
        /// It is guaranteed that calls to <see cref="ContainsUser"/> will
        /// return <c>true</c> for the given user name if an exception was not thrown.
        /// </remarks>
        /// <param name="userName">Name of the user.</param>
        /// <returns>List of roles</returns>
        /// <exception cref="System.InvalidOperationException">User " + userName +  " is not known in the repository</exception>
        public IEnumerable<string> GetRoles(string userName)
        {
            var user = GetApplicationUser(userName);
            if (user == null)
            {
                throw new InvalidOperationException("User " + userName + " is not known in the repository");
            }

            // This returns the user's live list. Changes made through a cast reach the stored
            // roles and are written on the next save.
            return user.Roles;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        /// <remarks>
        /// It is guaranteed that this method is called once when the repository is closed.
        /// </remarks>
        public void Dispose()
        {
            // The whole set is written again here, whether or not anything changed.
            SaveAccessRights();
        }

        /// <summary>
        /// Initializes the access rigts.
        /// </summary>
        private void InitializeAccessRights()
        {
            // When a file loads, its contents are used as they are. The default users are neither
            // merged in nor checked for.
            if (m_dataRepository.FilesAccess.TryLoadPersistedObject(
                m_dataRepository.FilesAccess.GetRelativePath(FileIdentifier.ACCESSRIGHTS_FILE),
                AccessRightsProvider.AccessRightsPersistanceManager,
                out AccessRightsData accessRights, true))
            {
                m_accessRights = accessRights;
                return;
            }

            // Defaults are created only when no file could be loaded: an administrator with both
            // roles, and an anonymous user whose hash is empty.
            m_accessRights = new AccessRightsData()
            {
                ApplicationUsers =
                {
                    new ApplicationUser(
                        "Administrator",
                        "021891FF82B58216617F8E04BB7F15E1A96D15DCA414E90EEA4C1526D537D8A9",
                        new List<string> { "Administrator", "User" }),
                    new ApplicationUser(
                        "Anonymous",
                        "",
                        new List<string> { "Anonymous" })
                },
            };

            // Saving straight away means the next start loads this file instead of creating the
            // defaults again.
            SaveAccessRights();
        }

        /// <summary>
        /// Saves the current access rights.
        /// </summary>
        private void SaveAccessRights()
        {
            // The complete user set is written each time, using the backup-writing save of the
            // files access.
            m_dataRepository.FilesAccess.SavePersistedObjectToDiskWithBackup(
                AccessRightsProvider.AccessRightsPersistanceManager,
                m_accessRights,
                m_dataRepository.FilesAccess.GetRelativePath(FileIdentifier.ACCESSRIGHTS_FILE));
        }

        /// <summary>
        /// Gets the application user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>Application user or <c>null</c>.</returns>
        private ApplicationUser GetApplicationUser(string userName)
        {
            // Names are compared with ordinal, case-sensitive equality. SingleOrDefault throws if
            // two users share a name, so names must stay unique. Null is returned when nobody
            // matches.
            return m_accessRights.ApplicationUsers.SingleOrDefault(u => u.Name == userName);
        }
    }
}
