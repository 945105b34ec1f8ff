namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The TreeListUtility class implements set of utilities for <see cref="TreeList"/>.
    /// </summary>
    public static class TreeListUtility
    {
        #region Static Methods
        /// <summary>
        /// Resizes TreeList to fill its parent/holder completely without having any
        /// unnecessary gap left on the bottom of the parent/holder. This method tries
        /// to reduce the height of the TreeList, so that the height left in the parent/holder
        /// is used by the complete TreeList rows. If this method is not able to find some pixels
        /// left for some extra rows, then the TreeList will completely fill its parent/holder.
        /// Use this method when TreeList is put to fill only the parenthood and no other dock option
        /// is applied to TreeList.
        /// </summary>
        /// <param name="treeList">Specifies the TreeList object.</param>
        /// <param name="containerHeight">Specifies the parent/holder height.</param>
        public static void ResizeToContent(this TreeList treeList, int containerHeight)
        {
            // ViewInfo is null before the layout has been built. With no visible nodes there is no
            // row height to measure, so the tree falls back to filling the container.
            if ((treeList.ViewInfo != null) && (treeList.VisibleNodesCount > 0))
            {
                // This width is added twice around the column header and once per row.
                const int borderBorderWidth = 1;

                int columnPanelHeight = treeList.ViewInfo.ViewRects.ColumnPanel.Height + (2 * borderBorderWidth);
                int rowHeight = treeList.ViewInfo.RowHeight + borderBorderWidth;
                // Integer division drops any partial row. For example, with a container of 200, a
                // 22 px header giving 24, and 18 px rows giving 19, the result is 176 / 19 = 9
                // rows.
                int visibleRowsCount = (containerHeight - columnPanelHeight)/rowHeight;

                // Docking to Top keeps the computed height. Fill would override it.
                treeList.Dock = System.Windows.Forms.DockStyle.Top;
                // Continuing the example, the height is 9 * 19 + 24 = 195, leaving 5 px unused
                // below the tree. If the container is shorter than the header, visibleRowsCount
                // goes to zero or below.
                treeList.Height = (rowHeight*visibleRowsCount) + columnPanelHeight;
            }
            else
            {
                treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        #endregion
    }
}
