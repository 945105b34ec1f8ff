/*
 * An action-list line for the scheduler whose click opens its dropdown menu instead of running a
 * selected item, and which hides its glyph.
 */
using System;
using System.Linq;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core.Design.Resources;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    class SchedulerActionListPropertyLineViewModel : ActionListPropertyLineViewModel {

        public SchedulerActionListPropertyLineViewModel(ActionListPropertyLineContext context)
            : base(context) {
            // CanExecute is false while Items is empty, so the menu cannot be opened when it has
            // nothing to show.
            context.SelectedItemCommand = new DevExpress.Mvvm.DelegateCommand(() => MenuOpen(),
                         () => Items.Count() > 0);
            IsGlyphVisible = false;
        }

        protected void MenuOpen() {
            IsMenuOpen = true;
        }
    }
}
