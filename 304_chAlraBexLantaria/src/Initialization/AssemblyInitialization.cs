using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Initialization {
    public static class AssemblyInitialization {
        private static readonly object _sync = new object();
        /// <summary>
        /// All shared state below is guarded by _sync in Enable, Disable and AssemblyLoadingChecks.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(48282));
        private static readonly List<Assembly> _loadedAssemblies = new List<Assembly>();

        public const string LANTARIA_LIB_PREFIX = "Lantaria";

        private static AssemblyLoadEventHandler _handler = null;

        public static void Enable() {
            lock (_sync) {
                // Repeated Enable calls are no-ops while a handler is attached, so the startup
                // scan runs once per Enable/Disable cycle.
                if (_handler == null) {
                    /***************************************************************
                     * The following line is necessary for LANTARIA to work correctly on some machines.
                     * When this static thread encounters the call to System.IO.Packaging.PackUriHelper.UriSchemePack
                     * code inside an anonymous function defined for the AssemblyLoad event handler, it fails to load
                     * the PresentationCore assembly, which leads to loading the LANTARIA plugins wrongly and showing the error message:
                     *   "Type 'ch.AlraBex.Lantaria.UI.ItemViewControl' is defined multiple times in different Lantaria
                     *   plug-in ... Note: Both assemblies have the same assembly name."
                     * 
                     * I discovered that if the following static property isn't called prior to setting the anonymous function
                     *   and setting the handler below, it fails.
                     * And this static thread also fails if this very same call is placed inside the anonymous function body.
                     * Therefore, the call is placed at the beginning.
                     ***************************************************************/
                    System.IO.Packaging.PackUriHelper.UriSchemePack.GetType();


                    _handler = OnAssemblyLoaded;

                    // The handler is attached before scanning already-loaded assemblies, so an
                    // assembly loading during the scan is not missed, though it may then reach
                    // both paths.
                    AppDomain.CurrentDomain.AssemblyLoad += _handler;

                    // Without this code, plugin assemblies being loaded before the initial call to AssemblyInitialization.Enable() is made
                    // would get overlooked, thus the assembly initializers or UI dependency regerister classes overlooked as well.
                    // We need all loaded assemblies, we can't rely on the event trigger, since it might have been fired before, and hence
                    // we would be overlooking these assemblies.
                    foreach (var loadedAssembly in AppDomain.CurrentDomain.GetAssemblies()) {
                        try {
                            // This path never calls AssemblyLoadingChecks, so scanned assemblies
                            // are not added to _loadedAssemblies and the Contains test only
                            // filters ones the event handler already recorded.
                            if (loadedAssembly.IsDynamic == false &&
                                loadedAssembly.ReflectionOnly == false &&
                                loadedAssembly.FullName.StartsWith(LANTARIA_LIB_PREFIX) &&
                                loadedAssembly.IsLantaria() &&
                                _loadedAssemblies.Contains(loadedAssembly) == false) {

                                TryInitializeAssembly(loadedAssembly);
                            }
                        } catch (Exception ex) {
                            // One failing assembly is logged and skipped so the remaining loaded
                            // assemblies still get scanned.
                            _logger.Error(ex, EncryptedStrings.Get(47994), loadedAssembly);
                        }
                    }
                }
            }
        }

        public static void Disable() {
            lock (_sync) {
                if (_handler != null) {
                    // Detaching does not clear _loadedAssemblies, so after a later Enable an
                    // assembly seen before is still rejected as a duplicate by the event path.
                    AppDomain.CurrentDomain.AssemblyLoad -= _handler;
                    _handler = null;
                }
            }
        }

        /// <summary>
        /// Runs on whichever thread loads the assembly, and unlike the startup scan applies no name
        /// prefix test before IsLantaria.
        /// </summary>
        private static void OnAssemblyLoaded(object sender, AssemblyLoadEventArgs args) {
            if (args.LoadedAssembly != null &&
                !args.LoadedAssembly.IsDynamic &&
                !args.LoadedAssembly.ReflectionOnly &&
                args.LoadedAssembly.IsLantaria() &&
                AssemblyLoadingChecks(args.LoadedAssembly)) {
                TryInitializeAssembly(args.LoadedAssembly);
            }
        }

        /// <summary>
        /// Every compatible initializer type in the assembly is instantiated and run, not just the
        /// first; failures are logged and never propagate to the loader.
        /// </summary>
        private static void TryInitializeAssembly(Assembly loadedAssembly) {
            try {
                var initialized = false;
                // GetTypes throws ReflectionTypeLoadException when any type fails to load, which
                // aborts initialization of the whole assembly, including initializers already
                // found.
                foreach (var type in loadedAssembly.GetTypes()) {
                    if (IsCompatibleInitializer(type)) {
                        if (Activator.CreateInstance(type) is IAssemblyInitializer initializer) {
                            initializer.InitializeAssembly();
                            initialized = true;

                            _logger.Debug(EncryptedStrings.Get(47933), loadedAssembly, type);
                        } else {
                            _logger.Debug(EncryptedStrings.Get(47835), type);
                        }
                    }
                }

                if (initialized == false) {
                    _logger.Debug(EncryptedStrings.Get(47766), loadedAssembly);
                }
            } catch (ReflectionTypeLoadException ex) {
                _logger.Error(ex, EncryptedStrings.Get(47701), loadedAssembly);
                // Each loader exception is logged separately because the outer exception alone
                // does not say which dependency failed.
                foreach (var loaderEx in ex.LoaderExceptions) {
                    _logger.Error(loaderEx, EncryptedStrings.Get(47629));
                }
            } catch (Exception ex) {
                _logger.Error(ex, EncryptedStrings.Get(47701), loadedAssembly);
            }
        }

        private static bool AssemblyLoadingChecks(Assembly assembly) {
            // Deferred query; it is evaluated again by each Any and by the logging, all against
            // the same unchanged list.
            lock (_sync) {
                var assemblyWithSameName = _loadedAssemblies.Where(a => a.GetName().Name == assembly.GetName().Name);
                if (assemblyWithSameName.Any()) {
                    // Same simple name but a different full name (for example another version) is
                    // logged as an error; an identical full name loaded again only warns. Both are
                    // rejected.
                    if (assemblyWithSameName.Any(a => a.FullName != assembly.FullName)) {
                        _logger.Error($"{EncryptedStrings.Get(48580)}{assembly.GetName().Name}{EncryptedStrings.Get(48563)}{EncryptedStrings.Get(48488)}{assembly.FullName}{EncryptedStrings.Get(48449)}{assembly.CodeBase}{EncryptedStrings.Get(48438)}" +
                                     $"{EncryptedStrings.Get(48442)}" + string.Concat(assemblyWithSameName.Select(a => a.FullName + EncryptedStrings.Get(48222) + a.CodeBase + EncryptedStrings.Get(48218))));
                    } else {
                        _logger.Warning($"{EncryptedStrings.Get(48580)}{assembly.GetName().Name}{EncryptedStrings.Get(48414)}{EncryptedStrings.Get(48347)}{assembly.CodeBase}{EncryptedStrings.Get(48438)}" +
                                     $"{EncryptedStrings.Get(48316)}" + string.Concat(assemblyWithSameName.Select(a => a.CodeBase + EncryptedStrings.Get(48216))));
                    }

                    return false;
                }

                // Recording happens only after the duplicate test passes, so the first assembly of a
                // given name wins.
                _loadedAssemblies.Add(assembly);
                return true;
            }
        }

        private static bool IsCompatibleInitializer(Type type) {
            // Looked up by interface full name, so a type implementing an IAssemblyInitializer
            // from a second copy of this library still matches, yet then fails the cast and only
            // gets a debug log.
            if (type.GetInterface(typeof(IAssemblyInitializer).FullName) == null) {
                return false;
            }

            var isCompatible = !type.IsAbstract;
            if (type.IsClass == false) {
                isCompatible = false;
            }

            // Activator.CreateInstance needs a public parameterless constructor; without one the
            // type is skipped rather than throwing.
            if (type.GetConstructor(Type.EmptyTypes) == null) {
                // Does not have a parameterless constructor.
                isCompatible = false;
            }

            return isCompatible;
        }
    }
}
