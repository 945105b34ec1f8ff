using System;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    /// <summary>
    /// Base for descriptors that link a mimic component type to a context menu type and the handler
    /// type that serves it; subclasses supply all three.
    /// </summary>
    public abstract class BaseMimicContextMenuDescriptor : IMimicContextMenuDescriptor
    {
        #region IMimicContextMenuDescriptor implementation

        /// <summary>
        /// Gets the type of the component.
        /// </summary>
        /// <value>
        /// The type of the component.
        /// </value>
        public abstract Type ComponentType { get; }

        /// <summary>
        /// Gets the type of the context menu.
        /// </summary>
        /// <value>
        /// The type of the context menu.
        /// </value>
        public abstract MimicContextMenuType ContextMenuType { get; }

        /// <summary>
        /// Gets the type of the context menu handler.
        /// </summary>
        /// <value>
        /// The type of the context menu handler.
        /// </value>
        public abstract Type ContextMenuHandlerType { get; }

        #endregion
    }

    /// <summary>
    /// Mimic Status Indicator Context Menu Descriptor.
    /// </summary>
    public class MimicStatusIndicatorContextMenuDescriptor : BaseMimicContextMenuDescriptor
    {
        #region IMimicContextMenuDescriptor implementation

        /// <summary>
        /// Gets the type of the component.
        /// </summary>
        /// <value>
        /// The type of the component.
        /// </value>
        public override Type ComponentType => typeof(MimicStatusIndicator);

        /// <summary>
        /// Gets the type of the context menu.
        /// </summary>
        /// <value>
        /// The type of the context menu.
        /// </value>
        public override MimicContextMenuType ContextMenuType => MimicContextMenuType.LeftClickContextMenu;

        /// <summary>
        /// Gets the type of the context menu handler.
        /// </summary>
        /// <value>
        /// The type of the context menu handler.
        /// </value>
        public override Type ContextMenuHandlerType => typeof(MimicStatusIndicatorContextMenuHandler);

        #endregion
    }
}
