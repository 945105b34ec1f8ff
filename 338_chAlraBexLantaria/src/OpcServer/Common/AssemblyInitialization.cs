using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.OpcServer.Common
{
    public static class AssemblyInitialization
    {
        private static readonly object m_sync = new object();
        private static readonly Logger _logger = LoggerProvider.GetLogger();
        private static AssemblyLoadEventHandler m_handler;

        /// <summary>
        /// Idempotent. A second call finds the handler set and neither subscribes again nor re-runs
        /// initialization.
        /// </summary>
        public static void Enable()
        {
            lock (m_sync)
            {
                if (m_handler == null)
                {
                    // A new assembly has been loaded, run the assembly initializations.
                    m_handler = OnAssemblyLoaded;
                    // The handler is subscribed before initializing, so assemblies loaded during
                    // initialization are also seen.
                    AppDomain.CurrentDomain.AssemblyLoad += m_handler;

                    // Run the initializers on already loaded assemblies.
                    new AssemblyInitializer().InitializeAssembly();
                    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (assembly != typeof(AssemblyInitialization).Assembly)
                        {
                            OnAssemblyLoaded(AppDomain.CurrentDomain, new AssemblyLoadEventArgs(assembly));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeping the same delegate instance in m_handler lets the unsubscription remove exactly
        /// the handler that was added.
        /// </summary>
        public static void Disable()
        {
            lock (m_sync)
            {
                if (m_handler != null)
                {
                    AppDomain.CurrentDomain.AssemblyLoad -= m_handler;
                    m_handler = null;
                }
            }
        }

        /// <summary>
        /// When raised by the load event, runs on the thread that loads the assembly, outside
        /// m_sync; when called from Enable, runs inside m_sync. Several assemblies can run
        /// their initializers in the same assembly, and each matching type is run.
        /// </summary>
        private static void OnAssemblyLoaded(object sender, AssemblyLoadEventArgs args)
        {
            // Find any initializer types in the assembly.
            try
            {
                if (args.LoadedAssembly != null)
                {
                    bool initialized = false;
                    // GetTypes throws ReflectionTypeLoadException if some types cannot be loaded,
                    // and then no initializer of that assembly runs. Other exceptions, including
                    // those thrown by an initializer, propagate to the loader.
                    foreach (var type in args.LoadedAssembly.GetTypes())
                    {
                        // Accept only concreate class implementing the IAssemblyInitializer interface.
                        if (IsCompatibleInitializer(type))
                        {
                            // Instantiate an IAssemblyInitializer and call initialize method on it.
                            if (Activator.CreateInstance(type) is IAssemblyInitializer initializer)
                            {
                                initializer.InitializeAssembly();
                                initialized = true;
                                _logger.Debug("Initialized assembly '{AssemblyName}' with initializer '{InitializerType}'.", args.LoadedAssembly, type);
                            }
                            else
                            {
                                // Reached when CreateInstance yields something that is not an
                                // IAssemblyInitializer.
                                _logger.Debug("Assembly initializer type '{InitializerType}' could not be cast to an {AssemblyInitializerType} interface.", type);
                            }
                        }
                    }
                    // Log debug when no initializer was found.
                    if (!initialized)
                    {
                        _logger.Debug("Assembly '{AssemblyName}' do not have any initializer.", args.LoadedAssembly);
                    }
                }
            }
            catch (ReflectionTypeLoadException exception)
            {
                _logger.Error(exception, "Could not initialize assembly '{AssemblyName}'." , args.LoadedAssembly);
            }
        }

        /// <summary>
        /// Matches the interface by full name. A type built against a same-named interface from
        /// another load context still passes this check, but is then rejected by the cast.
        /// </summary>
        private static bool IsCompatibleInitializer(Type type)
        {
            // The initializer must implement the IAssemblyInitializer interface.
            if (type.GetInterface(typeof(IAssemblyInitializer).FullName) == null)
            {
                return false;
            }

            // The Initializer must be a non abstract class with a default constructor.
            var compatible = true;
            if (type.IsAbstract) { compatible = false; }
            if (!type.IsClass) { compatible = false; }
            // A public parameterless constructor is required, because
            // Activator.CreateInstance(type) uses only that one.
            if (type.GetConstructor(new Type[0]) == null) { compatible = false; }

            // Make sure the type is compatible.
            return compatible;
        }
    }

    /// <summary>
    /// Registers this assembly's configuration types, messages, serialization definitions and tree
    /// factories.
    /// </summary>
    class AssemblyInitializer : IAssemblyInitializer
    {
        public void InitializeAssembly()
        {
            // Register known values.

            OpcServer.Configuration.ConfigurationNodeTypeProvider.Register();
            // Called only for its side effect of running the message provider's static
            // constructor.
            ValidationResultMessageProvider.Register();
            OpcServer.Configuration.SerializationRegister.RegisterDefinitions();

            // Register OPC tree factories.
            RegisterOpcTreeFactories();
        }

        /// <summary>
        /// Each factory reports its own Priority, so the registration order is not what decides
        /// which factory handles a node.
        /// </summary>
        private void RegisterOpcTreeFactories()
        {
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.PointOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.ScalarOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.VectorOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.PhasorOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.FrequencyLineOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.CartesianPairOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.WaveformOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.SpectrumOpcTreeNodeFactory());
            OpcServer.OpcTree.OpcTreeNodeFactory.RegisterFactory(new OpcServer.OpcTree.OrbitOpcTreeNodeFactory());
        }
    }
}
