using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.AccessRights
{
    public sealed class LocalHostAccessRightsSupplier : ILocalHostAccessRightsSupplier
    {
        private const string LOCAL_HOST_PREFIX = "LocalHost";

        private static readonly Lazy<LocalHostAccessRightsSupplier> _instance = new Lazy<LocalHostAccessRightsSupplier>(() => new LocalHostAccessRightsSupplier(new LocalHostAccessRightsStore()));

        private readonly ILocalHostAccessRightsStore _store;

        private readonly object _sync = new object();

        public static LocalHostAccessRightsSupplier Instance => _instance.Value;

        public string Prefix => LOCAL_HOST_PREFIX;

        internal LocalHostAccessRightsSupplier(ILocalHostAccessRightsStore store)
        {
            _store = store ?? throw new ArgumentNullException(nameof(store));
        }

        public LantariaPrincipal ValidateAccess(LantariaIdentity userIdentity)
        {
            if (userIdentity == null)
            {
                throw new ArgumentNullException(nameof(userIdentity));
            }
            ValidateAccess(userIdentity.Name, userIdentity.Password, out LantariaPrincipal principal);
            return principal;
        }

        public bool ValidateAccess(string userName, string password, out LantariaPrincipal validatingPrincipal)
        {
            validatingPrincipal = null;
            lock (_sync)
            {
                EnsureOpen();
                if (string.IsNullOrEmpty(userName) || !_store.ContainsUser(userName))
                {
                    return false;
                }
                AccessRightsUtility.GetHashAndSalt(_store.GetPasswordHash(userName), out byte[] hash, out byte[] salt);
                if (!hash.SequenceEqual(AccessRightsUtility.GenerateSaltedHashValue(password, salt)))
                {
                    return false;
                }
                LantariaIdentity identity = LantariaIdentity.CreateUserIdentity(userName, password);
                identity.IsAuthenticated = true;
                validatingPrincipal = LantariaPrincipal.CreatePrincipal(_store.GetRoles(userName), identity, DateTime.UtcNow.Add(LantariaAccessRightsDefinitions.LOGIN_VALIDITY));
                validatingPrincipal.PrefixRoles(Prefix);
                return true;
            }
        }

        public string GetRightsPrefix()
        {
            return Prefix;
        }

        public LantariaPrincipal LogOut()
        {
            return LantariaPrincipal.Default;
        }

        public void ChangePassword(string userName, string newPassword)
        {
            lock (_sync)
            {
                EnsureOpen();
                _store.ChangePassword(userName, newPassword);
            }
        }

        private void EnsureOpen()
        {
            if (!_store.IsOpen)
            {
                _store.Open();
            }
        }

        private sealed class LocalHostAccessRightsStore : ILocalHostAccessRightsStore
        {
            private const string FILE_NAME = "LocalHostAccessRights.xml";

            private readonly Dictionary<string, (string PasswordHash, string[] Roles)> _users = new Dictionary<string, (string PasswordHash, string[] Roles)>(StringComparer.OrdinalIgnoreCase);

            private string _fileName;

            public bool IsOpen { get; private set; }

            public void Open()
            {
                string folder = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData) ?? Path.GetTempPath();
                _fileName = Path.Combine(folder, FILE_NAME);
                _users.Clear();
                if (File.Exists(_fileName))
                {
                    foreach (XElement user in XElement.Load(_fileName).Elements("User"))
                    {
                        _users[(string)user.Attribute("Name")] = ((string)user.Attribute("PasswordHash"), user.Elements("Role").Select(r => r.Value).ToArray());
                    }
                }
                else
                {
                    _users[LantariaAccessRightsDefinitions.MASTER] = (AccessRightsUtility.GetHashedValue(LantariaAccessRightsDefinitions.MASTER_PASSWORD), new[]
                    {
                        LantariaAccessRightsDefinitions.LantariaRole.Master.ToString(),
                        LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()
                    });
                    _users[LantariaAccessRightsDefinitions.ADMIN] = (AccessRightsUtility.GetHashedValue(LantariaAccessRightsDefinitions.ADMIN_PASSWORD), new[]
                    {
                        LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()
                    });
                }
                IsOpen = true;
            }

            public void Close()
            {
                _users.Clear();
                IsOpen = false;
            }

            public bool ContainsUser(string userName)
            {
                return _users.ContainsKey(userName);
            }

            public string GetPasswordHash(string userName)
            {
                return _users[userName].PasswordHash;
            }

            public void ChangePassword(string userName, string newPassword)
            {
                if (!_users.TryGetValue(userName, out (string PasswordHash, string[] Roles) user))
                {
                    throw new ArgumentException(userName, nameof(userName));
                }
                _users[userName] = (AccessRightsUtility.GetHashedValue(newPassword), user.Roles);
                Save();
            }

            public IEnumerable<string> GetRoles(string userName)
            {
                return _users[userName].Roles;
            }

            private void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
                new XElement("LocalHostAccessRights", _users.Select(u => new XElement("User", new XAttribute("Name", u.Key), new XAttribute("PasswordHash", u.Value.PasswordHash), u.Value.Roles.Select(r => new XElement("Role", r))))).Save(_fileName);
            }
        }
    }
}
