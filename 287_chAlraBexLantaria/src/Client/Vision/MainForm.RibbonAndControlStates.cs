/*
 * Handles part of the main form's ribbon behaviour: it builds a tooltip listing data sources when
 * the connection-status item is highlighted, rebuilds the recent-projects submenu, closes all
 * documents and views, and refreshes control states. The tooltip is rebuilt on each highlight from
 * a view model that is disposed right after use. Old recent-project items are unhooked, removed
 * from the bar manager and disposed before new ones are added, so handlers and items do not pile
 * up.
 */
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using ObvaFen.Plot.Winform.Documents;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
    {
        #region Form Event Handlers

        #region Ribbon

        #region Device State

        private void OnBarManagerHighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
        {
            // A null link (nothing highlighted) or any other item returns at once and leaves
            // tooltips unchanged.
            if (e.Link == null || e.Link.Item != m_barItemDataSourceConnectionStatus)
            {
                return;
            }

            using (var dataSourceManagerViewModel = new DataSourceManagerViewModel(this, _mainViewModel.CoreManager.DataInterfaceFacade))
            {
                if (dataSourceManagerViewModel.DataSources.Any() == false)
                {
                    // Setting the tooltip to null keeps a tooltip from an earlier highlight from
                    // showing once no data sources remain.
                    e.Link.Item.SuperTip = null;
                    return;
                }

                var superTip = new SuperToolTip { MaxWidth = TOOLTIP_MAX_WIDTH, AllowHtmlText = DefaultBoolean.True };

                foreach (var dataSourceViewModel in dataSourceManagerViewModel.DataSources.OrderBy(s => s.Name))
                {
                    // Sources are sorted by name, and each one becomes one HTML tooltip item with
                    // a bold name, then status and location on their own lines.
                    superTip.Items.Add($"<b>{dataSourceViewModel.Name}</b>\r\nStatus: {dataSourceViewModel.Status}\r\nLocation: {dataSourceViewModel.Location}");
                }

                e.Link.Item.SuperTip = superTip;
            }
        }

        #endregion

        private void LoadRecentProjectsRibbonItems()
        {
            m_barSubItemRecentProject.BeginUpdate();

            // Remove previous project items
            var barButtonItemLinkDescendants = m_barSubItemRecentProject.ItemLinks.OfType<BarButtonItemLinkDescendant>().ToArray();
            // Each old item loses its click handler, leaves the bar manager and is disposed before
            // the links are cleared.
            foreach (var itemLinkDescendant in barButtonItemLinkDescendants)
            {
                var barButtonItemDescendant = (BarButtonItemDescendant)itemLinkDescendant.Item;
                barButtonItemDescendant.ItemClick -= OnRecentProjectBarItemClick;
                m_barManager.Items.Remove(barButtonItemDescendant);
                barButtonItemDescendant.Dispose();
            }
            m_barSubItemRecentProject.ItemLinks.Clear();

            // The submenu is enabled only when the history holds at least one recent project.
            SetBarItemsEnableState(m_barSubItemRecentProject, ClientAccessHistory.Instance.RecentProjects.Any());

            // At most six entries are shown, newest first; with nine projects, the three least
            // recently used are left out.
            foreach (var recentProject in ClientAccessHistory.Instance.RecentProjects.OrderByDescending(d => d.LastUsed).Take(6))
            {

                // The caption drops the folder and extension, the Tag holds the history entry, and
                // the tooltip shows the full file path.
                BarButtonItemDescendant barItem = new BarButtonItemDescendant
                {
                    Caption = Path.GetFileNameWithoutExtension(recentProject.Name),
                    Tag = recentProject,
                    SuperTip = new SuperToolTip
                    {
                        Items =
                        {
                            recentProject.FilePath
                        }
                    },
                };
                barItem.ItemClick += OnRecentProjectBarItemClick;
                m_barSubItemRecentProject.ItemLinks.Add(barItem);

            }

            // Closes the batch update opened before the items were removed.
            m_barSubItemRecentProject.EndUpdate();
        }
        #endregion

        private void CloseAll()
        {
            // Documents of every view are removed first, then the views themselves.
            _documentAndDockPanelManager.RemoveAllDocumentsOfAllViews();
            _documentAndDockPanelManager.RemoveAllViews();
        }

        #endregion

        #region Document Management

        private void SetGUIControlStates()
        {
            UpdateTimestampTimeZoneVisibility();
            UpdatePauseResumeCommand();
        }

        #endregion
    }
}
