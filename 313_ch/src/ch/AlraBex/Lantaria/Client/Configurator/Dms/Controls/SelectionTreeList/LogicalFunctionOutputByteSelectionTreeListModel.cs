/*
 * Supplies the selection tree model for logical function output bytes: BuildViews places all item
 * wrappers into one LogicalFunctionOutputByteSelectionTreeListView and returns it as the single
 * view.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class LogicalFunctionOutputByteSelectionTreeListModel<T> : SelectionTreeListModel<T>
		where T : LogicalFunctionOutputByte
    {
        public LogicalFunctionOutputByteSelectionTreeListModel(ISelectionTreeListUI userInterface) :
            base(userInterface)
        {
        }

        [SuppressMessage ("Microsoft.Performance", "CA1859", Justification = "Makes code simpler")]
        protected override SelectionTreeListView[] BuildViews (SelectionTreeListItemWrapper<T>[] itemWrappers)
            => new SelectionTreeListView[] { new LogicalFunctionOutputByteSelectionTreeListView<T> (itemWrappers) };
    }
}
