/*
 * View model for the custom-configuration wizard page. It takes its title from the shared context,
 * always reports itself as completed whatever the model holds, and does nothing on enter or leave.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using DevExpress.Design.UI;
    using DevExpress.Utils;

    internal class ItemsSourceMappingsCustomConfigurationViewModel : ItemsSourceMappingsPageContentViewModelBase {
        public ItemsSourceMappingsCustomConfigurationViewModel(ItemsSourceMappingsContentViewModel parentViewModel, ItemsSourceMappingsContextBase context)
            : base(parentViewModel, context) {
        }
        public override string Title { get { return Context.CustomPageTitle; } }
        protected override bool CalcIsCompleted(ItemsSourceMappingsContextBase context) {
            return true;
        }
        protected override void OnEnter(ItemsSourceMappingsContextBase context) {
        }
        protected override void OnLeave(ItemsSourceMappingsContextBase context) {
        }
    }
}
