/*
 * Base class for the mapping wizard's page view models. It stores the parent content view model
 * and the shared context, rejecting null for either. It forwards the explicitly implemented
 * IsCompleted, Enter and Leave members to abstract hooks that receive that context. Derived pages
 * supply only a title and these three hooks.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using System.Linq.Expressions;
    using DevExpress.Design.UI;
    using DevExpress.Utils;

    abstract class ItemsSourceMappingsPageContentViewModelBase : WpfBindableBase, IStepByStepConfiguratorPageViewModel<ItemsSourceMappingsContextBase> {
        ItemsSourceMappingsContextBase context;
        ItemsSourceMappingsContentViewModel parentViewModel;

        public abstract string Title { get; }
        protected abstract void OnEnter(ItemsSourceMappingsContextBase context);
        protected abstract void OnLeave(ItemsSourceMappingsContextBase context);
        protected abstract bool CalcIsCompleted(ItemsSourceMappingsContextBase context);

        protected ItemsSourceMappingsPageContentViewModelBase(ItemsSourceMappingsContentViewModel parentViewModel, ItemsSourceMappingsContextBase context) {
            Guard.ArgumentNotNull(parentViewModel, "parentViewModel");
            Guard.ArgumentNotNull(context, "context");
            this.parentViewModel = parentViewModel;
            this.context = context;
        }
        public ItemsSourceMappingsContextBase Context { get { return context; } }
        public IServiceContainer ServiceContainer {
            get { return Platform.ServiceContainer; }
        }
        /// <summary>
        /// Recomputed on every read, so completion follows the current state of the context rather
        /// than a cached value.
        /// </summary>
        bool IStepByStepConfiguratorPageViewModel<ItemsSourceMappingsContextBase>.IsCompleted {
            get { return CalcIsCompleted(context); }
        }
        void IStepByStepConfiguratorPageViewModel<ItemsSourceMappingsContextBase>.Enter() {
            OnEnter(context);
        }
        void IStepByStepConfiguratorPageViewModel<ItemsSourceMappingsContextBase>.Leave() {
            OnLeave(context);
        }

        /// <summary>
        /// The as cast yields null when the stored parent is not of the requested type.
        /// </summary>
        T IViewModelBase.GetParentViewModel<T>() {
            return parentViewModel as T;
        }
    }
}
