/*
 * Wraps a hierarchical descriptor as a child entry for one view. It adds whether the entry is
 * hidden and whether subtypes of its class count as addable, and reads everything else through to
 * the wrapped descriptor.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class HierarchicalChildDescriptor
    {
        private readonly IHierarchicalDescriptor m_descriptor;
        private readonly ConfigurationView m_view;

        /// <summary>
        /// When true, HierarchicalBaseDescriptor.GetAddableTypes skips this entry and collects
        /// addable types from the wrapped descriptor's own children instead.
        /// </summary>
        public bool IsHidden
        {
            get;
            private set;
        }

        /// <summary>
        /// Has effect only when the wrapped descriptor is a ClassDescriptor; its registered
        /// subtypes then join the addable types.
        /// </summary>
        public bool IncludeSpecializedTypes
        {
            get;
            private set;
        }

        public bool IsVisibleInGallery
        {
            get
            {
                return m_descriptor.IsVisibleInGallery;
            }
        }

        public System.Type[] PaneTypes
        {
            get
            {
                return m_descriptor.PaneTypes;
            }
        }

        public DescriptorType Type
        {
            get
            {
                return m_descriptor.Type;
            }
        }

        public IHierarchicalDescriptor Base
        {
            get
            {
                return m_descriptor;
            }
        }

        public HierarchicalChildDescriptor(IHierarchicalDescriptor descriptor, ConfigurationView view,
            bool isHidden, bool includeSpecializedTypes)
        {
            m_descriptor = descriptor;
            m_view = view;
            IsHidden = isHidden;
            IncludeSpecializedTypes = includeSpecializedTypes;
        }

        /// <summary>
        /// Uses the view fixed at construction, not one given by the caller.
        /// </summary>
        public HierarchicalChildDescriptor[] GetChildren()
        {
            return m_descriptor.GetChildren(m_view);
        }
    }
}
