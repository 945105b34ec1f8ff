/*
 * Describes a named, sortable group in the descriptor hierarchy whose text and icon come from a
 * required ResourceManager. Text is looked up on every read. GetIcon builds the icons for all
 * three states on its first call and serves later calls from a per-instance cache. That cache
 * holds the original image for Active, a grayscale, luminosity-shifted copy for NotActive, and
 * that copy with the DisabledLayer resource drawn over it for Disabled.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Linq;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using System.Drawing.Imaging;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;

public class GroupDescriptor : HierarchicalBaseDescriptor
{
    private readonly System.Resources.ResourceManager m_resourceManager;
    private readonly string m_nameResourceKey;
    private readonly string m_iconResourceKey;
    /// <summary>
    /// GetIcon fills this once with three entries keyed Active, NotActive and Disabled; each value
    /// is null when no icon resource exists.
    /// </summary>
    private Dictionary<ActivationState, Image> m_iconCache;

    protected override DescriptorType DescriptorType => DescriptorType.GroupDescriptor;

    public string Text
    {
        get
        {
            string text;
            try
            {
                text = m_resourceManager.GetString(m_nameResourceKey);
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                text = null;
            }

            if (!string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Returned when the name resource is missing or empty, so a missing key shows up as
            // visible text instead of an empty string.
            return "ERROR: Missing resource";
        }
    }

    public int SortIndex
    {
        get;
        private set;
    }

    public GroupDescriptor(bool isVisibleInGallery, int sortIndex, System.Resources.ResourceManager resourceManager, string nameResourceKey, string iconResourceKey, IEnumerable<Type> paneTypes)
        : base(isVisibleInGallery, paneTypes)
    {
        // Only the manager is checked; null resource keys are accepted here.
        if (resourceManager == null)
        {
            throw new ArgumentNullException("resourceManager");
        }

        SortIndex = sortIndex;
        m_resourceManager = resourceManager;
        m_nameResourceKey = nameResourceKey;
        m_iconResourceKey = iconResourceKey;
    }

    /// <summary>
    /// Get the icon for a given activation state.
    /// </summary>
    /// <param name="activationState">Node activationState.</param>
    public Image GetIcon(ActivationState activationState)
    {
        // Reduces any flag combination to one of the three cache keys. NotActive with Disabled
        // gives Disabled, and NotActive alone gives NotActive. Anything without NotActive gives
        // Active, even when Disabled is set.
        activationState = (activationState & ActivationState.NotActive) == ActivationState.NotActive ?
            ((activationState & (ActivationState.Disabled)) == (ActivationState.Disabled) ? ActivationState.Disabled : ActivationState.NotActive) : ActivationState.Active;
        try
        {
            if (m_iconCache == null)
            {
                m_iconCache = new Dictionary<ActivationState, Image>();

                Image origImage = null;
                if (m_iconResourceKey != null)
                {
                    object icon = m_resourceManager.GetObject(m_iconResourceKey);
                    if (icon is Image)
                    {
                        origImage = icon as Image;
                    }
                    else if (icon is Icon)
                    {
                        // Icon resources are converted to bitmaps, so every cached entry is an
                        // Image.
                        origImage = (icon as Icon).ToBitmap();
                    }
                }

                m_iconCache.Add(ActivationState.Active, origImage);

                // A new Bitmap is made from the original, so the grayscale and luminosity steps
                // leave the Active image unchanged.
                var icon2 = origImage == null ? null : new Bitmap(origImage).ToGrayscale().ChangeLuminosty(50);
                m_iconCache.Add(ActivationState.NotActive, icon2);

                Image icon3 = null;
                if (icon2 != null)
                {
                    icon3 = new Bitmap(icon2);
                    using (Graphics graphics = Graphics.FromImage(icon3))
                    {
                        // The overlay sits in the bottom-right corner: a 32x32 icon with a 16x16
                        // layer gets it at (16,16), and a layer larger than the icon clamps the
                        // offset to 0.
                        graphics.DrawImage(Resources.DisabledLayer,
                            Math.Max(icon3.Width - Resources.DisabledLayer.Width, 0),
                            Math.Max(icon3.Height - Resources.DisabledLayer.Height, 0));
                    }
                }
                m_iconCache.Add(ActivationState.Disabled, icon3);
            }

            return m_iconCache[activationState];
        }
        catch (System.Resources.MissingManifestResourceException)
        {
            // A missing manifest resource while building the cache yields null for the requested
            // state.
            return null;
        }
    }
}
