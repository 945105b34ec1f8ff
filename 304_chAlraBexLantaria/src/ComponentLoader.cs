/*
 * Finds assembly files in the bin folder and admits the ones that pass four checks: a file-name
 * prefix, a PE header with a CLI entry, an exact version match with the executing assembly, and an
 * optional predicate. Admitted files are loaded with Assembly.LoadFrom. The LoadComponents
 * overloads then scan each admitted assembly for concrete types assignable to T and construct them
 * with the caller's arguments into one list. LoadAssemblies only loads files that are not yet in
 * the AppDomain. The directory and logger are resolved once in the static constructor and shared
 * by every call, and most failures are logged and skipped rather than thrown.
 */
using System.Globalization;
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
    public static class ComponentLoader
    {
        private const string DEFAULT_FILTER = "*.dll";
        private static readonly string _directory;
        private static readonly Logger _logger;

        /// <summary>
        /// Files count as the same when their names match, whatever their directory, so Distinct
        /// keeps the first file found for each name.
        /// </summary>
        internal class DistinctFileInfoFile : IEqualityComparer<FileInfo>
        {
            public bool Equals(
              FileInfo x,
              FileInfo y)
            {
                return string.Compare(Path.GetFileName(x?.Name), Path.GetFileName(y?.Name), true, CultureInfo.InvariantCulture) == 0;
            }

            public int GetHashCode(
              FileInfo fi)
            {
                return fi.Name.GetHashCode();
            }
        }

        /// <summary>
        /// Runs once, before first use; if the bin folder lookup throws here, the type fails to
        /// initialize and every later call to it throws too.
        /// </summary>
        static ComponentLoader()
        {
            _directory = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.Bin).FullName;
            _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(17177));
        }

        /// <summary>
        /// Filters are separated by semicolons; each file that passes the name, managed-image,
        /// version and IsLantaria checks contributes instances of every concrete type assignable to T.
        /// </summary>
        public static List<T> LoadComponents<T>(
          string filters,
          SearchOption searchOption,
          params object[] constructorArgs)
          where T : class
        {
            List<T> list = new List<T>();
            _logger.Trace(EncryptedStrings.Get(17748) + typeof(T).FullName + EncryptedStrings.Get(17715) + _directory + EncryptedStrings.Get(17720) + filters + EncryptedStrings.Get(17607) + searchOption.ToString());
            IEnumerable<FileInfo> assemblyFileInfo = GetAssemblyFileInfo(_directory, filters, searchOption);
            foreach (FileInfo fileInfo in assemblyFileInfo)
            {
                _logger.Trace(EncryptedStrings.Get(17630) + fileInfo);
                // The IsLantaria predicate is checked only after LoadFrom, so an assembly that
                // fails it is still loaded into the process, just not scanned.
                if (TryLoadAssembly(fileInfo.FullName, (Assembly assembly) => assembly.IsLantaria(), out var assembly1))
                {
                    _logger.Trace(EncryptedStrings.Get(17540) + fileInfo);
                    LoadComponents(list, assembly1, constructorArgs);
                }
                else
                {
                    _logger.Trace(EncryptedStrings.Get(17529) + fileInfo);
                }
            }
            return list;
        }

        public static List<T> LoadComponents<T>(SearchOption searchOption, params object[] constructorArgs) where T : class
        {
            return LoadComponents<T>(EncryptedStrings.Get(18420), searchOption, constructorArgs);
        }

        public static List<T> LoadComponents<T>(Assembly assembly, params object[] constructorArgs) where T : class
        {
            List<T> list = new List<T>();
            // The assembly is already loaded, so only IsLantaria is checked here; the name, header
            // and version checks do not apply.
            if (assembly.IsLantaria())
            {
                LoadComponents(list, assembly, constructorArgs);
            }
            return list;
        }

        public static void LoadAssemblies(SearchOption searchOption, Func<Assembly, bool>? filter = null)
        {
            // Dynamic assemblies are excluded because Assembly.Location throws
            // NotSupportedException for them.
            Assembly[] array = (from p in AppDomain.CurrentDomain!.GetAssemblies()
                                where !p.IsDynamic
                                select p).ToArray();
            foreach (FileInfo assemblyFile in GetAssemblyFileInfo(_directory, EncryptedStrings.Get(19960), searchOption))
            {
                // A file is skipped when a loaded assembly's Location equals its full path
                // exactly.
                if (array.All(delegate (Assembly a)
                {
                    return a.Location != assemblyFile.FullName;
                }))
                {
                    Assembly assembly;
                    // Loaded only for its side effect; the result is ignored.
                    TryLoadAssembly(assemblyFile.FullName, filter, out assembly);
                }
            }
        }

        private static bool TryLoadAssembly(string path, Func<Assembly, bool>? filter, out Assembly? assembly)
        {
            // Checks run cheapest first: name prefix, PE header, then version metadata read by
            // GetAssemblyName without loading, then LoadFrom; the filter comes last, and a null
            // filter accepts every loaded assembly.
            try
            {
                if (!new FileInfo(path).Name.StartsWith(EncryptedStrings.Get(19906)))
                {
                    assembly = null;
                    return false;
                }
                if (!IsManagedAssembly(path))
                {
                    assembly = null;
                    return false;
                }
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                Version version2 = AssemblyName.GetAssemblyName(path).Version;
                if (!Equals(version, version2))
                {
                    _logger.Error($"{EncryptedStrings.Get(19918)}{path}{EncryptedStrings.Get(19921)}{version2}{EncryptedStrings.Get(19875)}{version}{EncryptedStrings.Get(19851)}");
                    assembly = null;
                    return false;
                }
                assembly = Assembly.LoadFrom(path);
                return filter == null || filter(assembly);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the filter after LoadFrom succeeded,
                // yields false with a null assembly.
                _logger.Error(ex, EncryptedStrings.Get(13003) + path + EncryptedStrings.Get(12871), Array.Empty<object>());
            }
            assembly = null;
            return false;
        }

        /// <summary>
        /// Reads only enough of the PE/COFF layout to reach the CLI header directory entry:
        /// e_lfanew, the PE signature, the optional-header magic and the data directory.
        /// </summary>
        private static bool IsManagedAssembly(string fileName, bool discardX64Assemblies = false)
        {
            using Stream stream = new SafeFinalizerFileStream(fileName, FileMode.Open, FileAccess.Read);
            using BinaryReader binaryReader = new BinaryReader(stream);
            // The DOS header alone is 64 bytes; shorter files cannot hold the offset read next.
            if (stream.Length < 64L)
            {
                return false;
            }
            // Offset 60 holds e_lfanew, the file offset of the PE signature; zero is replaced with
            // 128.
            stream.Position = 60L;
            uint num = binaryReader.ReadUInt32();
            if (num == 0)
            {
                num = 128u;
            }
            // Rejects offsets that leave fewer than 256 bytes for the fields read below.
            if (num > stream.Length - 256)
            {
                return false;
            }
            stream.Position = num;
            // The PE signature "PE\0\0" read little-endian equals 17744.
            if (binaryReader.ReadUInt32() != 17744)
            {
                return false;
            }
            // Skips the 20-byte COFF file header to reach the optional-header magic: 267 (0x10B)
            // for PE32, 523 (0x20B) for PE32+.
            stream.Position += 20L;
            ushort num2 = binaryReader.ReadUInt16();
            if (discardX64Assemblies && num2 != 267)
            {
                return false;
            }
            if (num2 != 267 && num2 != 523)
            {
                return false;
            }
            // Distance from the signature to the CLI header entry (directory index 14) is 4 + 20 +
            // 96 + 14×8 = 232 for PE32, or 248 for PE32+, whose fixed fields are 16 bytes longer.
            // Example: a PE32 image with e_lfanew 128 has its CLI RVA read at 360, and a non-zero
            // RVA means managed.
            int count = (num2 != 267) ? 248 : 232;
            stream.Position = (ushort)(num + count);
            return binaryReader.ReadUInt32() != 0;
        }

        private static void LoadComponents<T>(ICollection<T> list, Assembly assembly, params object[] constructorArgs) where T : class
        {
            try
            {
                // Types that failed to load are dropped instead of aborting the scan.
                Type[] types = GetLoadableTypes(assembly);
                Type[] types2 = types;
                foreach (Type type in from type in types2
                                      where !type.IsInterface && !type.IsAbstract && typeof(T).IsAssignableFrom(type)
                                      select type)
                {
                    // The constructor, public or not, is chosen by the runtime types of
                    // constructorArgs, so every argument must be non-null; types without a match
                    // are logged and skipped.
                    ConstructorInfo constructor = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, GetTypes(constructorArgs), null);
                    if (constructor != null)
                    {
                        if (Utils.TryInstanciateObject<T>(constructor, constructorArgs, out var @object))
                        {
                            list.Add(@object);
                        }
                    }
                    else
                    {
                        _logger.Warning($"{EncryptedStrings.Get(12866)}{type}{EncryptedStrings.Get(12883)}");
                    }
                }
            }
            catch (BadImageFormatException ex)
            {
                // Instances added before one of these exceptions stay in the list; the rest of the
                // assembly is skipped.
                _logger.Error(ex, EncryptedStrings.Get(13750) + assembly.FullName + EncryptedStrings.Get(14947));
            }
            catch (IOException ex2)
            {
                _logger.Error(ex2, EncryptedStrings.Get(13750) + assembly.FullName + EncryptedStrings.Get(14947));
            }
            catch (ReflectionTypeLoadException ex3)
            {
                _logger.Trace(ex3, EncryptedStrings.Get(14958) + assembly.FullName + EncryptedStrings.Get(14947));
            }
        }

        private static IEnumerable<FileInfo> GetAssemblyFileInfo(string directory, string filters, SearchOption searchOption)
        {
            // A null directory throws, while an invalid path or a missing folder is logged and
            // yields an empty array.
            if (directory == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(14893));
            }
            DirectoryInfo directoryInfo = null;
            try
            {
                directoryInfo = new DirectoryInfo(directory);
            }
            catch (ArgumentException ex)
            {
                _logger.Error(ex, EncryptedStrings.Get(14906));
            }
            catch (PathTooLongException ex2)
            {
                _logger.Error(ex2, EncryptedStrings.Get(14906));
            }
            catch (NotSupportedException ex3)
            {
                _logger.Error(ex3, EncryptedStrings.Get(14906));
            }
            if (directoryInfo != null)
            {
                if (directoryInfo.Exists)
                {
                    // Each semicolon-separated pattern is searched separately, e.g. "A*.dll;*.exe"
                    // runs two GetFiles calls; the merged result is deduplicated by name and
                    // materialized into an array.
                    return (from f in filters.Split(';')
                            from fi in directoryInfo.GetFiles(f, searchOption)
                            select fi).Distinct(new DistinctFileInfoFile()).ToArray();
                }
                _logger.Error($"{EncryptedStrings.Get(15857)}{directoryInfo.FullName}{EncryptedStrings.Get(15819)}");
            }
            return Array.Empty<FileInfo>();
        }

        private static Type[] GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                _logger.Trace(ex, EncryptedStrings.Get(14958) + assembly.FullName + EncryptedStrings.Get(14947));
                // The Types array holds null for each type that failed to load; OfType drops those
                // entries.
                return ex.Types.OfType<Type>().ToArray();
            }
        }

        private static Type[] GetTypes(IEnumerable<object> objects)
        {
            return objects.Select(o => o.GetType()).ToArray();
        }
    }
}
