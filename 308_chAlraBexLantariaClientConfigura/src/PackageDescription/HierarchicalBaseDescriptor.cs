/*
 * Base for class and group descriptors: it stores the panes a node shows and, per
 * ConfigurationView, the child descriptors beneath it. GetAddableTypes works out which class
 * descriptors can be created directly under this node in a view. It walks through hidden children
 * and, when a child asks for it, through every registered subtype from DescriptorProvider. The
 * result is cached per view and dropped whenever SetChildren replaces that view's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;

public abstract class HierarchicalBaseDescriptor : IHierarchicalDescriptor
{
    /// <summary>
    /// Per-view child lists; a view never set has no entry, and GetChildren returns an empty array
    /// for it.
    /// </summary>
    private readonly Dictionary<ConfigurationView, HierarchicalChildDescriptor[]> m_children;
    private readonly Dictionary<ConfigurationView, ClassDescriptor[]> m_addableTypes;

    protected abstract DescriptorType DescriptorType
    {
        get;
    }

    DescriptorType IHierarchicalDescriptor.Type => DescriptorType;

    public bool IsVisibleInGallery
    {
        get;
        private set;
    }

    public Type[] PaneTypes
    {
        get;
        private set;
    }

    protected HierarchicalBaseDescriptor(bool isVisibleInGallery, IEnumerable<Type> paneTypes)
    {
        IsVisibleInGallery = isVisibleInGallery;
        if (paneTypes.Count() > 0)
        {
            PaneTypes = paneTypes.ToArray();
        }
        else
        {
            // paneTypes must not be null; an empty sequence defaults to a single GridPane.
            PaneTypes = [typeof(GridPane)];
        }

        m_children = [];
        m_addableTypes = [];
    }

    public HierarchicalChildDescriptor[] GetChildren(ConfigurationView view)
    {
        if (m_children.ContainsKey(view))
        {
            // Returns the stored array itself, so callers share it with this descriptor.
            return m_children[view];
        }
        return new HierarchicalChildDescriptor[0];
    }

    public ClassDescriptor[] GetAddableTypes(ConfigurationView view)
    {
        if (!m_addableTypes.ContainsKey(view))
        {
            // Computed on the first request for a view and reused until SetChildren clears it.
            m_addableTypes.Add(view, GetAddableTypes(this, view));
        }
        return m_addableTypes[view];
    }

    public void SetChildren(ConfigurationView view, IEnumerable<HierarchicalChildDescriptor> children)
    {
        if (m_children.ContainsKey(view))
        {
            m_children[view] = children.ToArray();
        }
        else
        {
            m_children.Add(view, children.ToArray());
        }

        // Clears only this descriptor's cache for the view; the next GetAddableTypes call
        // recomputes it from the new children.
        if (m_addableTypes.ContainsKey(view))
        {
            m_addableTypes.Remove(view);
        }
    }

    private static ClassDescriptor[] GetAddableTypes(IHierarchicalDescriptor descriptor, ConfigurationView view)
    {
        // Keyed by Type so each class appears once; the first descriptor found for a type wins.
        Dictionary<Type, ClassDescriptor> addableTypes = [];
        HierarchicalChildDescriptor[] children = descriptor.GetChildren(view);

        foreach (HierarchicalChildDescriptor child in children)
        {
            ClassDescriptor classDescriptor = child.Base as ClassDescriptor;

            if (child.IsHidden)
            {
                // The child is hidden so we extract its own accessible children instead
                foreach (ClassDescriptor result in GetAddableTypes(child.Base, view))
                {
                    if (!addableTypes.ContainsKey(result.Type))
                    {
                        addableTypes.Add(result.Type, result);
                    }
                }
            }
            else if (classDescriptor != null)
            {
                // The child's class is added only if it is creatable, but its subtypes are still
                // explored when it is abstract or not creatable.
                if (classDescriptor.AllowCreationFromParent && !addableTypes.ContainsKey(classDescriptor.Type))
                {
                    addableTypes.Add(classDescriptor.Type, classDescriptor);
                }

                // Extract valid types only from the child subclasses
                if (child.IncludeSpecializedTypes)
                {
                    ExtractAddableSubtypes(classDescriptor, addableTypes);
                }
            }
        }
        return addableTypes.Values.ToArray();
    }

    private static void ExtractAddableSubtypes(
        ClassDescriptor baseTypeDescriptor,
        Dictionary<Type, ClassDescriptor> addableTypes)
    {
        foreach (ClassDescriptor typeDescriptor in DescriptorProvider.AllClassDescriptors)
        {
            // Only strict subtypes are taken. Each level tests every registered descriptor, so a
            // deep subtype is reached both directly and through the recursion; the ContainsKey
            // check keeps it once.
            if (typeDescriptor.Type != baseTypeDescriptor.Type && baseTypeDescriptor.Type.IsAssignableFrom(typeDescriptor.Type))
            {
                if (typeDescriptor.AllowCreationFromParent && !addableTypes.ContainsKey(typeDescriptor.Type))
                {
                    addableTypes.Add(typeDescriptor.Type, typeDescriptor);
                }

                // Iterate recursively through all sub classes
                ExtractAddableSubtypes(typeDescriptor, addableTypes);
            }
        }
    }
}
