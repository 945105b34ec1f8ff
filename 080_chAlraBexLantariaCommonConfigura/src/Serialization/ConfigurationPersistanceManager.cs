/*
 * Lazily creates one shared PersistanceManager, built with the fixed "VSC" argument, on the first
 * read of Instance, loads the persistence definition assemblies right after, and returns that same
 * manager on every later read.
 */
using System;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization
{
    [CLSCompliant(false)]
    public class ConfigurationPersistanceManager
    {
        public const string ROOT_NODE_NAME = "CymeDorConfiguration";

        private static PersistanceManager m_instance;

        public static PersistanceManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PersistanceManager("VSC");
                    PersistanceDefinitionAttribute.LoadAssemblies();
                }
                return m_instance;
            }
        }
    }
}
