using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Document hosting a series control, with its menus, GUI state and drag-and-drop events.
    /// </summary>
    public interface ISeriesDocument : Winform.IDocument
    {

        /// <summary>
        /// Raised when a drag enters the data area, so handlers can set the allowed effect.
        /// </summary>
        event DragEventHandler DataAreaDragEnter;

        /// <summary>
        /// Raised when data is dropped on the data area.
        /// </summary>
        event DragEventHandler DataAreaDragDrop;

        /// <summary>
        /// Returns a plot control.
        /// </summary>
        ISeriesControlUI Control { get; }

        /// <summary>
        /// Returns or sets a <see cref="SeriesDocumentViewModel"/> for this Document.
        /// </summary>
        ISeriesDocumentViewModel SeriesDocumentViewModel { get; set; }

        /// <summary>
        /// Returns the items of the popup menu.
        /// </summary>
        IEnumerable<BarItemLink> PopupMenuItems { get; }

        /// <summary>
        /// Returns the items of the toolbar menu.
        /// </summary>
        IEnumerable<BarItemLink> ToolbarMenuItems { get; }

        /// <summary>
        /// Returns or sets <see cref="GuiState"/> of the current document.
        /// </summary>
        GuiState GuiState { get; set; }

        /// <summary>
        /// Extra text shown alongside the global time range.
        /// </summary>
        string GlobalTimeRangeAdditionalInformation { get; }
    }
}
