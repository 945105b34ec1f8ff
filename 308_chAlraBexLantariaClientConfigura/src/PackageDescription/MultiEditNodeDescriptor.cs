/*
 * Describes a node in a multi-edit tree for one configuration view. It holds a system name, a sort
 * index, a display name and icon from resources, and the content descriptors that choose which
 * configuration nodes it edits. The nodes link themselves into the tree: passing a parent to the
 * constructor registers the new node in that parent's child list, and Children returns copies of
 * that list.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageDescription
{
    public class MultiEditNodeDescriptor
    {
        private MultiEditNodeDescriptor m_parent;
        /// <summary>
        /// Created before Parent is set in the constructor; other nodes add themselves here when
        /// they name this node as their parent.
        /// </summary>
        private readonly List<MultiEditNodeDescriptor> m_children;
        private readonly System.Resources.ResourceManager m_resourceManager;
        private readonly string m_nameResourceKey;
        private readonly string m_iconResourceKey;

        public string SystemName { get; private set; }

        public ConfigurationView View { get; private set; }

        public MultiEditNodeDescriptor Parent
        {
            get { return m_parent; }
            // Keeps both sides linked: the node leaves its old parent's list and joins the new
            // parent's list at most once. The setter is private and used only by the constructor,
            // where the old parent is still null.
            private set
            {
                if (m_parent != null)
                {
                    m_parent.m_children.Remove(this);
                }

                m_parent = value;

                if (m_parent != null && !m_parent.m_children.Contains(this))
                {
                    m_parent.m_children.Add(this);
                }
            }
        }

        public MultiEditNodeContentDescriptor[] Contents { get; private set; }

        public string DisplayName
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
                // Returned when the name resource is missing or empty.
                return "ERROR: Missing resource";
            }
        }

        /// <summary>
        /// Read from resources on every access, with no caching. An Icon resource becomes a new
        /// bitmap each time, and a missing key or resource gives null.
        /// </summary>
        public Image Icon
        {
            get
            {
                Image image = null;
                if (!string.IsNullOrEmpty(m_iconResourceKey))
                {
                    try
                    {
                        object icon = m_resourceManager.GetObject(m_iconResourceKey);
                        if (icon is Image)
                        {
                            image = icon as Image;
                        }
                        else if (icon is Icon)
                        {
                            image = (icon as Icon).ToBitmap();
                        }
                    }
                    catch (System.Resources.MissingManifestResourceException)
                    {
                        image = null;
                    }
                }

                return image;
            }
        }

        public int SortIndex { get; private set; }

        public MultiEditNodeDescriptor[] Children
        {
            // Returns a snapshot; changing the array does not change the tree.
            get { return m_children.ToArray(); }
        }

        public MultiEditNodeDescriptor(string systemName, ConfigurationView view, MultiEditNodeDescriptor parent,
            int sortIndex, System.Resources.ResourceManager resourceManager, string nameResourceKey,
            string iconResourceKey, IEnumerable<MultiEditNodeContentDescriptor> contents)
        {
            m_children = new List<MultiEditNodeDescriptor>();

            SystemName = systemName;
            View = view;
            Parent = parent;
            SortIndex = sortIndex;
            m_resourceManager = resourceManager;
            m_nameResourceKey = nameResourceKey;
            m_iconResourceKey = iconResourceKey;

            // contents must not be null; it is copied to an array.
            Contents = contents.ToArray();
        }
    }
}
