/*
 * Holds two integers as a small mutable value type, so assigning or passing it copies both fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Font = System.Drawing.Font;

namespace Lantaria.DataRepository.WinForm
{
    internal struct IntPair
    {
        /// <summary>
        /// Both fields start at zero when the struct is created without setting them.
        /// </summary>
        public int First;
        public int Second;
    }
}
