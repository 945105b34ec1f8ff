using System.Drawing;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicShowContextMenuMessage : MimicMessage
    {
        public MimicContextMenuType ContextMenuType { get; }

        public Point Location { get; }

        public MimicShowContextMenuMessage(IMimicComponent sender, MimicContextMenuType contextMenuType, Point location)
            : base(sender)
        {
            ContextMenuType = contextMenuType;
            Location = location;
        }
    }
}
