/*
 * Declares a contract for turning commands into mobile UI components, given a view model manager
 * and an action component factory.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.Mobile.MobileModel;
using Component = DevExpress.ExpressApp.Mobile.MobileModel.Component;
namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
    /// <summary>
    /// These attributes keep the interface out of IntelliSense and property grids.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public interface IMobileActionContainerControlsCreator {
        List<Component> CreateControls(ViewModelManager viewModel, ActionComponentFactory actionComponentFactory, List<Command> commands);
    }
}
