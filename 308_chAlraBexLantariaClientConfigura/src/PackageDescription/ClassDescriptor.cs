/*
 * Describes one configuration class: its type, whether instances may be deleted, copied or created
 * under a parent, the panes and multi-edit properties passed through HierarchicalBaseDescriptor,
 * and callbacks for initialising, deinitialising and testing a node. Display texts are resolved
 * again on every property read from an optional ResourceManager and key. When the manager, the key
 * or the resource is absent or empty, they fall back to text built from the configuration node
 * type of Type. The shorter constructor passes no resource manager, so its descriptors always use
 * those fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;

public class ClassDescriptor : HierarchicalBaseDescriptor
{
    /// <summary>
    /// Takes the configuration root and the node being removed; the descriptor only stores it as
    /// RemoveFromParentDeinitializer.
    /// </summary>
    public delegate void InstanceDeinitilizationHandler(
        IConfigurationRootNode configurationRootNode,
        IConfigurationNode configurationNode);

    public delegate void InstanceInitializationHandler(IConfigurationNode configurationNode);

    public delegate bool InstanceIsApplicableHandler(IConfigurationNode configurationNode);

    private readonly System.Resources.ResourceManager _resourceManager;
    private readonly bool _allowCreationFromParent;
    private readonly string _creationFromParentTextResourceKey;
    private readonly string _defaultObjectNameResourceKey;

    protected override DescriptorType DescriptorType => DescriptorType.ClassDescriptor;

    public Type Type { get; }

    public bool AllowDelete { get; }

    public bool AllowCopy { get; }

    /// <summary>
    /// Abstract types are never creatable from a parent, whatever flag was passed, so
    /// GetAddableTypes in HierarchicalBaseDescriptor leaves them out while still walking their
    /// subtypes.
    /// </summary>
    public bool AllowCreationFromParent => _allowCreationFromParent && !Type.IsAbstract;

    public string CreationFromParentText
    {
        get
        {
            string text = null;
            // A lookup is tried only with both a manager and a non-empty key; a missing manifest
            // resource is treated like an absent string.
            if (_resourceManager != null && !string.IsNullOrEmpty(_creationFromParentTextResourceKey))
            {
                try
                {
                    text = _resourceManager.GetString(_creationFromParentTextResourceKey);
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    text = null;
                }
            }

            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }

            // The fallback puts the configuration node type's name into the shared format text; if
            // no node type is found, the null-conditional leaves that slot empty.
            return string.Format(Properties.Resources.CreationFromParentText, Type.GetConfigurationNodeType()?.Name);
        }
    }
    public InstanceInitializationHandler CreationFromParentInitializer { get; }

    public InstanceDeinitilizationHandler RemoveFromParentDeinitializer { get; }

    public InstanceIsApplicableHandler IsApplicable { get; }

    public string DefaultObjectName
    {
        get
        {
            string text = null;
            if (_resourceManager != null && !string.IsNullOrEmpty(_defaultObjectNameResourceKey))
            {
                try
                {
                    text = _resourceManager.GetString(_defaultObjectNameResourceKey);
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    text = null;
                }
            }

            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }

            // This fallback uses the node type's name alone, without the format text that
            // CreationFromParentText uses.
            return Type.GetConfigurationNodeType().Name;
        }
    }

    public MultiEditPropertyDescriptorSource[] MultiEditProperties
    {
        get;
    }

    public ClassDescriptor(Type classType, bool isVisibleInGallery, bool allowDelete, bool allowCopy, bool allowCreationFromParent, System.Resources.ResourceManager resourceManager, string creationFromParentTextResourceKey, InstanceInitializationHandler creationFromParentInitializer, InstanceDeinitilizationHandler removeFromParentDeinitializer, string defaultObjectNameResourceKey, IEnumerable<Type> paneTypes, IEnumerable<MultiEditPropertyDescriptorSource> multiEditProperties, InstanceIsApplicableHandler isApplicable)
        : base(isVisibleInGallery, paneTypes)
    {
        Type = classType;
        AllowDelete = allowDelete;
        AllowCopy = allowCopy;

        _allowCreationFromParent = allowCreationFromParent;
        _resourceManager = resourceManager;
        _creationFromParentTextResourceKey = creationFromParentTextResourceKey;
        _defaultObjectNameResourceKey = defaultObjectNameResourceKey;
        CreationFromParentInitializer = creationFromParentInitializer;
        RemoveFromParentDeinitializer = removeFromParentDeinitializer;

        // multiEditProperties must not be null; it is copied to an array, so later changes to the
        // source sequence are not seen.
        MultiEditProperties = multiEditProperties.ToArray();
        IsApplicable = isApplicable;
    }

    /// <summary>
    /// Resource-free form: the manager and both keys are null, so CreationFromParentText and
    /// DefaultObjectName always take their fallback paths.
    /// </summary>
    public ClassDescriptor(Type classType, bool isVisibleInGallery, bool allowDelete, bool allowCopy, bool allowCreationFromParent, InstanceInitializationHandler creationFromParentInitializer, InstanceDeinitilizationHandler removeFromParentDeinitializer, IEnumerable<Type> paneTypes, IEnumerable<MultiEditPropertyDescriptorSource> multiEditProperties, InstanceIsApplicableHandler isApplicable)
        : this(classType, isVisibleInGallery, allowDelete, allowCopy, allowCreationFromParent, null, null, creationFromParentInitializer, removeFromParentDeinitializer, null, paneTypes, multiEditProperties, isApplicable)
    {
    }
}
