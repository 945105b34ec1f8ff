namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using ch.AlraBex.Lantaria.Common.Configuration;

    /// <summary>
    /// Holds a dictionary of classes that are referenceable by the
    /// LantariaConfigurator
    /// </summary>
    public static class DescriptorProvider
    {
        /// <summary>
        /// Keyed by exact type. Lookups walk the base-type chain, so a descriptor registered for a
        /// base class also serves its subclasses unless a subclass has its own.
        /// </summary>
        private static readonly Dictionary<Type, PackageDescription.ClassDescriptor>
            m_classDescriptor =
                new Dictionary<Type, PackageDescription.ClassDescriptor>();

        /// <summary>
        /// Roots from every loaded document are appended per view, so several loaded files add up
        /// rather than replace each other.
        /// </summary>
        private static readonly
            Dictionary<ConfigurationView, List<PackageDescription.MultiEditNodeDescriptor>>
            m_multiEditNodeRoots =
                new Dictionary<ConfigurationView, List<PackageDescription.MultiEditNodeDescriptor>>();

        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("DocumentManager");

        /// <summary>
        /// Array holding all class descriptors.
        /// Is initialized when the XXX_config.xml are loaded.
        /// Is used by the XsmConfigurator
        /// </summary>
        public static PackageDescription.ClassDescriptor[] AllClassDescriptors
        {
            // Returns a snapshot copy, so callers may enumerate it while descriptors are still
            // being added.
            get { return m_classDescriptor.Values.ToArray(); }
        }

        /// <summary>
        /// Returns a class or hierarchical descriptor for given type
        /// </summary>
        /// <param name="type">Type of the class</param>
        /// <returns>Descriptor if present, otherwise null</returns>
        public
            static PackageDescription.IHierarchicalDescriptor
            GetHierarchicalDescriptor(Type type)
        {
            return GetClassDescriptor(type);
        }

        /// <summary>
        /// Returns a class descriptor for given type
        /// </summary>
        /// <param name="type">Type of the class</param>
        /// <returns>Descriptor if present, otherwise null</returns>
        public static PackageDescription.ClassDescriptor GetClassDescriptor(Type type)
        {
            // Walks from the given type up to object and returns the nearest registered
            // descriptor. A null type leaves the loop at once and yields null.
            for (var currentType = type; currentType != null; currentType = currentType.BaseType)
            {
                if (m_classDescriptor.ContainsKey(currentType))
                {
                    return m_classDescriptor[currentType];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all MultiEditNode descriptors
        /// </summary>
        /// <param name="view">The concerned configuration view</param>
        /// <returns>An array of root descriptors</returns>
        public
            static PackageDescription.MultiEditNodeDescriptor[]
            GetMultiEditNodeRootDescriptors(ConfigurationView view)
        {
            if (m_multiEditNodeRoots.ContainsKey(view))
            {
                // Returns a copy, so callers cannot change the stored list.
                return m_multiEditNodeRoots[view].ToArray();
            }

            // An unknown view gives an empty array rather than null, so callers can enumerate
            // without checking.
            return new PackageDescription.MultiEditNodeDescriptor[0];
        }

        /// <summary>
        /// Returns an array of MultiEdit properties based on a class descriptor
        /// </summary>
        /// <param name="type">To property type</param>
        /// <param name="otherProperties">Additional MultiEdit properties not in the descriptors</param>
        /// <returns>Unsorted property definitions</returns>
        public
            static PackageDescription.MultiEditPropertyDescriptor[]
            GetMultiEditPropertyDescriptors(
                Type type,
                IEnumerable<PackageDescription.MultiEditPropertyDescriptorSource>
                    otherProperties)
        {
            var mergedEditProperties =
                new Dictionary<string, PackageDescription.MultiEditPropertyDescriptorSource>();

            // The stack has the base-most descriptor on top, so popping applies base classes first
            // and derived classes after. Derived definitions can then change or remove inherited
            // properties.
            var parents = GetParentDescriptors(type);

            while (parents.Count > 0)
            {
                var classDescriptor = parents.Pop();

                // Each level is merged with its operators. An Add for a name already defined by a
                // base class throws.
                mergedEditProperties.Merge(classDescriptor.MultiEditProperties);
            }

            // Caller-supplied properties are merged last, so they can change or remove anything
            // the class hierarchy defined.
            mergedEditProperties.Merge(otherProperties);

            // The cast turns each source into a property descriptor. Sorting by SortIndex makes
            // the result order independent of dictionary order.
            return mergedEditProperties.Values
                .Select(src => (PackageDescription.MultiEditPropertyDescriptor)src)
                .OrderBy(p => p.SortIndex).ToArray();
        }

        /// <summary>
        /// Fills the m_classDescriptor dictionary with definitions contained in the xml document
        /// </summary>
        /// <param name="document">XmlDocument containing the descriptions</param>
        /// <exception cref="ArgumentNullException">If the document is null</exception>
        public static void LoadContentDefinitionDocument(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            var descriptor = new PackageDescriptionReader();
            descriptor.Read(document);

            _logger.Debug("Configurator descriptor file loaded.");

            foreach (var classDescriptor in descriptor.Classes)
            {
                // Dictionary.Add throws if a type is already registered, so loading two documents
                // that describe the same class fails partway. Classes added before the duplicate
                // stay registered, and the node roots of that document are not loaded.
                m_classDescriptor.Add(classDescriptor.Type, classDescriptor);
            }

            // Multi edit node roots
            foreach (var multiEditNodePair in descriptor.MultiEditNodes)
            {
                if (!m_multiEditNodeRoots.ContainsKey(multiEditNodePair.Key))
                {
                    m_multiEditNodeRoots.Add(
                        multiEditNodePair.Key,
                        new List<PackageDescription.MultiEditNodeDescriptor>());
                }

                m_multiEditNodeRoots[multiEditNodePair.Key].AddRange(multiEditNodePair.Value);
            }
        }

        /// <summary>
        /// Adds a class descriptor if not already registered for the given type
        /// </summary>
        /// <param name="classDescriptor">The class descriptor to add</param>
        internal static void AddClassDescriptor(PackageDescription.ClassDescriptor classDescriptor)
        {
            // Unlike loading, this skips duplicates silently and keeps the first registration.
            if (!m_classDescriptor.ContainsKey(classDescriptor.Type))
            {
                m_classDescriptor.Add(classDescriptor.Type, classDescriptor);
            }
        }

        /// <summary>
        /// Returns a stack of className descriptors with the first at the top and the last at the bottom
        /// </summary>
        /// <remarks>
        /// Iterates through all base types
        /// </remarks>
        /// <param name="type">The type of the class</param>
        /// <returns>The stack of descriptors</returns>
        private
            static Stack<PackageDescription.ClassDescriptor>
            GetParentDescriptors(Type type)
        {
            var scope = new Stack<PackageDescription.ClassDescriptor>();

            // Visits the type first and object last. Because each one is pushed, the most-derived
            // descriptor ends at the bottom of the stack.
            for (var classType = type; classType != null; classType = classType.BaseType)
            {
                if (m_classDescriptor.ContainsKey(classType))
                {
                    scope.Push(m_classDescriptor[classType]);
                }
            }

            return scope;
        }

        /// <summary>
        /// Applies each source by its Operator. Change and Remove on a name that is not present are
        /// ignored. Add on a name already present throws. Any other operator throws
        /// NotSupportedException.
        /// </summary>
        private
            static void Merge(
                this
                    Dictionary<string, PackageDescription.MultiEditPropertyDescriptorSource>
                    me,
                IEnumerable<PackageDescription.MultiEditPropertyDescriptorSource> others)
        {
            foreach (var descriptor in others)
            {
                if (me.ContainsKey(descriptor.Name))
                {
                    switch (descriptor.Operator)
                    {
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Change:
                            // Change updates the entry already stored rather than replacing it, so
                            // the inherited source object is modified.
                            me[descriptor.Name].Change(descriptor);
                            break;
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Remove:
                            me.Remove(descriptor.Name);
                            break;
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Add:
                            throw new ArgumentException(
                                string.Format(
                                    "'{0}' already defined in target scope",
                                    descriptor.Name),
                                "otherProperties");
                        default:
                            throw new NotSupportedException();
                    }
                }
                else
                {
                    switch (descriptor.Operator)
                    {
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Add:
                            me.Add(descriptor.Name, descriptor);
                            break;
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Change:
                        case PackageDescription.MultiEditPropertyDescriptorSourceOperator.Remove:
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }
    }
}
