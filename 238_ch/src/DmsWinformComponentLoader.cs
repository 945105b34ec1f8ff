/*
 * Pairs two DMS configuration tree node types with a new document object each through
 * WinformControlsProvider. It then loads role-based authorization definitions declared in this
 * assembly.
 */
using System.Reflection;
using ch.AlraBex.Lantaria.Client.Scope;
using ch.AlraBex.Lantaria.Client.Scope.Dms;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Documents;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Properties;
using ch.AlraBex.Lantaria.AccessRights;

class DmsWinformComponentLoader : IScopeWinformComponentLoader
{
    public void Initialize()
    {
        WinformControlsProvider.Register(
            DmsConfigurationTreeNodeTypeProvider.XtranModule,
            new XtranModuleDocument());

        WinformControlsProvider.Register(
            DmsConfigurationTreeNodeTypeProvider.XmsiModule,
            new XmsiModuleDocument());

        // GetExecutingAssembly returns the assembly holding this loader, so the definitions are
        // read from the DMS component itself.
        RoleBasedAuthorizer.LoadAuthorizationDefinitions(
            Assembly.GetExecutingAssembly(), StringTable.Get(31581));
    }
}
