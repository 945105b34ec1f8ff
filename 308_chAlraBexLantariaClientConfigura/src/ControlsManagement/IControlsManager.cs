using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement
{
    using AccessRights = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

    /// <summary>
    /// Interface of a controls manager, which allows to register controls and add rights to them.
    /// </summary>
    public interface IControlsManager
    {
        /// <summary>
        /// Gets all the controls added to this manager.
        /// </summary>
        IEnumerable<Control> Controls { get; }

        /// <summary>
        /// Gets or sets the default authorized roles for this manager. It is the default roles for the next <see cref="RegisterControl(Control)"/> call.
        /// </summary>
        AccessRights.LantariaRole[] DefaultAuthorizedRoles { get; set; }

        /// <summary>
        /// Register the control to mark it as readonly when requested.
        /// </summary>
        /// <param name="control">The control we have to set readonly.</param>
        /// <param name="authorizedRoles">List of roles that can use this control.</param>
        void RegisterControl(Control control, params AccessRights.LantariaRole[] authorizedRoles);

        /// <summary>
        /// Register the control to mark it as readonly when requested.
        /// </summary>
        /// <param name="control">The control we have to set readonly.</param>
        void RegisterControl(Control control);

        /// <summary>
        /// Registers a binding consumer.
        /// </summary>
        /// <param name="bindingConsumer">The consumer to bind.</param>
        /// <param name="propertyName">Name of the property.</param>
        void RegisterBindingConsumer(IBindingConsumer bindingConsumer, string propertyName);

        /// <summary>
        /// Registers a control to bind the specified property.
        /// </summary>
        /// <param name="control">The consumer to bind.</param>
        /// <param name="propertyName">Name of the property.</param>
        void RegisterControl(Control control, string propertyName);

        /// <summary>
        /// Registers a control to bind the specified property.
        /// </summary>
        /// <param name="control">The consumer to bind.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="authorizedRoles">The authorization roles. If null, <see cref="DefaultAuthorizedRoles" /> will be used instead.</param>
        void RegisterControl(Control control, string propertyName, params AccessRights.LantariaRole[] authorizedRoles);

        /// <summary>
        /// Unregisters the control.
        /// </summary>
        /// <param name="control">The consumer to unbind.</param>
        void UnregisterControl(Control control);

        /// <summary>
        /// Unregisters the binding consumer.
        /// </summary>
        /// <param name="bindingConsumer">The consumer to unbind.</param>
        /// <param name="propertyName">Name of the property.</param>
        void UnregisterBindingConsumer(IBindingConsumer bindingConsumer, string propertyName);

        /// <summary>
        /// Unregisters the control.
        /// </summary>
        /// <param name="control">The consumer to bind.</param>
        /// <param name="propertyName">Name of the property.</param>
        void UnregisterControl(Control control, string propertyName);

        /// <summary>
        /// Register the control to mark it as readonly when requested.
        /// Note that if using this method, the given control needs to contain the concerned view.
        /// </summary>
        /// <param name="control">The control we have to set readonly.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="objectType">Type of the property.</param>
        /// <param name="bindingType">Type of control's binding.</param>
        /// <param name="enabledRoles">The enabled roles.</param>
        [Obsolete]
        void RegisterControl(Control control, string propertyName, Type objectType, BindingType bindingType, params AccessRights.LantariaRole[] enabledRoles);

        /// <summary>
        /// Gets the error control for the specified <paramref name="propertyName" /> if registered; otherwise, <see langword="null" />.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Instance of the error control.</returns>
        [CanBeNull]
        Control GetErrorControl(string propertyName);

        /// <summary>
        /// Applies the access rights to registered controls.
        /// </summary>
        void ApplyAccessRights();

        /// <summary>
        /// Clears the access rights from all registered controls.
        /// </summary>
        void ClearAccessRights();

        /// <summary>
        /// Bind all the registered controls to the node.
        /// </summary>
        /// <param name="node">The node to bind to</param>
        void BindAllControls(IConfiguratorGraphNode node);

        /// <summary>
        /// Removed the binding of all the registered controls to the node.
        /// </summary>
        /// <param name="node">The node to unbind from</param>
        void UnbindAllControls(IConfiguratorGraphNode node);
    }
}
