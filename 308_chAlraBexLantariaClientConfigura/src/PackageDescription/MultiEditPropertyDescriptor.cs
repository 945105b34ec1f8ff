/*
 * Holds the final settings of one property offered for multi-edit: the configuration property
 * name, read-only flag, allowed roles, where it is shown, sort order, display name resource, and
 * optional custom adapter and editor types. The explicit conversion in
 * MultiEditPropertyDescriptorSource builds these. Equality and hashing use only Name, Property and
 * DeclaringType, so descriptors that differ only in flags, roles or sort order count as equal.
 */
using System;
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class MultiEditPropertyDescriptor
    {
        private readonly string m_nameResourceKey;
        private readonly System.Resources.ResourceManager m_resourceManager;

        public Type DeclaringType { get; }

        public string Name { get; }

        public string Property { get; }

        public bool ReadOnly { get; private set; }

        public LantariaAccessRightsDefinitions.LantariaRole[] AllowedRoles { get; private set; }

        public bool ShowInDocumentGrid { get; private set; }

        public bool ShowInPropertyGrid { get; private set; }

        public int SortIndex { get; private set; }

        /// <summary>
        /// Reports only that a key and a manager were supplied; it does not check that the resource
        /// exists, so DisplayName can still return the error text.
        /// </summary>
        public bool HasDisplayName
        {
            get
            {
                return m_nameResourceKey != null && m_resourceManager != null;
            }
        }

        public string DisplayName
        {
            get
            {
                string text = null;
                // A missing manifest resource is swallowed, leaving text null so the error text is
                // returned.
                if (m_nameResourceKey != null)
                {
                    try
                    {
                        text = m_resourceManager.GetString(m_nameResourceKey);
                    }
                    catch (System.Resources.MissingManifestResourceException)
                    {
                    }
                }

                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
                return "ERROR: Missing resource";
            }
        }

        public Type CustomDocumentGridAdapterType { get; private set; }

        public Type CustomPropertyGridEditorType { get; private set; }

        public Type CustomBindableMultiEditPropertyType { get; private set; }

        public MultiEditPropertyDescriptor(string name, string property, bool isReadonly, LantariaAccessRightsDefinitions.LantariaRole[] roles,
            bool showInDocumentGrid, bool showInPropertyGrid, int sortIndex, Type declaringType,
            string nameResourceKey, System.Resources.ResourceManager resourceManager,
            Type customDocumentGridAdapterType, Type customPropertyGridEditorType,
            Type customBindableMultiEditPropertyType)
        {
            // Name and property are required because Equals and GetHashCode compare them.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            Name = name;
            Property = property;
            ReadOnly = isReadonly;
            AllowedRoles = roles;
            ShowInDocumentGrid = showInDocumentGrid;
            ShowInPropertyGrid = showInPropertyGrid;
            SortIndex = sortIndex;
            DeclaringType = declaringType;
            m_nameResourceKey = nameResourceKey;
            m_resourceManager = resourceManager;
            CustomDocumentGridAdapterType = customDocumentGridAdapterType;
            CustomPropertyGridEditorType = customPropertyGridEditorType;
            CustomBindableMultiEditPropertyType = customBindableMultiEditPropertyType;
        }

        public override bool Equals(object obj)
        {
            var other = obj as MultiEditPropertyDescriptor;

            if (other == null)
            {
                return false;
            }

            return Name == other.Name && Property == other.Property && DeclaringType == other.DeclaringType;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: descriptors that share Name, Property and DeclaringType
            // produce the same XOR of their hashes.
            return Name.GetHashCode() ^ Property.GetHashCode() ^ DeclaringType.GetHashCode();
        }
    }
}
