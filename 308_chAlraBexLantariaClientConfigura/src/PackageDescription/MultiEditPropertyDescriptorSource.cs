/*
 * Builds multi-edit property descriptors from declarations of three kinds: add a property, remove
 * one by name, or change the display settings of one already added. The display settings are
 * nullable, so a Change entry carries only the values it overrides. Change copies those values
 * onto another entry, and the explicit conversion to MultiEditPropertyDescriptor fills any value
 * still unset with a default. Operator tells consumers which kind a source is.
 */
using System;
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class MultiEditPropertyDescriptorSource
    {
        private readonly string m_property;
        /// <summary>
        /// Nullable so that an unset value can be told apart from false or zero when a Change entry
        /// is merged.
        /// </summary>
        private bool? m_readOnly;
        private bool? m_showInDocumentGrid;
        private bool? m_showInPropertyGrid;
        private int? m_sortIndex;
        private readonly Type m_declaringType;
        private readonly string m_nameResourceKey;
        private readonly System.Resources.ResourceManager m_resourceManager;
        private readonly Type m_customDocumentGridAdapterType;
        private readonly Type m_customPropertyGridEditorType;
        private readonly Type m_customBindableMultiEditPropertyType;
        private readonly LantariaAccessRightsDefinitions.LantariaRole[] m_roles;

        public MultiEditPropertyDescriptorSourceOperator Operator { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Shared by all public constructors; only the name is checked here, and an empty name
        /// throws ArgumentNullException just as null does.
        /// </summary>
        private MultiEditPropertyDescriptorSource(string name, string property, bool? isReadonly,
            LantariaAccessRightsDefinitions.LantariaRole[] roles, bool? showInDocumentGrid, bool? showInPropertyGrid, int? sortIndex, Type declaringType,
            MultiEditPropertyDescriptorSourceOperator sourceOperator,
            string nameResourceKey, System.Resources.ResourceManager resourceManager,
            Type customDocumentGridAdapterType, Type customPropertyGridEditorType,
            Type customBindableMultiEditPropertyType)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            Name = name;
            m_property = property;
            m_readOnly = isReadonly;
            m_roles = roles;
            m_showInDocumentGrid = showInDocumentGrid;
            m_showInPropertyGrid = showInPropertyGrid;
            m_sortIndex = sortIndex;
            m_declaringType = declaringType;
            Operator = sourceOperator;
            m_nameResourceKey = nameResourceKey;
            m_resourceManager = resourceManager;
            m_customDocumentGridAdapterType = customDocumentGridAdapterType;
            m_customPropertyGridEditorType = customPropertyGridEditorType;
            m_customBindableMultiEditPropertyType = customBindableMultiEditPropertyType;
        }

        public MultiEditPropertyDescriptorSource(string name, string property, bool isReadonly,
            LantariaAccessRightsDefinitions.LantariaRole[] roles,
            bool showInDocumentGrid, bool showInPropertyGrid, int sortIndex, Type declaringType,
            string nameResourceKey, System.Resources.ResourceManager resourceManager,
            Type customDocumentGridAdapterType, Type customPropertyGridEditorType,
            Type customBindableMultiEditPropertyType)
            : this(name, property, isReadonly, roles, showInDocumentGrid, showInPropertyGrid, sortIndex, declaringType, MultiEditPropertyDescriptorSourceOperator.Add, nameResourceKey, resourceManager,
            customDocumentGridAdapterType, customPropertyGridEditorType, customBindableMultiEditPropertyType)
        {
            // Add entries must name the configuration property; this check runs after the private
            // constructor has stored the fields.
            if (string.IsNullOrEmpty(property))
            {
                throw new ArgumentNullException("property");
            }
        }

        /// <summary>
        /// Remove entry: only the name is kept, and every other setting is null.
        /// </summary>
        public MultiEditPropertyDescriptorSource(string name)
            : this(name, null, null, null, null, null, null, null, MultiEditPropertyDescriptorSourceOperator.Remove, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Change entry: carries only the grid visibility and sort overrides, while read-only,
        /// roles and the property stay null.
        /// </summary>
        public MultiEditPropertyDescriptorSource(string name, bool? showInDocumentGrid, bool? showInPropertyGrid, int? sortIndex)
            : this(name, null, null, null, showInDocumentGrid, showInPropertyGrid, sortIndex, null, MultiEditPropertyDescriptorSourceOperator.Change, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Overwrites only the settings the other entry sets; roles, property, types and resources
        /// are never touched. Example: an entry with document grid true and sort 5, changed by one
        /// with document grid false and no sort, ends with document grid false and sort 5.
        /// </summary>
        public void Change(MultiEditPropertyDescriptorSource other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            if (other.Operator != MultiEditPropertyDescriptorSourceOperator.Change)
            {
                throw new ArgumentException("Operator is invalid, must be Change", "other");
            }

            if (other.m_readOnly.HasValue)
            {
                m_readOnly = other.m_readOnly;
            }

            if (other.m_showInDocumentGrid.HasValue)
            {
                m_showInDocumentGrid = other.m_showInDocumentGrid;
            }

            if (other.m_showInPropertyGrid.HasValue)
            {
                m_showInPropertyGrid = other.m_showInPropertyGrid;
            }

            if (other.m_sortIndex.HasValue)
            {
                m_sortIndex = other.m_sortIndex;
            }
        }

        /// <summary>
        /// Unset values default to read-only false, both grid flags true and sort index 0. A source
        /// without a property, such as a Remove or Change entry, fails here because
        /// MultiEditPropertyDescriptor rejects a null property.
        /// </summary>
        public static explicit operator MultiEditPropertyDescriptor(MultiEditPropertyDescriptorSource source)
        {
            return new MultiEditPropertyDescriptor(
                source.Name,
                source.m_property,
                source.m_readOnly.HasValue && source.m_readOnly.Value,
                source.m_roles,
                !source.m_showInDocumentGrid.HasValue || source.m_showInDocumentGrid.Value,
                !source.m_showInPropertyGrid.HasValue || source.m_showInPropertyGrid.Value,
                source.m_sortIndex.HasValue ? source.m_sortIndex.Value : 0,
                source.m_declaringType,
                source.m_nameResourceKey,
                source.m_resourceManager,
                source.m_customDocumentGridAdapterType,
                source.m_customPropertyGridEditorType,
                source.m_customBindableMultiEditPropertyType);
        }
    }
}
