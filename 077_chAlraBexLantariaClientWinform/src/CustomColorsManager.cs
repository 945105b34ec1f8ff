/*
 * Keeps one static recent-colors list shared by DevExpress color pickers and copies it into every
 * registered picker. Registering hooks the picker's ColorChanged and Disposed events and fills its
 * RecentColors at once. A color change from a registered picker that is not suspended goes through
 * NotifyNewRecentColor, which reorders the shared list and then refreshes all registered pickers.
 * Disposal removes a picker from both sets.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    public static class CustomColorsManager
    {
        /// <summary>
        /// Capacity of the shared list; NotifyNewRecentColor drops the oldest entries beyond this
        /// count.
        /// </summary>
        private const Int32 RECENT_COLORS_COUNT = 10;
        /// <summary>
        /// Registered pickers; every one is refreshed whenever the shared list changes.
        /// </summary>
        private static readonly HashSet<RepositoryItemColorPickEdit> m_repositoryItemColorPickEdit = new HashSet<RepositoryItemColorPickEdit>();
        /// <summary>
        /// Pickers whose color changes are ignored; a subset of the registered set, because Suspend
        /// throws for unregistered pickers and disposal removes from both sets.
        /// </summary>
        private static readonly HashSet<RepositoryItemColorPickEdit> m_suspendedRepositoryItemColorPickEdit = new HashSet<RepositoryItemColorPickEdit>();
        /// <summary>
        /// Ordered oldest first, newest last.
        /// </summary>
        private static readonly List<Color> m_recentColors = new List<Color>(RECENT_COLORS_COUNT);

        public static void RegisterForRecentColors(this RepositoryItemColorPickEdit repositoryItemColorPickEdit)
        {
            if (repositoryItemColorPickEdit is null)
            {
                throw new ArgumentNullException(nameof(repositoryItemColorPickEdit));
            }

            m_repositoryItemColorPickEdit.Add(repositoryItemColorPickEdit);
            repositoryItemColorPickEdit.Disposed += OnColorPickEditDisposed;
            repositoryItemColorPickEdit.ColorChanged += OnColorPickEditColorChanged;

            // Fills the new picker with the current list right away instead of waiting for the
            // next color change.
            UpdateRecentColors(repositoryItemColorPickEdit);
        }

        public static void RegisterForRecentColors(this ColorPickEdit colorPickEdit)
        {
            if (colorPickEdit is null)
            {
                throw new ArgumentNullException(nameof(colorPickEdit));
            }

            RegisterForRecentColors(colorPickEdit.Properties);
        }

        public static void SuspendRecentColors(this RepositoryItemColorPickEdit repositoryItemColorPickEdit)
        {
            // Only registered pickers can be suspended; a null argument also throws
            // ArgumentException here, since registration never adds null.
            if (!m_repositoryItemColorPickEdit.Contains(repositoryItemColorPickEdit))
            {
                throw new ArgumentException("RepositoryItemColorPickEdit is not registered");
            }

            m_suspendedRepositoryItemColorPickEdit.Add(repositoryItemColorPickEdit);
        }

        public static void SuspendRecentColors(this ColorPickEdit colorPickEdit)
        {
            if (colorPickEdit is null)
            {
                throw new ArgumentNullException(nameof(colorPickEdit));
            }

            SuspendRecentColors(colorPickEdit.Properties);
        }

        public static void ResumeRecentColors(this RepositoryItemColorPickEdit repositoryItemColorPickEdit)
        {
            // No registration check: resuming a picker that is not suspended does nothing.
            m_suspendedRepositoryItemColorPickEdit.Remove(repositoryItemColorPickEdit);
        }

        public static void ResumeRecentColors(this ColorPickEdit colorPickEdit)
        {
            if (colorPickEdit is null)
            {
                throw new ArgumentNullException(nameof(colorPickEdit));
            }

            ResumeRecentColors(colorPickEdit.Properties);
        }

        public static void NotifyNewRecentColor(Color color)
        {
            // A known color is moved to the end instead of duplicated; with ten stored, picking
            // the third again keeps ten, while an eleventh new color makes eleven and the loop
            // drops index 0.
            if (m_recentColors.Contains(color))
            {
                m_recentColors.Remove(color);
            }

            m_recentColors.Add(color);
            while (m_recentColors.Count > RECENT_COLORS_COUNT)
            {
                m_recentColors.RemoveAt(0);
            }

            foreach (RepositoryItemColorPickEdit repositoryItemColorPickEdit in m_repositoryItemColorPickEdit)
            {
                UpdateRecentColors(repositoryItemColorPickEdit);
            }
        }

        private static void UpdateRecentColors(RepositoryItemColorPickEdit repositoryItemColorPickEdit)
        {
            repositoryItemColorPickEdit.RecentColors.Clear();
            foreach (Color color in m_recentColors)
            {
                repositoryItemColorPickEdit.RecentColors.InsertColor(color);
            }
        }

        private static void OnColorPickEditColorChanged(object sender, EventArgs e)
        {
            // The cast expects the sender to be the editor, whose Properties is the repository
            // item held in the registered and suspended sets.
            ColorPickEdit colorPickEdit = (ColorPickEdit)sender;
            if (m_repositoryItemColorPickEdit.Contains(colorPickEdit.Properties) && !m_suspendedRepositoryItemColorPickEdit.Contains(colorPickEdit.Properties))
            {
                NotifyNewRecentColor(colorPickEdit.Color);
            }
        }

        private static void OnColorPickEditDisposed(object sender, EventArgs e)
        {
            m_repositoryItemColorPickEdit.Remove((RepositoryItemColorPickEdit)sender);
            m_suspendedRepositoryItemColorPickEdit.Remove((RepositoryItemColorPickEdit)sender);
        }
    }
}
