/*
 * Assembly-level marker whose static LoadAssemblies loads matching top-directory assemblies once;
 * the flag is set only after loading returns, so a throwing load is retried next call.
 */
using System;
using System.IO;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class PersistanceDefinitionAttribute : Attribute
    {
        private static bool _areAssemblyLoaded;

        public static void LoadAssemblies()
        {
            if (!_areAssemblyLoaded)
            {
                ComponentLoader.LoadAssemblies(SearchOption.TopDirectoryOnly, assembly => assembly.ContainsPersistanceDefinition());

                _areAssemblyLoaded = true;
            }
        }
    }
}
