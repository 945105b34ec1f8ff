/*
 * Saves the docking layout as an XML snapshot in memory when Initialize is called and reloads it
 * on ResetLayout, so the windows can go back to that saved arrangement. The dock manager, the
 * snapshot stream and the cleanup callback are all unset until Initialize runs, so Initialize must
 * come before ResetLayout. Documents and styles are left out of both the save and the load, so
 * only the window arrangement is kept and restored.
 */
using System;
using System.IO;

using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services
{
    /// <summary>
    /// Manages the layout restoration
    /// </summary>
    public class LayoutManager
    {
        /// <summary>
        /// Gets the one and only instance
        /// </summary>
        public static LayoutManager Instance => m_instance;
        private static readonly LayoutManager m_instance = new LayoutManager();

        #region attribute
        private NDockManager m_dockManager;
        private MemoryStream m_initialLayout;
        private System.Action m_cleanLayoutFileAction;
        #endregion

        private LayoutManager() { }

        /// <summary>
        /// Initializes the manager
        /// </summary>
        /// <param name="manager">dock manager</param>
        public void Initialize(NDockManager manager, System.Action cleanLayoutFiles)
        {
            // The callback is only stored here; ResetLayout calls it before the snapshot is
            // reloaded.
            m_cleanLayoutFileAction = cleanLayoutFiles;

            m_dockManager = manager;

            m_initialLayout = new MemoryStream();

            using (var initialLayoutState = new NDockingFrameworkState(m_dockManager)
            {
                Format = Nevron.Serialization.PersistencyFormat.Xml,
                PersistDocuments = false,
                PersistStyles = false
            })
            {
                // The snapshot holds whatever arrangement the dock manager has at this call; later
                // changes to the layout are not captured.
                initialLayoutState.Save(m_initialLayout);
            }
        }

        /// <summary>
        /// Reset the layout
        /// </summary>
        public void ResetLayout()
        {
            // The cleanup callback runs first, before the saved arrangement is loaded back.
            m_cleanLayoutFileAction();

            using (var state = new NDockingFrameworkState(m_dockManager)
            {
                Format = Nevron.Serialization.PersistencyFormat.Xml, 
                PersistDocuments = false, 
                PersistStyles = false
            })
            {
                try
                {
                    // The stream is rewound here so that each load reads the whole snapshot.
                    m_initialLayout.Position = 0;
                    // An ArgumentException from loading is caught and ignored, so the method then
                    // returns without setting the tabbed document style.
                    state.Load(m_initialLayout);
                    m_dockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.TabbedDocuments;
                }
                catch (ArgumentException)
                {
                }
            }
        }
    }
}
