/*
 * Passes design-time model change notifications to an update callback for a smart-tag property
 * line, and stops listening once the line's context no longer has a model item. The constructor
 * gets the model service from the selected item's services and subscribes right away, so the
 * handler works as soon as it is created.
 */
using System;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core.Design;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;

namespace DevExpress.Xpf.Scheduling.Design {
    class ActionListPropertyLineModelHandler {
        readonly IModelService service;
        readonly IModelSubscribedEvent eventHandler;
        readonly DevExpress.Design.SmartTags.IPropertyLineContext context;
        readonly DelegateCommand updateCommand;

        public ActionListPropertyLineModelHandler(FrameworkElementSmartTagPropertiesViewModel context, Action update) {
            DevExpress.Utils.Guard.ArgumentNotNull(context, "context");
            DevExpress.Utils.Guard.ArgumentNotNull(update, "update");

            this.service = (IModelService)context.RuntimeSelectedItem.Context.Services.GetService(typeof(IModelService));
            this.eventHandler = this.service.SubscribeToModelChanged(OnModelChanged);
            this.context = context;
            this.updateCommand = new DelegateCommand(() => update());
        }

        /// <summary>
        /// Each model change either runs the update callback through the command or, if the
        /// context's model item is gone, unsubscribes with the token kept from the constructor so
        /// later changes are ignored.
        /// </summary>
        void OnModelChanged(object sender, EventArgs e) {
            if (this.context.ModelItem == null) {
                this.service.UnsubscribeFromModelChanged(eventHandler);
                return;
            }
            this.updateCommand.Execute(sender);
        }
    }
}
