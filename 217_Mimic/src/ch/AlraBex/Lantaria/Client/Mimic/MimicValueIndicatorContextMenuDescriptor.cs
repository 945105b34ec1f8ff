/*
 * Pairs the value indicator control type with a left-click context menu kind and the handler type
 * for that menu, as overrides of the base descriptor.
 */
using System;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class MimicValueIndicatorContextMenuDescriptor : BaseMimicContextMenuDescriptor
    {
        public override Type ComponentType => typeof(MimicValueIndicator);
        public override MimicContextMenuType ContextMenuType => MimicContextMenuType.LeftClickContextMenu;
        /// <summary>
        /// Returns the handler type itself, not an instance.
        /// </summary>
        public override Type ContextMenuHandlerType => typeof(MimicValueIndicatorContextMenuHandler);
    }
}
