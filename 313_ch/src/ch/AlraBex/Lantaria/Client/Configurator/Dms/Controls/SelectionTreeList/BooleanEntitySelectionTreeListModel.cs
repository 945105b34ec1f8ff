/*
 * Supplies the selection tree model for boolean entities: BuildViews puts all given item wrappers
 * into one BooleanEntitySelectionTreeListView and returns it as the single view.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class BooleanEntitySelectionTreeListModel<T> : SelectionTreeListModel<T> where T : IBooleanEntity
    {
        public BooleanEntitySelectionTreeListModel(ISelectionTreeListUI userInterface) :
            base(userInterface)
        {
        }

        [SuppressMessage ("Microsoft.Performance", "CA1859", Justification = "Makes code simpler")]
        protected override SelectionTreeListView[] BuildViews (SelectionTreeListItemWrapper<T>[] itemWrappers)
            => new SelectionTreeListView[] { new BooleanEntitySelectionTreeListView<T> (itemWrappers) };
    }
}
