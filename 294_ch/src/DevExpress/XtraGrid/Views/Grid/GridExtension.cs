using System.Text;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// This class implements a set of extensions for <see cref="GridView"/>.
    /// </summary>
    public static class GridExtension
    {
        #region Static Methods
        /// <summary>
        /// Adds a filter to the view to specify which records are displayed.
        /// This extension extends the filter for all the fields in the grid control.
        /// </summary>
        /// <param name="gridView">Specifies the grid view object.</param>
        /// <param name="searchedText">Specifies the text used as search filter predicate.</param>
        public static void FilterOnAllColumns(this GridView gridView, string searchedText)
        {
            string newFilter;
            // An empty search text clears the filter entirely rather than matching everything.
            if (string.IsNullOrEmpty(searchedText))
            {
                newFilter = string.Empty;
            }
            else
            {
                //"[COLUMN_NAME1] Like '*SEARCHED_TEXT1*' Or [COLUMN_NAME2] Like '*SEARCHED_TEXT2*' Or ...

                StringBuilder filterBuilder = new StringBuilder();
                bool first = true;

                // Clean not valid characters in a LIKE string
                searchedText = GridUtility.SanitizeLikeFilterQuery(searchedText);

                // Every column in the view is included, whether or not it is visible, and each one
                // is OR'ed in. For example, columns A and B with "x" give "[A] Like '*x*' Or [B]
                // Like '*x*'".
                foreach (GridColumn column in gridView.Columns)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        filterBuilder.Append(" Or ");
                    }

                    filterBuilder.Append('[');
                    // The field name is inserted without escaping, so a ']' in a field name would
                    // break the expression.
                    filterBuilder.Append(column.FieldName);
                    filterBuilder.Append("] Like '*");
                    filterBuilder.Append(searchedText);
                    filterBuilder.Append("*'");
                }
                newFilter = filterBuilder.ToString();
            }

            System.Action setActiveFilterAndRetake = delegate
            {
                gridView.ActiveFilterString = newFilter;
            };

            // Off the UI thread, the filter is applied asynchronously, so it is not yet active
            // when this method returns.
            if ( gridView.GridControl.InvokeRequired )
            {
                gridView.GridControl.BeginInvoke( setActiveFilterAndRetake );
            }
            else
            {
                setActiveFilterAndRetake();
            }
            
        }
    }

    #endregion
}
