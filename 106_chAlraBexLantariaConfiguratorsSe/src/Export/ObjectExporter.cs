using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export
{
#pragma warning disable CA1416
    /// <summary>
    /// Base for exporters that build an ExportedNode from an object's property definitions. Ignore
    /// lists, value getters and section descriptors are filled by derived classes, normally before
    /// ExportFromDefinitions runs.
    /// </summary>
    public abstract class ObjectExporter : IObjectExporter
    {
        private readonly Dictionary<string, Func<object, object>> _propertyValueGetters = new();
        private readonly List<string> _propertiesToIgnore = new();
        private readonly Dictionary<string, IEnumerable<string>> _sectionDescriptors = new();

        public abstract int Priority { get; }

        public abstract bool IsApplicable(IDefinedObject definedObject);

        /// <summary>
        /// Export a <see cref="IDefinedObject"/> object to an <see cref="ExportedNode"/> object.
        /// </summary>
        /// <param name="definedObject">The <see cref="IDefinedObject"/> object to export.</param>
        /// <param name="configurationExportService">Another configuration export service, if pertinent.</param>
        /// <returns>an <see cref="ExportedNode"/> object.</returns>
        public virtual ExportedNode Export(
            IDefinedObject definedObject,
            IConfigurationExportService configurationExportService)
        {
            var exportedNode = new ExportedNode(definedObject.GetType().Name);
            ExportFromDefinitions(definedObject, configurationExportService, exportedNode);
            return exportedNode;
        }

        /// <summary>
        /// Allows to exclude a specific property from the generation of an <see cref="ExportedNode"/> object based on its definition.
        /// </summary>
        /// <param name="propertyName">The name of the property to exclude.</param>
        protected void AddPropertyToIgnore(string propertyName)
        {
            _propertiesToIgnore.Add(propertyName);
        }

        /// <summary>
        /// Allows to specify that a property's value should be replaced by another value.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="propertyValueGetter">A function that takes the exported value as a parameter and returns a result.</param>
        protected void AddPropertyValueGetter(string propertyName, Func<object, object> propertyValueGetter)
        {
            // Dictionary.Add throws if the same property name is registered twice, so each
            // property can have only one value getter.
            _propertyValueGetters.Add(propertyName, propertyValueGetter);
        }

        /// <summary>
        /// Indicates that the specified property should be a part of a specific XML section.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="propertyNames"></param>
        protected void AddSectionDescriptor(string sectionName, IEnumerable<string> propertyNames)
        {
            // A section name can be registered only once. A property listed under several sections
            // goes to the first descriptor whose section exists on the node.
            _sectionDescriptors.Add(sectionName, propertyNames);
        }

        /// <summary>
        /// Export an <see cref="IDefinedObject"/> object to an <see cref="ExportedNode"/> object
        /// using its definition.
        /// </summary>
        /// <param name="definedObject">The <see cref="IDefinedObject"/> object to export.</param>
        /// <param name="configurationExportService">Another configuration export service, if pertinent.</param>
        /// <param name="exportedNode">The exported <see cref="ExportedNode"/> on which the generation has to apply.</param>
        protected void ExportFromDefinitions(
            IDefinedObject definedObject,
            IConfigurationExportService configurationExportService,
            ExportedNode exportedNode)
        {
            // Casts the object to IDefinitionCapableObject and its definition to
            // IPersistedElementDefinition. An object that does not implement both fails with an
            // InvalidCastException. Ignored names are filtered out before any kind of definition
            // is handled.
            var propertyDefinitions =
                ((IPersistedElementDefinition)definedObject.ElementDefinition).GetDefinitions()
                                                          .Where(propertyDefinition =>
                                                                     !_propertiesToIgnore.Contains(propertyDefinition
                                                                                                      .Name));

            foreach (var propertyDefinition in propertyDefinitions)
            {
                switch (propertyDefinition)
                {
                    case ICollectionDefinition collectionDefinition:
                        AddObjectsFromCollection(collectionDefinition.Name, collectionDefinition.GetObjects(definedObject), configurationExportService,
                                                 exportedNode);
                        break;

                    // Only the dictionary values are exported. The keys are dropped, so entries
                    // are identified only by their exported nodes.
                    case IDictionaryDefinition dictionaryDefinition:
                        var propertyObjects = dictionaryDefinition.GetObjects(definedObject);
                        AddObjectsFromCollection(dictionaryDefinition.Name, propertyObjects.Select(p => p.Value), configurationExportService,
                                                 exportedNode);
                        break;

                    case IObjectDefinition objectDefinition:
                        var obj = objectDefinition.GetObject(definedObject);

                        // A null object value produces neither a property nor a sub node, so it is
                        // absent from the export instead of appearing empty.
                        if (obj == null)
                        {
                            continue;
                        }

                        // Owned values are exported inline: collections as grouped sub nodes,
                        // defined objects as a single non-group sub node, and anything else as a
                        // plain property.
                        if (objectDefinition.IsOwned)
                        {
                            switch (obj)
                            {
                                case ICollection collection:
                                    AddObjectsFromCollection(objectDefinition.Name, collection, configurationExportService, exportedNode);
                                    continue;

                                case IDefinedObject childDefinedObject:
                                    var exportedObject = GetExportedNodeFromDefinedObject(childDefinedObject, configurationExportService);

                                    // When the export service declines the child object, nothing
                                    // is added under this property name.
                                    if (exportedObject == null)
                                    {
                                        continue;
                                    }

                                    AddSubNodesToExportedNode(exportedNode, objectDefinition.Name, new[] { exportedObject }, false);
                                    continue;
                            }

                            AddPropertyToExportedNode(exportedNode, objectDefinition.Name, definedObject, obj);
                            continue;
                        }

                        // A non-owned reference is exported only when it is a configuration node,
                        // as its hardware-view path string. Other references are skipped.
                        if (obj is not IConfigurationNode configurationNode)
                        {
                            continue;
                        }

                        AddPropertyToExportedNode(exportedNode, objectDefinition.Name, definedObject,
                                                  configurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false,
                                                                                       out _, false, null, null));
                        break;

                    // Any other kind of definition is treated as unsupported and stops the whole
                    // export.
                    default:
                        throw new InvalidOperationException(
                            nameof(ExportFromDefinitions) + " : " + nameof(ObjectDefinitionType.Unknown));
                }
            }
        }

        /// <summary>
        /// Returns the value unchanged unless a getter was registered for the property name.
        /// </summary>
        private object GetPropertyValue(string propertyName, object obj)
        {
            if (!_propertyValueGetters.TryGetValue(propertyName, out var propertyValueGetter))
            {
                return obj;
            }

            return propertyValueGetter(obj);
        }

        /// <summary>
        /// Adds a property of a defined object to the correct section of an <see cref="ExportedNode"/>.
        /// </summary>
        /// <param name="exportedNode">The exported node on which the property has to be added.</param>
        /// <param name="propertyName">The name of the property to add.</param>
        /// <param name="propertyOwner">The object that declared the property.</param>
        /// <param name="obj">The value of the property to add.</param>
        private void AddPropertyToExportedNode(
            ExportedNode exportedNode,
            string propertyName,
            object propertyOwner,
            object obj)
        {
            // A property goes into the first registered section that lists it and exists on the
            // node. If no such section exists, it falls back to the node itself. A section listed
            // in descriptors but never added with AddSection is skipped.
            foreach (var kvp in _sectionDescriptors)
            {
                if (!kvp.Value.Contains(propertyName))
                {
                    continue;
                }

                var section = exportedNode.Sections.FirstOrDefault(s => s.Name == kvp.Key);

                if (section != null)
                {
                    section.AddProperty(propertyName, propertyOwner, GetPropertyValue(propertyName, obj));
                    return;
                }
            }

            exportedNode.AddProperty(propertyName, propertyOwner, GetPropertyValue(propertyName, obj));
        }

        private void AddSubNodesToExportedNode(
            ExportedNode exportedNode,
            string propertyName,
            IEnumerable<ExportedNode> subNodes,
            bool isGroup)
        {
            // Uses the same section lookup rules as AddPropertyToExportedNode, but for sub nodes.
            foreach (var kvp in _sectionDescriptors)
            {
                if (!kvp.Value.Contains(propertyName))
                {
                    continue;
                }

                var section = exportedNode.Sections.FirstOrDefault(s => s.Name == kvp.Key);

                if (section != null)
                {
                    section.AddSubNodes(propertyName, subNodes, isGroup);
                    return;
                }
            }

            exportedNode.AddSubNodes(propertyName, subNodes, isGroup);
        }

        private void AddObjectsFromCollection(
            string propertyName,
            IEnumerable objects,
            IConfigurationExportService configurationExportService,
            ExportedNode exportedNode)
        {
            // Items that are not IDefinedObject, and objects the service does not export, are
            // silently dropped. The query is lazy, so the export runs again each time the entry's
            // Items is enumerated.
            var exportedObjects = objects.OfType<IDefinedObject>()
                                         .Select(
                                             definedObject => GetExportedNodeFromDefinedObject(definedObject,
                                                                                               configurationExportService))
                                         .Where(n => n != null);

            AddSubNodesToExportedNode(exportedNode, propertyName, exportedObjects, true);
        }

        /// <summary>
        /// Returns null when TryExport fails. Callers treat null as "skip".
        /// </summary>
        private static ExportedNode GetExportedNodeFromDefinedObject(IDefinedObject definedObject,
                                                                     IConfigurationExportService configurationExportService)
        {
            return !configurationExportService.TryExport(definedObject, out var exportedNode)
                       ? null
                       : exportedNode;
        }
    }

#pragma warning restore CA1416
}
