using System.Linq;

using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace DevExpress.XtraGrid
{
    /// <summary>
    /// This class implements a set of utilities for <see cref="GridControl"/> object.
    /// </summary>
    public static class GridUtility
    {
        #region Static Methods

        /// <summary>
        /// This hides, but does not remove, every menu item whose Tag is one of the given
        /// GridStringIds. Items with other tags or no tag are left as they are.
        /// </summary>
        public static void DisableGridMenuColumnItem(DXMenuItemCollection items, GridStringId[] gridStringIds)
        {
            foreach (DXMenuItem item in items)
            {
                if (item.Tag is GridStringId)
                {
                    GridStringId gridStringId = (GridStringId)item.Tag;
                    if (gridStringIds.Contains(gridStringId))
                    {
                        item.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resizes GridControl to fill its parent/holder completely without having any
        /// unnecessary gap left on the bottom of the parent/holder. This method tries
        /// to reduce the height of the GridControl, so that the height left in the parent/holder
        /// is used by the complete grid rows. If this method is not able to find some pixels
        /// left for some extra rows, then the GridControl will completely fill its parent/holder.
        /// Use this method when GridControl is put to fill only the parenthood and no other dock option
        /// is applied to GridControl.
        /// </summary>
        /// <param name="gridControl">Specifies the GridControl object.</param>
        /// <param name="containerHeight">Specifies the parent/holder height.</param>
        public static void ResizeToContent(this GridControl gridControl, int containerHeight)
        {
            // The cast yields null for views that are not GridViews, and those views fall back to
            // Fill docking.
            GridViewInfo viewInfo = gridControl.MainView.GetViewInfo() as GridViewInfo;
            if ((viewInfo != null) && (gridControl.MainView.RowCount > 0))
            {
                int columnPanelHeight = viewInfo.ViewRects.ColumnPanel.Height;
                // BeginUpdate/EndUpdate surround the measurement so that computing the height of
                // every row does not repaint the control.
                gridControl.BeginUpdate();
                int gridControlFullHeight =
                    viewInfo.CalcRealViewHeight(new System.Drawing.Rectangle(0, 0, int.MaxValue, int.MaxValue), true);
                gridControl.EndUpdate();
                const int borderBorderWidth = 2;
                columnPanelHeight = columnPanelHeight + borderBorderWidth;

                // This averages the row height over all rows. For example, 100 rows with a full
                // height of 2024 and a header of 24 give (2024 - 24) / 100 = 20 px. Rows of uneven
                // height make this an approximation.
                int rowHeight = (gridControlFullHeight - columnPanelHeight)/gridControl.MainView.RowCount;
                // rowHeight is zero if the rows total less than one pixel each, and then this
                // division throws.
                int visibleRowsCount = (containerHeight - columnPanelHeight)/rowHeight;
                gridControl.Dock = System.Windows.Forms.DockStyle.Top;
                gridControl.Height = (rowHeight*visibleRowsCount) + columnPanelHeight;
            }
            else
            {
                gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// This method will clean the non accepted characters in the search string to be
        /// used in gridControl LIKE filter
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static string SanitizeLikeFilterQuery(string query)
        {
            // Null and empty input is returned unchanged.
            if (string.IsNullOrEmpty(query))
            {
                return query;
            }

            // first of all escape
            query = query.Replace(@"[", @"[[]");
            query = query.Replace(@"%", @"[%]");
            query = query.Replace(@"*", @"[*]");
            // Doubling the single quote keeps the text inside the quoted Like literal built in
            // FilterOnAllColumns.
            return query.Replace(@"'", @"''");
        }

        #endregion
    }
}
