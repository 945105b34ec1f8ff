/*
 * Keeps an ordered list of resource managers for each resource type string. It answers string and
 * image lookups by asking each manager of the identifier's type in registration order. Initialize
 * creates the single instance and registers it as the global helper. The interface members are
 * implemented explicitly, so callers reach them through the interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources;

/// <summary>
/// This class provides global resource access for hardware and software resources.
/// </summary>
public sealed class LocalResourceHelper : ILantariaResourceHelper
{
    private readonly Dictionary<string, List<ResourceManager>> m_registredResources;
    private static LocalResourceHelper m_instance;

    private LocalResourceHelper()
    {
        m_registredResources = new Dictionary<string, List<ResourceManager>>();
    }

    /// <summary>
    /// Create an instance of this class and register it as global helper.
    /// </summary>
    public static void Initialize()
    {
        // A second call returns at once and registers nothing new.
        if (m_instance != null)
            return;
        m_instance = new LocalResourceHelper();
        LantariaResourceHelper.RegisterHelper(m_instance);
    }

    void ILantariaResourceHelper.RegisterResourceProvider(string type, ResourceManager provider)
    {
        // A manager already listed for the type is not added twice. IgnoreCase is set on each
        // manager that is added, so its key lookups ignore case.
        if (m_registredResources.TryGetValue(type, out var resources))
        {
            if (!resources.Contains(provider))
            {
                provider.IgnoreCase = true;
                resources.Add(provider);
            }
        }
        else
        {
            provider.IgnoreCase = true;
            resources = new List<ResourceManager>(1) { provider };
            m_registredResources.Add(type, resources);
        }
    }

    string ILantariaResourceHelper.GetString(LantariaResourceIdentifier identifier)
    {
        string v;
        // The first manager that returns a non-null string wins; an unknown type or no match gives
        // null.
        if (m_registredResources.TryGetValue(identifier.ResourceType, out var resources))
        {
            foreach (var rm in resources)
            {
                v = rm.GetString(identifier.ToString());
                if (v != null)
                    return v;
            }
        }
        v = null;
        return v;
    }

    Image ILantariaResourceHelper.GetImage(LantariaResourceIdentifier identifier)
    {
        if (m_registredResources.TryGetValue(identifier.ResourceType, out var resources))
        {
            foreach (var rm in resources)
            {
                var img = rm.GetObject(identifier.ToString());
                // An icon is converted to a new bitmap. Any other kind of object is skipped and
                // the next manager is tried.
                switch (img)
                {
                    case Image image:
                        return image;
                    case Icon icon:
                        return icon.ToBitmap();
                }
            }
        }
        // Null when the type is unknown or no manager holds an image or icon under the key.
        return null;
    }
}
