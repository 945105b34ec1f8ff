using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.AccessRights
{
    public static class RoleBasedAuthorizer
    {
        private static readonly Dictionary<string, HashSet<LantariaAccessRightsDefinitions.LantariaRole>> _authorizations = new Dictionary<string, HashSet<LantariaAccessRightsDefinitions.LantariaRole>>(StringComparer.OrdinalIgnoreCase);

        private static readonly object _sync = new object();

        public static void LoadAuthorizationDefinitions(Assembly assembly, string resourceName)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return;
                }
                LoadAuthorizationDefinitions(stream);
            }
        }

        public static void LoadAuthorizationDefinitions(Stream stream)
        {
            XElement root = XElement.Load(stream);
            lock (_sync)
            {
                foreach (XElement operation in root.Elements("Operation"))
                {
                    string name = (string)operation.Attribute("Name");
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }
                    if (!_authorizations.TryGetValue(name, out HashSet<LantariaAccessRightsDefinitions.LantariaRole> roles))
                    {
                        roles = new HashSet<LantariaAccessRightsDefinitions.LantariaRole>();
                        _authorizations.Add(name, roles);
                    }
                    foreach (XElement role in operation.Elements("Role"))
                    {
                        if (Enum.TryParse(role.Value, true, out LantariaAccessRightsDefinitions.LantariaRole lantariaRole))
                        {
                            roles.Add(lantariaRole);
                        }
                    }
                }
            }
        }

        public static bool IsAuthorized(string operation, string prefix)
        {
            LantariaAccessRightsDefinitions.LantariaRole[] roles;
            lock (_sync)
            {
                roles = _authorizations.TryGetValue(operation ?? string.Empty, out HashSet<LantariaAccessRightsDefinitions.LantariaRole> definedRoles)
                    ? definedRoles.ToArray()
                    : new[] { LantariaAccessRightsDefinitions.LantariaRole.Admin };
            }
            return roles.Any(role => LantariaPrincipal.IsCurrentInRole(prefix, role));
        }

        public static bool IsAuthorized(bool master, bool admin, bool service, bool systemOperator)
        {
            LantariaPrincipal current = LantariaPrincipal.Current;
            if (current == null)
            {
                return false;
            }
            var roles = new List<LantariaAccessRightsDefinitions.LantariaRole>();
            if (master)
            {
                roles.Add(LantariaAccessRightsDefinitions.LantariaRole.Master);
            }
            if (admin)
            {
                roles.Add(LantariaAccessRightsDefinitions.LantariaRole.Admin);
            }
            if (service)
            {
                roles.Add(LantariaAccessRightsDefinitions.LantariaRole.Service);
            }
            if (systemOperator)
            {
                roles.Add(LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            }
            return current.Roles.Any(name => roles.Any(role => name == role.ToString() || name.EndsWith(AccessRightsUtility.DOT + role)));
        }
    }
}
