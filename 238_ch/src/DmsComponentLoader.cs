/*
 * Initialize registers a document object for each of two configuration tree node types, then loads
 * role-based authorization definitions from this assembly.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Scope;
using ch.AlraBex.Lantaria.Client.Scope.Dms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Documents;
using System.Reflection;

internal class DmsComponentLoader : IScopeWinformComponentLoader
{
    // Methods
    public void Initialize()
    {
        WinformControlsProvider.Register(DmsConfigurationTreeNodeTypeProvider.XtranModule, new XtranModuleDocument());
        WinformControlsProvider.Register(DmsConfigurationTreeNodeTypeProvider.XmsiModule, new XmsiModuleDocument());
        // GetExecutingAssembly returns the assembly containing this loader, so the definitions are
        // read from it.
        RoleBasedAuthorizer.LoadAuthorizationDefinitions(Assembly.GetExecutingAssembly(), "\x0005, Lantaria.Scope.Winform.Dms\n");
    }
}
