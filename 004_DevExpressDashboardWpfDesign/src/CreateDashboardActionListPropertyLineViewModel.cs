/*
 * Shows the dashboard-source action list as a menu without a glyph. Its command is enabled only
 * while the list has items, and it refreshes the submenus through the context before the menu
 * opens.
 */
namespace DevExpress.DashboardWpf.Design {
    using System.Linq;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.Native;
    using DevExpress.Xpf.Core.Design;

    class CreateDashboardActionListPropertyLineViewModel : ActionListPropertyLineViewModel {
        public CreateDashboardActionListPropertyLineViewModel(ActionListPropertyLineContext context) : base(context) {
            context.SelectedItemCommand = new DelegateCommand(() => MenuOpen(), () => Items.Count() > 0);
            IsGlyphVisible = false;
        }

        protected void MenuOpen() {
            (ActionListDataContext as CreateDashboardActionListPropertyLineContext).Do(x => x.UpdateMenuItems());
            IsMenuOpen = true;
        }
    }
}
