/*
 * Loads the role-based authorization definitions, embedded as an XML resource in the executing
 * assembly, into RoleBasedAuthorizer.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Loading
{
    public static class CommonLoader
    {
        public static void Load()
        {
            RoleBasedAuthorizer.LoadAuthorizationDefinitions(Assembly.GetExecutingAssembly(), "LantariaConfigurator.Common.Authorization.CommonAuthorizationDefinitions.xml");
        }
    }
}
